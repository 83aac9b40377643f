/*
 * Provides a scrolled container wrapper, a search bar, and static helpers that pass calls through
 * to GTK, Cairo, path and serializer APIs. Each helper runs its call only when two extra arguments
 * satisfy an XOR check. Otherwise it returns null or false, or does nothing. SearchBar wraps an
 * EditorPanel and an EventBinder button, each in its own frame. Key presses in the panel's name
 * entry or edit box can raise Changed.
 */
using App.Core;
using Gtk;

namespace App.Ui {
	public class ScrollHost : ScrolledWindow {
		private int offset;
		private AppContext2 context;

		public ScrollHost (AppContext2 b) : base () {
			context = b;
		}

		public void AddChild (Widget b) {
			MainWindow.AddToScrolledWindow<ScrolledWindow, Widget> (this, b, 928, 937);
			// The vertical scrollbar shows only when the child overflows. It is set after the
			// child has been handed to the scrolled window.
			VscrollbarPolicy = PolicyType.Automatic;
		}

		[System.Security.SecuritySafeCritical]
		internal static Gtk.TreeSelection SelectionOf <T0> (T0 b, int c, int e) where T0 : Gtk.TreeView {
			// The call runs only when c XOR e equals 82. For example, c=80 and e=2 give 82-82=0,
			// so the selection is returned; any other pair returns null. The sibling helpers
			// follow the same pattern with different constants.
			if ((c ^ e) - 82 != 0) {
				return null;
			}
			return b.Selection;
		}

		[System.Security.SecuritySafeCritical]
		internal static object DeserializeFromStream <T0, T1> (T1 b, T0 c, char e, char f) where T0 : System.IO.Stream where T1 : System.Runtime.Serialization.XmlObjectSerializer {
			if ((e ^ f) - 74 != 0) {
				return null;
			}
			return b.ReadObject ((System.IO.Stream) c);
		}

		[System.Security.SecuritySafeCritical]
		internal static Gtk.TreePath[] GetSelectedPaths <T0> (T0 b, ref Gtk.TreeModel c, char e, int f) where T0 : Gtk.TreeSelection {
			if ((e ^ f) - 54 != 0) {
				return null;
			}
			// GetSelectedRows also writes the model that owns the returned paths into c through
			// the out parameter.
			return b.GetSelectedRows (out c);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetParentDirectory <T0> (T0 b, int c, int e) where T0 : class {
			if ((e ^ c) - 32 != 0) {
				return null;
			}
			// b must be a string at runtime, or the cast throws InvalidCastException.
			return System.IO.Path.GetDirectoryName ((string) (object)b);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTextSize <T0> (T0 b, double c, char e, char f) where T0 : Cairo.Context {
			// A failed check here skips the call silently, since there is no return value to
			// signal it.
			if ((f ^ e) - 118 == 0) {
				b.SetFontSize (c);
			}
		}
	}

	public class SearchBar : HBox {
		private bool searchEnabled;
		public EditorPanel Controller;
		public EventBinder SearchEntry;
		public void SetSearchEnabled (bool f) {
			searchEnabled = f;
		}
		public int IconSize = 16 * 2;

		public SearchBar (AppContext2 f) {
		}

		public SearchBar (ContentModel f) : base () {
			Controller = new EditorPanel ((AppContext2) f);
			Controller.SwapEntryAndView ();
			Controller.SetFontSize (7f * 2f);
			SettingsStore.ConnectKeyPress<KeyPressEventHandler, Widget> (Controller.NameEntry, new KeyPressEventHandler (OnKeyPress), '\u00de', 160);
			SettingsStore.ConnectKeyPress<KeyPressEventHandler, Widget> (Controller.EditBox, new KeyPressEventHandler (OnKeyPress), '\u014e', 304);
			SearchEntry = new EventBinder (f);
			SearchEntry.SetImage (WidgetHelpers.drawable.search_light);
			var g = new Gtk.Image ();
			RowBinding.SetPixbuf<Gdk.Pixbuf, Gtk.Image> (g, ToolHost.ScaleImage<Gdk.Pixbuf> (ConfigWindow.WindowBuilder.GetPixbuf<Gtk.Image> (ImageView.GetButtonImage<Gtk.Button> (SearchEntry, 104, 17) as Gtk.Image, 602, 566), IconSize, IconSize, Gdk.InterpType.Bilinear, 663, 735), 485, 396);
			WidgetException.SetButtonImage<Gtk.Widget, Gtk.Button> (SearchEntry, g, 716, '\u02fd');
			var i = new Gtk.Frame ();
			i.Add (Controller);
			// The controller frame expands to fill the row, while the search button frame keeps
			// its natural size. Both get 5 pixels of padding.
			PackStart (i, true, true, 5);
			i = new Gtk.Frame ();
			i.Add (SearchEntry);
			PackStart (i, false, false, 5);
		}

		[GLib.ConnectBeforeAttribute]
		private void OnKeyPress (object f, Gtk.KeyPressEventArgs g) {
			// Only key value 65293 raises Changed. The handler never sets RetVal, so every key
			// still reaches the widget's default handling afterwards.
			if (65293 == (int) SettingsStore.WidgetHelpers.GetKey<Gdk.EventKey> (WidgetException.GetKeyEvent<Gtk.KeyPressEventArgs> (g, 284, 283), 256, 370)) {
				Changed (this);
			}
		}

		private void OnActivated (object f, System.EventArgs g) {
			Changed (this);
		}

		public event System.Action<object> Changed;

		public void SetQuery (string f) {
			Controller.SetLabel (LoadProgressBar.CastToLabel<string> (f, 618, 601));
		}

		public void Reset () {
			Controller.ClearFont ();
		}

		public void SetCount (int f) {
			Controller.ApplyColors (f);
		}

		public void SetChangedHandler (System.Action<object> f) {
			// Assigning replaces any handlers already subscribed to the event instead of adding
			// one.
			Changed = f;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool RemoveRow <T0> (T0 f, ref Gtk.TreeIter g, short i, short j) where T0 : Gtk.TreeStore {
			if ((j ^ i) - 111 != 0) {
				return false;
			}
			// Following GTK, Remove moves g on to the next valid row.
			return f.Remove (ref g);
		}

		public class LayoutHelpers {
			public LayoutHelpers () {
			}
			[System.Security.SecuritySafeCritical]
			internal static void AddOrRemoveWidget<T0, T1> (T0 f, T1 g, int i, char j) where T0 : Gtk.Container where T1 : Gtk.Widget {
				// A result of 0 adds g and 1 removes it; any other value does nothing. For
				// example, j=43 and i=0 give 43-42=1, which removes g.
				switch ((j ^ i) - 42) {
				case 0:
					f.Add (g);
					break;
				case 1:
					f.Remove (g);
					break;
				}
			}
			[System.Security.SecuritySafeCritical]
			internal static double GetTextMetric (ref Cairo.TextExtents f, int g, short i) {
				// Results 0, 1 and 2 pick XBearing, Height and YBearing. Any other result returns
				// the fixed constant below.
				switch ((g ^ i) - 47) {
				case 0:
					return f.XBearing;
				case 1:
					return f.Height;
				case 2:
					return f.YBearing;
				default:
					return 0.6307434980420887;
				}
			}
		}
	}
}
