/*
 * Window that keeps an arbitrary tag and a ToolHost owner. SetOwner records the owner and adds it
 * to the window's layout box. Thin static wrappers hide a widget and read a column title.
 */
using System.Linq;
using System.Security;

namespace App.Ui
{
  public class HostContainer : MainWindow4
  {
    public object Tag;
    ToolHost owner;

    public HostContainer(Core.ViewOptions options) : base(options)
    {
    }

    public HostContainer() : base(new Core.ViewOptions())
    {
    }

    public object GetTag()
    {
      return Tag;
    }

    public ToolHost GetOwner2()
    {
      return this.owner;
    }

    public void SetOwner(ToolHost host)
    {
      this.owner = host;
      // The owner field is replaced even when the host is already a child; this check only stops
      // the same widget being packed into the layout twice. The layout must be a Gtk.Box, or the
      // cast throws.
      if (this.Layout.Children.OfType<Gtk.Widget>().ToList().Contains(host))
        return;
      ((Gtk.Box) this.Layout).PackStart(host, false, false, 5);
    }

    [SecuritySafeCritical]
    internal static void HideWidget<T0>(T0 widget, int key1, int key2) where T0 : Gtk.Widget
    {
      widget.Hide();
    }

    [SecuritySafeCritical]
    internal static string GetColumnTitle<T0>(T0 column, char key1, char key2) where T0 : Gtk.TreeViewColumn
    {
      return column.Title;
    }
  }
}
