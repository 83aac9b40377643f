using System;

namespace App.Pages
{
	/// <summary>
	/// The button handlers of PageBuilder's dialogs that its file binds but does not hold: each
	/// opens the address the dialog was built for.
	/// </summary>
	sealed partial class PageBuilder
	{
		sealed partial class ClickContext
		{
			/// <summary>The secondary button of BuildDialog: the target address opens.</summary>
			internal void OnConfirm(object sender)
			{
				if ((object)Source != null)
				{
					WebFetcher2.a(Context, Source, (Interop.IValueSource2)null);
				}
			}
		}

		sealed partial class ActionContext
		{
			/// <summary>The extra button of BuildEditView: the target address opens.</summary>
			internal void OnAccept(object sender)
			{
				if ((object)Source != null)
				{
					WebFetcher2.a(Context, Source, (Interop.IValueSource2)null);
				}
			}
		}

		sealed partial class EventBinder
		{
			/// <summary>
			/// The accept button of BuildGrid: the page closes and the address it was built for
			/// (Owner) opens.
			/// </summary>
			internal void OnClicked(object sender, EventArgs e)
			{
				try
				{
					MainPage.ProcessItem<Contracts.DialogWindow>(Page, 389, 458);
				}
				catch (Exception)
				{
				}
				if ((object)Owner != null)
				{
					WebFetcher2.a(Context, Owner, (Interop.IValueSource2)null);
				}
			}
		}
	}
}
