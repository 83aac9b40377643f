using System;
using App.Core;
using Contracts;
using Interop;

namespace App.Pages
{
	public partial class TabbedWindow
	{
		/// <summary>
		/// Fills the footer strip with the banner of the footer provider, when the footer exists
		/// and the provider gives one. It runs from the main loop after the pages are created.
		/// </summary>
		private void LoadInBackground()
		{
			if (footerBox == null || footerEventBox.Child != null)
			{
				return;
			}
			RequestHandlers.Prepare(this);
			EventData banner = RequestHandlers.Resolve(this, 0);
			Gtk.Widget widget = (object)banner as Gtk.Widget;
			if (widget == null)
			{
				return;
			}
			footerEventBox.Add(widget);
			RequestHandlers.Attach(this, banner);
			footerBox.ShowAll();
		}

		/// <summary>
		/// After the start hooks, a change of tab rebuilds the options menu, since the menu is the
		/// one of the current page.
		/// </summary>
		internal override void OnInitialize()
		{
			base.OnInitialize();
			if (Pages != null)
			{
				Pages.SwitchPage += (sender, args) => ResetView();
			}
		}

		/// <summary>
		/// Reloads the window and its pages on the main loop (PollState calls it from its own
		/// thread once the check has found something new).
		/// </summary>
		private void RefreshPages()
		{
			WorkerThread.InvokeOnMainThread(() =>
			{
				if (!IsFinished)
				{
					ReloadContent();
				}
			});
		}
	}
}
