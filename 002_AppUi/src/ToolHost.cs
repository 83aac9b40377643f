/*
 * Horizontal box that holds one SearchBar beside a content context and flags; SetChild swaps the
 * packed search bar, and static helpers set alignment, build a sort key, and load and scale
 * images.
 */
using System.Linq;
using System.Security;

namespace App.Ui
{
  public class ToolHost : Gtk.HBox
  {
    public Core.HostContext Content;
    Core.AppContext2 hostState;
    bool readOnly;
    SearchBar child;
    bool expanded;

    void Initialize()
    {
    }

    public void SetReadOnly(bool value)
    {
      readOnly = value;
    }

    public Core.HostContext GetContent()
    {
      return Content;
    }

    public void SetExpanded(bool value)
    {
      expanded = value;
    }

    public SearchBar GetChild()
    {
      return this.child;
    }

    internal ToolHost(Core.AppContext2 state)
    {
      hostState = state;
      Initialize();
    }

    internal ToolHost()
    {
      Initialize();
    }

    /// <summary>
    /// Unlike the other constructors, this one skips Initialize and leaves hostState unset.
    /// </summary>
    public ToolHost(Core.HostContext content)
    {
      Content = content;
    }

    public void SetChild(SearchBar searchBar)
    {
      // The old bar is removed only while it is still a child, so one detached elsewhere is not
      // removed again; the new bar expands and fills with 5 pixels of padding.
      if (this.child != null && this.Children.OfType<Gtk.Widget>().ToList().Contains(this.child))
        this.Remove(this.child);
      this.child = searchBar;
      this.PackStart(searchBar, true, true, 5);
    }

    [SecuritySafeCritical]
    internal static void SetAlignment<T0>(T0 target, float xalign, int key1, int key2) where T0 : Gtk.Misc
    {
      target.Xalign = xalign;
    }

    [SecuritySafeCritical]
    internal static Core.TextValue ResolveSortKey<T0, T1, T2>(T1 value, T2 first, T0 second, short key1, char key2) where T0 : class where T1 : Core.TextValue where T2 : class
    {
      // Both reference arguments are passed on via as string, so any non-string arrives as null;
      // the returned object is cast back to TextValue, which throws for another type.
      object result = value.c(first as string, second as string);
      return (Core.TextValue) result;
    }

    [SecuritySafeCritical]
    internal static System.Drawing.Image LoadImage<T0>(T0 path, bool useEmbeddedColorManagement, short key1, char key2) where T0 : class
    {
      // A non-string path reaches FromFile as null.
      return System.Drawing.Image.FromFile(path as string, useEmbeddedColorManagement);
    }

    [SecuritySafeCritical]
    internal static Gdk.Pixbuf ScaleImage<T0>(T0 source, int width, int height, Gdk.InterpType interpType, int key1, int key2) where T0 : Gdk.Pixbuf
    {
      // ScaleSimple returns a new pixbuf of exactly width by height, so aspect ratio is not
      // preserved.
      return source.ScaleSimple(width, height, interpType);
    }
  }
}
