using System;
using System.Collections.Generic;
using App.Core;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The tool pane keeps a list of slots (entries shown as rows in its content). Its
	/// controller (GetController) loads a list of slots into the pane; InitSlots shows the
	/// pane's own slots again.
	/// </summary>
	public partial class PageWindow
	{
		/// <summary>The slots of the pane, in the order shown.</summary>
		private readonly List<object> slots = new List<object>();

		private Gtk.VBox slotBox;

		/// <summary>
		/// The controller of the pane for a window: it loads slots into this pane.
		/// </summary>
		public IContainerSource GetController(Context owner)
		{
			return new SlotController(this, owner);
		}

		/// <summary>The slots of the pane.</summary>
		public object GetSlots()
		{
			return new List<object>(slots);
		}

		/// <summary>Shows the pane's slots again, as rows of its content.</summary>
		public void InitSlots()
		{
			if (slotBox == null)
			{
				slotBox = new Gtk.VBox(false, 2);
				SetContent(slotBox);
			}
			foreach (Gtk.Widget child in slotBox.Children)
			{
				slotBox.Remove(child);
				child.Destroy();
			}
			foreach (object slot in slots)
			{
				Gtk.Label row = new Gtk.Label(slot == null ? string.Empty : slot.ToString());
				row.Xalign = 0f;
				slotBox.PackStart(row, false, false, 2);
			}
			slotBox.ShowAll();
		}

		/// <summary>
		/// Replaces the pane's slots with the given ones (a list, or a single slot) and shows them.
		/// </summary>
		internal void LoadSlots(object given)
		{
			slots.Clear();
			System.Collections.IEnumerable list = given as System.Collections.IEnumerable;
			if (list != null && !(given is string) && !(given is Resource))
			{
				foreach (object slot in list)
				{
					slots.Add(slot);
				}
			}
			else if (given != null)
			{
				slots.Add(given);
			}
			InitSlots();
		}

		/// <summary>
		/// The controller of the tool pane: Load puts slots into the pane, yj enables or disables
		/// the pane and ym shows or hides its slots.
		/// </summary>
		private sealed class SlotController : IContainerSource
		{
			private readonly PageWindow pane;

			private readonly Context owner;

			internal SlotController(PageWindow pane, Context owner)
			{
				this.pane = pane;
				this.owner = owner;
			}

			public IContainerSource GetContainer()
			{
				return this;
			}

			public void Load(object given)
			{
				pane.LoadSlots(given);
			}

			public void yj(bool value)
			{
				pane.Content.Sensitive = value;
			}

			public void ym(bool value)
			{
				if (pane.slotBox == null)
				{
					pane.InitSlots();
				}
				pane.slotBox.Visible = value;
			}
		}
	}

	/// <summary>
	/// The options menu of the history page.
	/// </summary>
	public partial class FileBrowserWindow
	{
		/// <summary>
		/// Puts the history page's own items into the options menu. The page has none besides the
		/// common items of every window; while the program is blocked the menu is emptied, as the
		/// page's own menu hook does.
		/// </summary>
		public static void BuildMenu(IRefreshable menu)
		{
			if (menu != null && StringTable2.IsBlocked)
			{
				menu.Clear();
			}
		}
	}

	/// <summary>
	/// The in-app browser page: an address field, the page view and a progress bar, run by a
	/// BrowserView whose host is this window. The address given by the intent's data is opened
	/// when the page is created.
	/// </summary>
	public partial class MainPage2
	{
		/// <summary>The browser that runs the page.</summary>
		public BrowserView Browser;

		public override void Initialize(ActionParams parameters)
		{
			base.Initialize(parameters);
			Resource location = pv() == null ? null : (Resource)pv().GetResource();
			Browser = location == null ? new BrowserView() : new BrowserView(location);
			Browser.hostWindow = this;
			Browser.viewer = new ChangeNotifiable(this);
			Browser.viewer.SetSingleLine();
			Browser.document = new Evaluable(this);
			Browser.progress = new Gtk.ProgressBar();
			Browser.document.OpenRequested += request => Browser.HandleOpenRequest(request);
			Gtk.VBox box = new Gtk.VBox(false, 2);
			box.PackStart(Browser.viewer, false, false, 0);
			box.PackStart(Browser.document, true, true, 0);
			box.PackStart(Browser.progress, false, false, 0);
			SetContent(box);
			Browser.Load();
			if (location != null)
			{
				Browser.OpenDocument(Browser.document, location);
			}
		}

		/// <summary>
		/// Hands an address the page fetched on as a download: the new-download dialog opens with
		/// the address (through the clipboard, where the dialog takes an address from). Safe from
		/// any thread.
		/// </summary>
		public void Store(Resource location, Resource source, Resource type, Resource referrer)
		{
			Resource address = location ?? source;
			if ((object)address == null)
			{
				return;
			}
			WorkerThread.InvokeOnMainThread(() =>
			{
				if (IsFinished)
				{
					return;
				}
				Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false)).Text = (string)address;
				CodeEmitter.CreateRequest(this, (Flag)true);
			});
		}

		/// <summary>
		/// The page shows a location: it is remembered as the page's location and shown in the
		/// title.
		/// </summary>
		public void OnAttached(Resource location)
		{
			QueueDispatch(location);
		}

		/// <summary>
		/// The location of the page changed: it is remembered (Latches.Navigate) and the title is
		/// updated on the main loop.
		/// </summary>
		public void QueueDispatch(Resource location)
		{
			if ((object)location != null)
			{
				Latches.Navigate(this, location);
			}
			WorkerThread.InvokeOnMainThread(Refresh);
		}

		/// <summary>
		/// Shows the remembered location of the page in the window title, and the loading state.
		/// </summary>
		public void Refresh()
		{
			if (IsFinished)
			{
				return;
			}
			Resource location = Latches.GetLocation(this);
			Shell.Title = (object)location == null ? (string)ResourceTable.AlternateLabel ?? string.Empty : (string)location;
			if (Browser != null)
			{
				Browser.ScheduleUpdate();
			}
		}
	}
}
