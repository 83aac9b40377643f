using App.Core;

namespace App.Ui
{
	/// <summary>
	/// The text part of a search bar: a one-line entry, or a text box in its place.
	/// </summary>
	public class EditorPanel : Gtk.HBox
	{
		public AppContext2 Host;
		public Gtk.Entry NameEntry = new Gtk.Entry();
		public Gtk.TextView EditBox = new Gtk.TextView();

		public EditorPanel(AppContext2 host)
		{
			Host = host;
			PackStart(EditBox, true, true, 0);
		}

		/// <summary>
		/// Puts the entry where the text box is, or the text box where the entry is.
		/// </summary>
		public void SwapEntryAndView()
		{
			Gtk.Widget shown = NameEntry.Parent == this ? (Gtk.Widget)NameEntry : EditBox;
			Remove(shown);
			PackStart(shown == NameEntry ? (Gtk.Widget)EditBox : NameEntry, true, true, 0);
		}

		public void SetFontSize(float size)
		{
			Pango.FontDescription font = new Pango.FontDescription();
			font.Size = (int)(size * Pango.Scale.PangoScale);
			NameEntry.ModifyFont(font);
			EditBox.ModifyFont(font);
		}

		public void SetLabel(TextValue text)
		{
			NameEntry.Text = (string)text;
		}

		/// <summary>
		/// Goes back to the theme's font.
		/// </summary>
		public void ClearFont()
		{
			NameEntry.ModifyFont(null);
			EditBox.ModifyFont(null);
		}

		/// <summary>
		/// Marks an entry whose search found nothing.
		/// </summary>
		public void ApplyColors(int count)
		{
			Gdk.Color color = new Gdk.Color();
			Gdk.Color.Parse(count > 0 ? "white" : "#ffdddd", ref color);
			NameEntry.ModifyBase(Gtk.StateType.Normal, color);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderWidth<T0>(T0 container, uint width, int key1, int key2) where T0 : Gtk.Container
		{
			container.BorderWidth = width;
		}

		[System.Security.SecuritySafeCritical]
		internal static TextValue LoadText<T0>(T0 text, int start, int key1, int key2) where T0 : TextValue
		{
			return text.Skip(start);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTextTagBackground<T0, T1>(T1 tag, T0 color, int key1, int key2) where T0 : class where T1 : Gtk.TextTag
		{
			tag.Background = (string)(object)color;
		}
	}
}
