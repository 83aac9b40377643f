/*
 * A GTK button that carries a private payload, an index and a context object for its host
 * AppContext2, with helpers for label, image, font, click and visibility. NotifyChanged records
 * the index and, when the host is a MainWindow4, registers the button with it under that index.
 * Static helpers wrap container child access and exception formatting.
 */
using System;
using System.Security;
using App.Core;

namespace App.Ui
{
    public class ValueButton : Gtk.Button
    {
        private object payload;
        public AppContext2 Host;
        public int Index;
        public object Context;

        public object GetPayload()
        {
            return this.payload;
        }
        public void SetPayload(object a)
        {
            this.payload = a;
        }
        public ValueButton(AppContext2 a) : base() { Host = a; }
        public void NotifyChanged(int a)
        {
            Index = a;
            // Other AppContext2 types only get the index stored; no widget is registered.
            if ((object)Host is MainWindow4) {
                ((MainWindow4)(object)Host).AddWidget(a, (Gtk.Widget)this);
            }
        }

        public void BindClick(CustomWidget.SizeHandlerHolder a)
        {
            // Each call adds one more handler, so binding twice runs the callback twice per click.
            Clicked += (a.Callback);
        }
        public void ApplyText(string a)
        {
            ((Gtk.Button)this).Label = (a);
        }
        private void HandleSizeSync(object a, System.EventArgs b)
        {
            // Sets a property named by a looked-up string to the first child's width request; with
            // no children the [0] index throws.
            base.SetProperty(ConfigWindow.WindowBuilder.LookupString(620635954, 7, 5), new GLib.Value(GridTable.GetWidthRequest<Gtk.Widget>(GetChildren<Gtk.Container>(this, '̓', 768)[0], 'Ķ', 344)));
        }
        public void UpdateVisibility(int a)
        {
            // Idle passes the button to ImageView2.ConfigureWidget, Ready and Loading hide it, and
            // any other value leaves visibility as it is.
            if (a == CustomWidget.Idle) {
                ImageView2.ConfigureWidget<Gtk.Widget>(this, true, 234, 242);
            } else if (a == CustomWidget.Ready || a == CustomWidget.Loading) {
                Visible = false;
            }
        }
        public void SetImage(int a)
        {
            // The image path is built from a through three text conversions; Gdk.Pixbuf throws if
            // it cannot load that path.
            Gdk.Pixbuf d = new Gdk.Pixbuf (SettingsPanel.ReadText<TextValue> (CheckButtonView.ReadText<string> (SettingsStore.SettingsSnapshot.ConvertToString (a, 'Ǜ', 487), 161, 192), 466, 426));
            Gtk.Image e = new Gtk.Image ();
            e.Pixbuf = (d);
            // Zero alignment on both axes places the content at the top left.
            base.Xalign = (0f);
            base.Yalign = (0f);
            base.Image = (e);
        }
        public void ApplyFont(int a)
        {
            // The font description is a looked-up string joined with a, parsed by Pango.
            base.ModifyFont (Pango.FontDescription.FromString (WidgetHelpers2.WidgetExtensions.ConcatenateText<object, object> (ConfigWindow.WindowBuilder.LookupString (620636153, 7, 3), a, 916, 928)));
        }
        [SecuritySafeCritical]
        internal static Gtk.Widget[] GetChildren<T0>(T0 a, char b, short c) where T0 : Gtk.Container
        {
            object e = null;
            e = a.Children;
            // Direct cast, so a Children value that is not a Widget[] throws InvalidCastException.
            return (Gtk.Widget[])e;
        }
        [SecuritySafeCritical]
        internal static void RemoveChild<T0, T1>(T0 a, T1 b, char c, short d) where T0 : Gtk.Container where T1 : Gtk.Widget
        {
            a.Remove((Gtk.Widget)b);
        }
        [SecuritySafeCritical]
        internal static TextValue ToErrorInfo<T0>(T0 a, short b, short c) where T0 : System.Exception
        {
            object e = null;
            e = ErrorLogger.Format((System.Exception)a);
            // The as cast gives null when ErrorLogger.Format does not return a TextValue.
            return e as TextValue;
        }
    }
}
