namespace App.Pages
{
	public partial class BrowserView
	{
		/// <summary>
		/// Shows the loading state of the page (main loop): the bar pulses while a status is
		/// pending and is full and hidden once the page is loaded.
		/// </summary>
		private void UpdateProgress()
		{
			if (progress == null)
			{
				return;
			}
			if ((bool)statusPending)
			{
				progress.Show();
				progress.Pulse();
			}
			else
			{
				progress.Fraction = 1.0;
				progress.Hide();
			}
		}
	}
}
