/*
 * Pairs a public field holding an event handler with static helpers, each doing one Gtk, Gdk or
 * Cairo property read, property write or call on its first argument and returning that result
 * directly; the helpers share no state with each other or with the handler field.
 */
using System;
using System.Security;

namespace App.Ui
{
    public class EventForwarder
    {
        public EventHandler Handler;

        /// <summary>
        /// Stores the handler as given, including null, without subscribing it to anything.
        /// </summary>
        public EventForwarder(EventHandler handler)
        {
            this.Handler = handler;
        }

        [SecuritySafeCritical]
        internal static Gdk.Screen GetDefaultScreen(int l, short h)
        {
            return Gdk.Screen.Default;
        }

        [SecuritySafeCritical]
        internal static void SetToggleActive<T>(T e, bool t, short o, char s)
            where T : Gtk.ToggleButton
        {
            e.Active = t;
        }

        [SecuritySafeCritical]
        internal static void SetWindowIcon<T, U>(T e, U t, int o, int s)
            where T : Gtk.Window where U : Gdk.Pixbuf
        {
            e.Icon = t;
        }

        [SecuritySafeCritical]
        internal static void SetWindowModal<T>(T e, bool t, short o, char s)
            where T : Gtk.Window
        {
            e.Modal = t;
        }

        [SecuritySafeCritical]
        internal static double GetTextWidth(ref Cairo.TextExtents e, short t, char o)
        {
            return e.Width;
        }

        /// <summary>
        /// Writes the boolean s into column o of the row that iterator t points at.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetTreeStoreValue<T>(T e, Gtk.TreeIter t, int o,
            bool s, int a, char h)
            where T : Gtk.TreeStore
        {
            e.SetValue(t, o, s);
        }
    }
}
