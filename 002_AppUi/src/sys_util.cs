/*
 * Thin wrappers over GTK, XML, stream and delegate operations, plus a text view that stores a
 * value and a position. Each static helper takes its target as a generic argument limited to the
 * needed type, makes one call or property set, and ignores its key arguments. CustomTextView keeps
 * the context given to its constructor and styles itself through InitializeColors before use.
 * UpdatePosition hands the view back to that context only when the context is a MainWindow4.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace App.Ui
{
    public class WidgetActions : MainWindow4
    {
        public WidgetActions(Core.ViewOptions options) : base(options)
        {
        }

	internal static void PresentWindow<T0>(T0 window, int key1, int key2) where T0 : Gtk.Window
	{
		window.Present ();
	}

	internal static void PulseProgress<T0>(T0 bar, char key1, int key2) where T0 : Gtk.ProgressBar
	{
		bar.Pulse ();
	}

	internal static void SetRendererAlignment<T0>(T0 renderer, float xalign, int key1, char key2) where T0 : Gtk.CellRenderer
	{
		renderer.Xalign = xalign;
	}

    }
    public class ViewHelpers
    {
	public ViewHelpers()
	{
	}

	[System.Security.SecuritySafeCritical]
	internal static void InvokeOnMainThread<T0>(T0 action, int key1, int key2) where T0 : class
	{
		// The action is queued on the GTK main loop rather than run now, so the cast to
		// System.Action happens only when the queued delegate runs, and a non-Action argument
		// throws InvalidCastException there.
		Gtk.Application.Invoke (delegate { ((System.Action)(object)action) (); });
	}

	/// <summary>
	/// Runs the action at once; the caller is already on the GTK thread.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void Invoke<T0>(T0 action, int key1, int key2) where T0 : class
	{
		((System.Action)(object)action) ();
	}

	internal static string ReadElementName<T0>(T0 reader, short key1, char key2) where T0 : System.Xml.XmlReader
	{
		return reader.Name;
	}

	public static Core.TextValue CombineValues(Core.TextValue a, Core.TextValue b)
	{
        	// A new TextValue is built from the u members of both operands joined through
        	// ConcatStrings.
        	return new Core.TextValue(ImageTreeView.ToggleCell.ConcatStrings<string, string>(((Core.TextValue)a).u, ((Core.TextValue)b).u, 24, 78));
	}

        public class ControlHelpers
        {
            /// <summary>
            /// Static and shared by every caller; it starts as null.
            /// </summary>
            public static ViewHelpers.ControlHelpers Current;
            public ControlHelpers() : base()
            {
            }

	internal static void SetActive<T0>(T0 combo, int index, char key1, short key2) where T0 : Gtk.ComboBox
	{
		combo.Active = index;
	}

	internal static bool Matches<T0, T1>(T0 value, T1 text, char key1, char key2) where T0 : Core.TextValue where T1 : class
	{
		// Text is cast to string before c is called, so a T1 that is not a string throws
		// InvalidCastException, while null passes through.
		return value.c((string)(object)text);
	}

	internal static void SetStreamPosition<T0>(T0 stream, long position, char key1, char key2) where T0 : System.IO.Stream
	{
		stream.Position = position;
	}

	internal static int GetHash<T0>(T0 value, short key1, short key2)
	{
		// Boxing a null reference, or a Nullable with no value, gives null, so GetHashCode then
		// throws NullReferenceException.
		return ((object)value).GetHashCode ();
	}

	internal static System.Delegate RemoveDelegate<T0, T1>(T1 source, T0 value, int key1, int key2) where T0 : System.Delegate where T1 : System.Delegate
	{
		// Delegates are immutable: the result, with the last occurrence of value's invocation list
		// removed, must be stored by the caller and is null when nothing remains.
		return System.Delegate.Remove (source, value);
	}

	internal static bool Validate<T0>(T0 value, int key1, int key2) where T0 : class
	{
		// Like Matches, a non-string value fails the cast before f is reached.
		return App.Core.ValueValidator.f ((string)(object)value);
	}

	internal static void LogException<T0>(T0 exception, char key1, int key2) where T0 : System.Exception
	{
		App.Core.ErrorLogger.q (exception);
	}

	internal static void PackEnd<T0, T1>(T1 box, T0 child, bool expand, bool fill, uint padding, int key1, int key2) where T0 : Gtk.Widget where T1 : Gtk.Box
	{
 		// Packing from the end places each later child closer to the box's middle than earlier
 		// end-packed ones.
 		box.PackEnd (child, expand, fill, padding);
	}
        }
    }
    public class CustomTextView : Gtk.TextView
    {
        private Core.ViewLayout layout;
        /// <summary>
        /// Held only so callers can read back whatever they stored with SetStoredValue.
        /// </summary>
        private object storedValue;
        /// <summary>
        /// Public, so writing it directly skips the registration UpdatePosition performs.
        /// </summary>
        public int Position;
        private Core.AppContext2 host;

        public void SetStoredValue(object a)
        {
            this.storedValue = a;
        }

        public object GetStoredValue()
        {
            return this.storedValue;
        }

        public int GetPosition()
        {
            return this.Position;
        }

        public void UpdatePosition(int a)
        {
            this.Position = a;
            // For any other context only the field changes; nothing is registered.
            if ((object)this.host is MainWindow4)
            {
                ((MainWindow4)((object)this.host)).AddWidget(a, this);
            }
        }

        public Core.ViewLayout GetModel()
        {
            return this.layout;
        }

        public void AppendText(Core.TextValue a)
        {
            Gtk.TextBuffer buffer = base.Buffer;
            // The whole text is rebuilt from the old text plus a's string form and reassigned,
            // replacing the buffer contents rather than inserting at the cursor.
            buffer.Text = (string)(buffer.Text + a);
        }

        public void SetSpacing(int a)
        {
        }

        public void SetMargin(int a)
        {
        }

        public void Resize(int a, int a1, int a2, int a3)
        {
        }

        public void SetFontSize(int a)
        {
            // The font description is built from a looked-up string combined with the size a, then
            // overrides the view's font.
            base.ModifyFont(Pango.FontDescription.FromString(WidgetHelpers2.WidgetExtensions.ConcatenateText<object, object>(ConfigWindow.WindowBuilder.LookupString(620636146, a, 8), (object)a, 572, 520)));
        }

        public CustomTextView(Core.AppContext2 a) : base()
        {
            this.host = a;
            this.InitializeColors();
        }

        public void SetEditable(bool a)
        {
        }

        public CustomTextView(Core.HostContext a) : base()
        {
            this.host = a;
            this.InitializeColors();
        }

        public void InitializeColors()
        {
            // The view is made read-only and word-wrapped, then its base colour for the Normal
            // state is set from a resolved colour name.
            ImageView2.SetEditable<Gtk.TextView>(this, false, 672, 651);
            WidgetHelpers2.ApplyWidgetState<Gtk.Widget>(this, false, '\u008A', 161);
            WidgetHelpers2.ApplyWidgetState<Gtk.Widget>(this, false, '\u0297', 699);
            ConfigWindow.SetWrapMode<Gtk.TextView>(this, Gtk.WrapMode.Word, '\u0122', 340);
            Gdk.Color color = new Gdk.Color();
            // Parse's result is not checked, so an unparsable name leaves color unchanged when it
            // is applied.
            Gdk.Color.Parse(ImageTreeView.ResolveString(null, 1363255146, null, 3), ref color);
            base.ModifyBase(Gtk.StateType.Normal, color);
        }

        public void ApplyVisibility(int a)
        {
            // Any value other than the three CustomWidget constants leaves the view as it is.
            if (a == CustomWidget.Idle)
            {
                ImageView2.ConfigureWidget<Gtk.Widget>(this, true, 344, 320);
            }
            else if (a == CustomWidget.Loading)
            {
                ImageView2.ConfigureWidget<Gtk.Widget>(this, false, 1022, 998);
            }
            else if (a == CustomWidget.Ready)
            {
                base.Visible = false;
            }
        }

        public void SetSensitivity(int a)
        {
        }

        public void SetText(Core.TextValue a)
        {
            // Relies on an explicit conversion from TextValue to string.
            base.Buffer.Text = (string)a;
        }

        public void ForwardText(Core.TextValue a, ViewHelpers.ControlHelpers c1)
        {
            // c1 is ignored; the text is set as given.
            this.SetText(a);
        }

        public void ForwardValue(Core.TextValue a, ViewHelpers.ControlHelpers c1)
        {
            // The value first passes through GetSourceText, and its result becomes the text.
            this.SetText((Core.TextValue)EditorHelpers.EventHandlerHolder.GetSourceText<Core.TextValue>(a, '\u00E4', 241));
        }

        public void SetTextFromObject(Core.TextValue a)
        {
            this.SetText((Core.TextValue)SettingsPanel.ReadText<Core.TextValue>(a, 719, 695));
        }

	internal static Core.Flag NegateFlag(Core.Flag a, int key1, int key2)
	{
		// Relies on Flag defining the ! operator.
		return !a;
	}

	internal static Gtk.TextIter GetEndIter<T0>(T0 buffer, int key1, short key2) where T0 : Gtk.TextBuffer
	{
		// The iterator points past the last character and is valid only until the buffer next
		// changes.
		return buffer.EndIter;
	}
    }
}
