using System.Security;

namespace App.Ui
{
    public class WidgetUtilities
    {
        [SecuritySafeCritical]
        internal static bool TryGetSelected<T>(T e, ref Gtk.TreeIter t, char o, int s)
            where T : Gtk.TreeSelection
        {
            return e.GetSelected(out t);
        }

        [SecuritySafeCritical]
        internal static void DrawRectangle<T>(T e, Cairo.Rectangle t, char o, int s)
            where T : Cairo.Context
        {
            e.Rectangle(t);
        }
    }
}
