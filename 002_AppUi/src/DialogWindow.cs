using App.Core;

namespace App.Ui
{
	/// <summary>
	/// Base of the alert dialogs: the screen that shows it, whether it can be cancelled, and its
	/// dismissal.
	/// </summary>
	public class DialogWindow : MainWindow4
	{
		public AppContext2 Presenter;

		/// <summary>
		/// True while the dialog may be cancelled with Escape.
		/// </summary>
		public Flag Indicator = true;

		public DialogWindow(AppContext2 presenter)
		{
			Presenter = presenter;
		}

		/// <summary>
		/// Closes the dialog after one of its buttons did its work.
		/// </summary>
		public void ActivateSecond()
		{
			MainPane.Destroy();
		}
	}
}
