namespace App.Ui {
  public class ContentProvider {
    private Core.TextValue content;

    public ContentProvider() { LoadContent(); }

    public Core.TextValue GetContent() {
      return content;
    }

    /// <summary>
    /// Runs once from the constructor, so GetContent always returns this preloaded value.
    /// </summary>
    private void LoadContent() { content = CheckButtonView.ReadText<string>(WidgetUtilities.ReadCachedString(null, 3, 752660761), 910, 1007); }

    [System.Security.SecuritySafeCritical]
    internal static Gdk.EventMask GetWidgetEvents<T0>(T0 widget, char tokenA, short tokenB) where T0 : Gtk.Widget
    {
      return ((Gtk.Widget)widget).Events;
    }

    [System.Security.SecuritySafeCritical]
    internal static Gtk.TextBuffer GetTextBuffer<T0>(T0 textView, int tokenA, short tokenB) where T0 : Gtk.TextView
    {
      // Returns the view's current buffer, not a copy.
      return ((Gtk.TextView)textView).Buffer;
    }
  }
}
