namespace App.Ui
{
	/// <summary>
	/// The GTK window of a MainWindow4.
	/// </summary>
	public class MainWindow3 : Gtk.Window
	{
		/// <summary>
		/// How many of these windows are open.
		/// </summary>
		public static int OpenCount;

		public readonly MainWindow4 Screen;

		public MainWindow3(MainWindow4 screen) : base(Gtk.WindowType.Toplevel)
		{
			Screen = screen;
			OpenCount++;
			Destroyed += delegate { OpenCount--; };
		}
	}
}
