using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The members of the folder chooser (ItemViewer, UcenIxvanor_UNIX.m.cs) that its file uses
	/// but does not hold.
	/// </summary>
	public partial class ItemViewer
	{
		/// <summary>The window the chooser works for (the chooser itself, or the window it was attached to).</summary>
		internal Context azp;

		/// <summary>
		/// Opens an entry of the list. A folder becomes the current source: it is recorded in the
		/// history, its entries are listed (sorted by ItemComparer) and shown. Any other entry goes
		/// to ShowItem.
		/// </summary>
		internal void q(INode node)
		{
			if (node == null)
			{
				return;
			}
			if (!node.IsReadOnly())
			{
				ShowItem(node);
				return;
			}
			dataSource = node;
			ApplyNavigation((Flag)false);
			ShowItems(node.GetChildren(), (Flag)false);
			StopThumbnails();
			layout = BuildLayout();
			Flush((Flag)true);
		}

		/// <summary>The thumbnail worker of the list shown until now stops with that list.</summary>
		private void StopThumbnails()
		{
			if (layout != null)
			{
				layout.Details.StopWorker();
			}
		}

		/// <summary>The chooser is closed: the worker of its thumbnails stops.</summary>
		protected override void OnFinish()
		{
			StopThumbnails();
			base.OnFinish();
		}

		/// <summary>
		/// The buttons of the chooser's layout exist before its create hook (Initialize) decides
		/// which of them the mode hides: the one that returns the shown folder (ShowError, like
		/// menu command 1) and the one that returns the ticked files (ShowDetails).
		/// </summary>
		public override void OnLoad(ActionParams parameters)
		{
			errorButton = new ButtonControl(this);
			errorButton.dw((string)base.q().x(ResponseHelpers.ResourceIndex.ResourceIdYt));
			detailsButton = new ButtonControl(this);
			detailsButton.dw((string)base.q().x(ResponseHelpers.ResourceIndex.ResourceIdYy));
			base.OnLoad(parameters);
		}

		/// <summary>
		/// The chooser's layout (Attach sets it after Bind): the title line from CreateHandle, the
		/// list (host) and the buttons below it.
		/// </summary>
		public override void BuildNotebook(int value)
		{
			Gtk.VBox box = Content;
			if (notifier != null)
			{
				box.PackStart(notifier, false, false, 2);
			}
			host = new Dialog2(this);
			Gtk.ScrolledWindow scroller = new Gtk.ScrolledWindow();
			scroller.SetPolicy(Gtk.PolicyType.Automatic, Gtk.PolicyType.Automatic);
			scroller.Add(host);
			box.PackStart(scroller, true, true, 0);
			Gtk.HButtonBox buttons = new Gtk.HButtonBox();
			buttons.Layout = Gtk.ButtonBoxStyle.End;
			buttons.PackStart(errorButton, false, false, 2);
			buttons.PackStart(detailsButton, false, false, 2);
			box.PackStart(buttons, false, false, 2);
			box.ShowAll();
		}

		/// <summary>
		/// The back key goes to the folder shown before the current one (Drain); with no earlier
		/// folder in the history the chooser is closed without an answer.
		/// </summary>
		public override void OnBackPressed()
		{
			int count = itemStack.Count();
			if (count > 1)
			{
				Drain(itemStack.GetAt(count - 2));
				return;
			}
			base.OnBackPressed();
		}
	}
}
