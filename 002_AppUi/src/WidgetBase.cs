/*
 * Abstract base over TreeModelBuilder that leaves ResolveValue and Transform to subclasses and
 * supplies static helpers, each doing one GTK, XML or type call.
 */
using System;
using System.Security;
using App.Core;

namespace App.Ui
{
    public abstract class WidgetBase : TreeModelBuilder
    {
        public abstract object ResolveValue(int p0);
        public abstract CustomWidget Transform(int p0, CustomWidget p1, SettingsPanel p2);

        protected WidgetBase()
        {
        }

        [SecuritySafeCritical]
        internal static bool CastToBool(Flag e, int h, char o)
        {
            bool v = false;
            // Relies on an explicit conversion from Flag to bool; whatever it throws reaches the
            // caller.
            v = (bool)e;
            return v;
        }

        [SecuritySafeCritical]
        internal static Gtk.TextBuffer GetTextBuffer<T0>(T0 e, int h, short o) where T0 : Gtk.TextView
        {
            object v = null;
            v = ((Gtk.TextView)e).Buffer;
            return (Gtk.TextBuffer)v;
        }

        [SecuritySafeCritical]
        internal static void ShowWidget<T0>(T0 e, char h, int o) where T0 : Gtk.Widget
        {
            ((Gtk.Widget)e).ShowAll();
        }

        [SecuritySafeCritical]
        internal static bool TypesEqual<T0, T1>(T1 e, T0 h, char o, short s) where T0 : Type where T1 : Type
        {
            bool x = false;
            // Uses Type's equality operator, so two null arguments count as equal.
            x = (Type)e == (Type)h;
            return x;
        }

        [SecuritySafeCritical]
        internal static string ReadAttribute<T0, T1>(T1 e, T0 h, char o, short s) where T0 : class where T1 : System.Xml.XmlReader
        {
            string x = null;
            // XmlReader.GetAttribute returns null when the attribute is absent; an h that is not a
            // string throws InvalidCastException first.
            x = e.GetAttribute((string)(object)h);
            return x;
        }

        [SecuritySafeCritical]
        internal static void SetEntryText<T0, T1>(T1 e, T0 h, char o, short s) where T0 : class where T1 : Gtk.Entry
        {
            ((Gtk.Entry)e).Text = (string)(object)h;
        }
    }
}
