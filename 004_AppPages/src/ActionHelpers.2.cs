namespace App.Pages
{
	internal sealed partial class ActionHelpers
	{
		/// <summary>
		/// The menu entry Code43: the download folder opens in the file manager of the system
		/// (the settings ask for a folder first when none is set).
		/// </summary>
		internal static void HandleExtraItem(Contracts.Context a)
		{
			Resource folder = Latches.cx(a);
			if ((object)folder == null)
			{
				CodeEmitter.BindTitle(a, null);
				return;
			}
			WebFetcher2.Ignore(a, folder);
		}
	}
}
