/*
 * Displays an image that registers itself with its context's window by index and loads its picture
 * from a resource index. Its static helpers set visibility, focus or editability, attach a delete
 * handler, or join three strings, each acting only when its two key arguments XOR to an expected
 * value.
 */
using Gtk;
using Gdk;


namespace App.Ui {
	/// <summary>
	/// A GTK Widget class to display an image Widget.
	/// </summary>
	public class ImageView2 : Gtk.Image {

		//
		// Block: VALUE REFERENCES
		//
		private Core.AppContext2 context;
		private int currentIndex;

		//
		// Block: VIEW METHODS
		//

		public void ApplyOptions(ImageHolder holder) {
		}

		//
		// Block: VIEW CONSTRUCTOR
		//

		public ImageView2(Core.AppContext2 context) : base() {
			this.context = context;
		}

		//
		// Block: VIEW PROPERTIES
		//

		public void SetIndex(int index) {
			currentIndex = index;
			// The widget is added only when the context is a MainWindow4; otherwise the index is
			// stored and nothing is registered.
			MainWindow4 window = (object)context as MainWindow4;
			if (window != null) {
				window.AddWidget(index, this);
			}
		}

		public void ShowImage(int resourceIndex) {
			Pixbuf image = new Pixbuf(SettingsPanel.ReadText<Core.TextValue>(Core.ResourceItem.g.c(resourceIndex), 760, 640));
			Pixbuf = image;
		}

		internal static void ConfigureWidget<T3>(T3 widget, bool value, int key1, int key2) where T3 : Widget {
			// Example: keys 30 and 6 XOR to 24, giving selector 0, which sets Visible; selector 2
			// sets CanFocus, and any other value changes nothing.
			int selector = (key1 ^ key2) - 24;
			if (selector == 0 || selector == 1) {
				widget.Visible = value;
			} else if (selector == 2) {
				widget.CanFocus = value;
			}
		}

		internal static string JoinStrings<T8, T9, T10>(T9 first, T8 second, T10 third, int key1, char key2) where T8 : class where T9 : class where T10 : class {
			// On a key mismatch the caller gets null instead of a joined string.
			if ((key1 ^ key2) != 60) {
				return null;
			}
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
		}

		internal static void SetEditable<T6>(T6 view, bool editable, short key1, short key2) where T6 : TextView {
			if ((key2 ^ key1) == 43) {
				view.Editable = editable;
			}
		}

		internal static void AttachDeleteHandler<T0, T1>(T0 widget, T1 handler, char key1, char key2) where T0 : Widget where T1 : class {
			if ((key1 ^ key2) == 99) {
				widget.DeleteEvent += (DeleteEventHandler)(object)handler;
			}
		}
	}
}
