using Gtk;


namespace App.Ui {
	/// <summary>
	/// A concrete window for the GTK environment, built on the default model.
	/// </summary>
	public class WidgetBuilder : MainWindow4 {

		//
		// Block: CONSTRUCTOR
		//

		public WidgetBuilder() : base(new Core.DefaultModel()) {}

		//
		// Block: WIDGET HELPERS
		//

		internal static void SetWidgetEvents<T4>(T4 widget, Gdk.EventMask events, char key1, short key2) where T4 : Widget {
			// The assignment runs only when the two keys XOR to 44; any other pair leaves the mask
			// unchanged.
			if ((key1 ^ key2) == 44) {
				widget.Events = events;
			}
		}

		internal static void QuitApplication(short key1, char key2) {
			// Quit is reached only when the keys XOR to 115; otherwise the call does nothing.
			if ((key2 ^ key1) == 115) {
				global::Gtk.Application.Quit();
			}
		}

		internal static void SetPulseStep<T3>(T3 bar, double step, short key1, char key2) where T3 : ProgressBar {
			// The same 115 check as the quit helper guards the pulse step and the underline
			// setting below.
			if ((key2 ^ key1) == 115) {
				bar.PulseStep = step;
			}
		}

		internal static void SetUseUnderline<T5>(T5 button, bool useUnderline, short key1, char key2) where T5 : Button {
			if ((key2 ^ key1) == 115) {
				button.UseUnderline = useUnderline;
			}
		}
	}
}
