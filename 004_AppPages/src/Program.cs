using Interop;

namespace App.Pages
{
	/// <summary>
	/// The start: GTK through App.Ui.AppBootstrap, the download service, the main window, then the
	/// main loop until the main window closes.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			App.Ui.AppBootstrap.HookCloseHandler();
			Open();
			App.Ui.AppBootstrap.InitializeHost();
		}

		/// <summary>
		/// Opens the service and the main window by type, as the code opens its services and
		/// windows; the service's Initialize runs AppBootstrap.InitializeSettings and
		/// LedgerWriter.Initialize. Runs on the GTK thread.
		/// </summary>
		public static TabbedWindow Open()
		{
			ControlBase.Launch(new ConfigSource(Context2.Application, new IValueSource2(typeof(ControlHost))));
			return (TabbedWindow)Contracts.Context.Launch(new ConfigSource(Context2.Application, new IValueSource2(typeof(TabbedWindow))), null, -1);
		}
	}
}
