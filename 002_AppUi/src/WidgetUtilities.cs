using System.Security;

namespace App.Ui
{
    public class WidgetUtilities
    {
        /// <summary>
        /// Stand-in for the missing decoder: a stable token built from the two arguments that pick
        /// the entry (the decoders present index their table by such a pair), never the hidden
        /// text.
        /// </summary>
        internal static string ReadCachedString(System.Reflection.Assembly e, int t, int o)
        {
            return string.Join("_", "ReadCachedString", t ^ o);
        }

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
