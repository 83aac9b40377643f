/*
 * Wraps a Gtk window (MainPane, a MainWindow3) with its setup, menu building, event wiring and
 * closing. Initialize creates the pane if none exists and ties it to the parent window's pane when
 * there is one. It then centers the pane, builds a vertical box holding a one-cell table for menu
 * bars, and hooks delete, focus and key events. BuildUi then either builds a new menu bar and
 * moves toolbar entries into it, or empties the table when the window is disabled. Close, the
 * delete event and the Escape key all end in CloseWindow.
 */
using Gtk;
using App.Core;
using Action = System.Action;

namespace App.Ui
{
	public partial class MainWindow4 : ContentModel
	{
		/// <summary>
		/// Static, so every MainWindow4 instance shares these. The static constructor sets both to
		/// -1, and SetIndex overwrites currentIndex for all windows at once.
		/// </summary>
		private static int pendingIndex, currentIndex;
		public MainWindow3 MainPane;
		/// <summary>
		/// Read by CloseWindow to choose between refreshing application state and destroying
		/// MainPane.
		/// </summary>
		public Flag Brush = EntryHelpers.PickValue(false, 973, 'ϧ');
		public bool Enabled = true;
		public bool Dirty;

		private DefaultModel owner;
		public MainWindow4 ParentWindow;
		public bool IsBusy;
		public ItemMenu Toolbar;
		public static readonly TextValue DefaultTitle;
		public DialogWindow Details;
		/// <summary>
		/// Filled by AddWidget and read by FindWidget, keyed by the caller's integer id.
		/// </summary>
		private RecordMap<int, Gtk.Widget> widgets = new RecordMap<int, Gtk.Widget>();
		public static Flag DefaultColor;
		public bool IsPending;
		public bool CanClose()
		{
			return false;
		}
		/// <summary>
		/// A model whose q is itself a MainWindow4 becomes ParentWindow, which later makes
		/// Initialize call SetTransientParent.
		/// </summary>
		public MainWindow4(DefaultModel model)
		{
			owner = model;
			if ((object)model.q is MainWindow4)
			{
				ParentWindow = (MainWindow4)(object)model.q;
			}
			s();
		}
		/// <summary>
		/// Leaves owner and ParentWindow null, so Initialize skips the transient-parent step for
		/// windows built this way.
		/// </summary>
		public MainWindow4()
		{
			this.Brush = EntryHelpers.PickValue(false, 159, 'µ');
			this.Enabled = true;
			this.widgets = new RecordMap<int, Gtk.Widget>();
		}
		public Gtk.MenuBar Menu;
		public Gtk.VBox Layout;
		private GridTable menuTable;
		public vu GetBuffer()
		{
			return new vu();
		}
		public MainWindow3 GetWindow()
		{
			return this.MainPane;
		}
		public DefaultModel GetOwner()
		{
			return owner;
		}
		/// <summary>
		/// Writes the shared static index and ignores the model argument.
		/// </summary>
		public void SetIndex(int index, DefaultModel model)
		{
			currentIndex = index;
		}
		public virtual void OnParentChanged(DefaultModel model)
		{
		}
		public MainWindow4 GetParentWindow()
		{
			return this.ParentWindow;
		}
		public AppContext2 AsContainer()
		{
			return this;
		}
		public MainWindow4 GetThis()
		{
			return this;
		}
		public virtual void OnPageChanged(int page)
		{
		}
		/// <summary>
		/// IsPending is cleared before RefreshLayout so that ShowContents does not return early.
		/// Subclasses see the page change before anything is shown.
		/// </summary>
		public void SelectPage(int page)
		{
			this.IsPending = false;
			this.OnPageChanged(page);
			this.RefreshLayout();
		}
		/// <summary>
		/// SetBusy has an empty body, so IsBusy changes only through direct writes to the field.
		/// </summary>
		public void RefreshLayout()
		{
			if (!this.IsBusy)
			{
				ShowContents();
			}
		}
		public virtual void Close()
		{
			this.CloseWindow();
		}
		public ResourceItem.yb CreateModel()
		{
			ResourceItem.yb model = new ResourceItem.yb();
			return model;
		}
		/// <summary>
		/// The pane must exist before the transient, centering and layout steps, since each of them
		/// acts on MainPane. Events are subscribed last, after the layout is in place.
		/// </summary>
		public void Initialize()
		{
			if (this.MainPane == null)
			{
				MainPane = new MainWindow3(this);
			}
			this.SetBusy(true);
			if (this.ParentWindow != null)
			{
				this.SetTransientParent();
			}
			CenterWindow();
			BuildLayout();
			SetEnabled(Enabled);
			SubscribeEvents();
		}
		public virtual void OnLoad()
		{
			this.Load();
		}
		public void Load()
		{
			BuildUi();
		}
		/// <summary>
		/// RebuildMenu needs Menu and Toolbar already built and needs Initialize to have run,
		/// because it reads Layout's first child and menuTable. When the window is disabled,
		/// ResetCanvas clears the table instead.
		/// </summary>
		public void BuildUi()
		{
			if (this.GetEnabled())
			{
				CreateMenu();
				CreateToolbar();
				RebuildMenu();
			}
			else
			{
				ResetCanvas();
			}
			if (Core.AppContext.x)
			{
				this.PrepareLoad();
			}
		}
		public virtual void OnShow()
		{
		}
		public void Attach(DefaultModel model)
		{
			this.w(model, -1);
		}
		public virtual void OnCommand(op command)
		{
		}
		public virtual void SetEnabled(bool enabled)
		{
			this.Enabled = enabled;
		}
		public virtual bool GetEnabled()
		{
			return this.Enabled;
		}
		public virtual Flag GetToolbarBrush(ItemMenu menu)
		{
			return EntryHelpers.PickValue(true, 359, 'ō');
		}
		public virtual Flag GetPageBrush(MenuEntry entry)
		{
			return EntryHelpers.PickValue(true, 158, '´');
		}
		public virtual void OnFocusIn()
		{
		}
		public virtual void OnFocusOut()
		{
		}
		public virtual void OnResize(int width, int height, DefaultModel model)
		{
		}
		public virtual Flag GetCellBrush(MenuEntry entry)
		{
			return EntryHelpers.PickValue(true, 926, 'δ');
		}
		public oi CreateHandle()
		{
			return new oi(WidgetAccessException.GetObjectType<object>((object)this, '\u035E', 883));
		}

		public virtual void OnDestroy()
		{
		}

		public void AddWidget(int id, Gtk.Widget widget)
		{
			widgets.b(id, widget);
		}
		/// <summary>
		/// Pops up a fresh row menu for the selected row only. With no view or no selected row it
		/// returns without changing anything.
		/// </summary>
		public void ShowContextMenu(ImageTreeView view)
		{
			if (view == null)
			{
				return;
			}
			Gtk.TreeIter iter = default(Gtk.TreeIter);
			Flag selected = EntryHelpers.PickValue(WidgetUtilities.TryGetSelected<Gtk.TreeSelection>(ScrollHost.SelectionOf<Gtk.TreeView>(view, 858, 776), ref iter, 'c', 32), 814, '\u0304');
			Flag hasRow;
			// A falsy selection result is kept as it is. Otherwise the iter's user data is read
			// and the result is ANDed with a second flag.
			if (RadioItem.IsFalsy(selected, 'r', 109))
			{
				hasRow = selected;
			}
			else
			{
				RowEventHandler.GetUserData(ref iter, 389, 384);
				hasRow = SettingsStore.BitwiseAnd(selected, EntryHelpers.PickValue(true, 501, 'ǟ'), 'ɑ', 571);
			}
			if (!WidgetBase.CastToBool(hasRow, 869, '\u034F'))
			{
				return;
			}
			// The row's tree path, taken as a string, becomes the popup's style index below.
			string path = EventBinder.GetTreeModel<Gtk.TreeView>(view, 181, 'í').GetStringFromIter(iter);
			// A new RowEventHandler is created on every call and replaces the previous Selection
			// object of the view, which is destroyed.
			if (view.Selection != null)
			{
				((Gtk.Widget)view.Selection).Destroy();
			}
			view.Selection = new RowEventHandler(this);
			view.Selection.Style.Index = uj.v((TextValue)path);
			// The view's activated handler runs before the popup is shown, with the view as
			// sender.
			view.activated.Invoke(view, null);
			((Gtk.Widget)view.Selection).ShowAll();
			view.Selection.Popup();
		}

		public bool IsMapped()
		{
			return FocusStateException.IsWidgetFocused<Gtk.Widget>(this.MainPane, 552, 'ɳ');
		}
		public void OnVisibilityChanged(bool visible)
		{
		}
		/// <summary>
		/// Any exception from the map lookup is swallowed, so an unknown id yields null instead of
		/// throwing.
		/// </summary>
		public Gtk.Widget FindWidget(int id)
		{
			Gtk.Widget widget = null;
			try
			{
				widget = this.widgets.c(id);
			}
			catch (System.Exception)
			{
			}
			return widget;
		}
		public void SetTransientParent()
		{
			ImageTreeView.FlagState.WidgetHelper.SetTransientFor<Gtk.Window, Gtk.Window>(this.MainPane, this.ParentWindow.MainPane, 257, 'ś');
		}
		private void PrepareLoad()
		{
		}
		/// <summary>
		/// The OnShow hook runs first. A true Brush refreshes application state and leaves MainPane
		/// alive, while a false one destroys the pane.
		/// </summary>
		public void CloseWindow()
		{
			this.OnShow();
			if (WidgetBase.CastToBool(this.Brush, 693, 'ʟ'))
			{
				AppBootstrap.RefreshState();
			}
			else
			{
				this.MainPane.Destroy();
			}
		}
		/// <summary>
		/// Shows the Bin's child first when one exists, then the whole pane. Nothing is shown while
		/// IsPending is set.
		/// </summary>
		public virtual void ShowContents()
		{
			if (this.IsPending)
			{
				return;
			}
			if (WidgetAccessException.GetBinChild<Gtk.Bin>(this.MainPane, 725, 735) != null)
			{
				WidgetAccessException.GetBinChild<Gtk.Bin>(this.MainPane, 615, 621).ShowAll();
			}
			this.MainPane.ShowAll();
		}
		/// <summary>
		/// Each call adds another set of handlers, so a second call would run Close or the focus
		/// hooks twice per event.
		/// </summary>
		public void SubscribeEvents()
		{
			ImageView2.AttachDeleteHandler<Gtk.Widget, DeleteEventHandler>(this.GetWindow(), new DeleteEventHandler(this.OnDeleteEvent), 'ͼ', '\u031F');
			RadioItem.AddFocusInHandler<FocusInEventHandler, Gtk.Widget>(this.MainPane, new FocusInEventHandler(this.OnWindowFocusIn), 970, 'Ͼ');
			SettingsStore.ConnectFocusOut<Gtk.Widget, FocusOutEventHandler>(this.MainPane, new FocusOutEventHandler(this.OnWindowFocusOut), 'ǵ', 'ƻ');
			MainPane.KeyPressEvent += OnKeyPress;
		}
		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// Only the Escape key closes the window; all other keys are ignored here.
			if ((int)SettingsStore.WidgetHelpers.GetKey<Gdk.EventKey>(WidgetException.GetKeyEvent<KeyPressEventArgs>(e, 302, 297), 321, 307) == (int)Gdk.Key.Escape)
			{
				Close();
			}
		}
		private void OnWindowFocusIn(object o, FocusInEventArgs a)
		{
			OnFocusIn();
		}
		private void OnWindowFocusOut(object o, FocusOutEventArgs a)
		{
			OnFocusOut();
		}
		/// <summary>
		/// The icon path is built by joining two strings, and the image is scaled bilinearly to 64
		/// by 64. The menu table is a homogeneous 1x1 grid packed without expand or fill and with 1
		/// pixel of padding.
		/// </summary>
		public void BuildLayout()
		{
			Gdk.Pixbuf icon = new Gdk.Pixbuf(ImageTreeView.ToggleCell.ConcatStrings<string, string>(ResourceItem.s, Core.AppContext.e, 683, 765));
			EventForwarder.SetWindowIcon<Gtk.Window, Gdk.Pixbuf>(this.MainPane, ToolHost.ScaleImage<Gdk.Pixbuf>(icon, 64, 64, Gdk.InterpType.Bilinear, 432, 504), 298, 360);
			this.Layout = new Gtk.VBox(false, 2);
			SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(this.MainPane, this.Layout, 417, 'Ƌ');
			menuTable = new GridTable(1, 1, true);
			((Gtk.Box)this.Layout).PackStart((Gtk.Widget)this.menuTable, false, false, 1u);
			((Gtk.Widget)this.Layout).Shown += new System.EventHandler(this.HandleShown);
		}
		/// <summary>
		/// Runs when Layout is shown. It calls the OnDestroy hook, clears Dirty and resets the
		/// owner's i.
		/// </summary>
		public void HandleShown(object o, System.EventArgs e)
		{
			OnDestroy();
			Dirty = false;
			owner.i = null;
		}
		public void CreateMenu()
		{
			Menu = new Gtk.MenuBar();
		}
		/// <summary>
		/// Both calls set the same position property, so Center, applied second, is the value in
		/// effect.
		/// </summary>
		public void CenterWindow()
		{
			ImageTreeView.FlagState.WidgetHelper.SetWindowPosition<Gtk.Window>(this.MainPane, Gtk.WindowPosition.CenterOnParent, 303, 'Ģ');
			MainPane.SetPosition(Gtk.WindowPosition.Center);
		}
		protected virtual void CreateToolbar()
		{
			Toolbar = new ItemMenu(this);
		}
		/// <summary>
		/// Tears down every menu bar currently in menuTable. Each entry is removed and destroyed,
		/// submenu children first, then the bar itself. The new Menu then takes its place and
		/// receives the toolbar's entries.
		/// </summary>
		public void RebuildMenu()
		{
			// Indexing [0] needs Layout to have at least one child. BuildLayout ensures this by
			// packing menuTable into it.
			_ = EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(this.Layout, 'ˤ', '˕')[0];
			Gtk.Widget[] bars = EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(this.menuTable, '˾', 'ˏ');
			for (int i = 0; i < bars.Length; i++)
			{
				Gtk.MenuBar bar = (Gtk.MenuBar)(object)bars[i];
				Gtk.Widget[] entries = EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(bar, '˴', '˅');
				for (int j = 0; j < entries.Length; j++)
				{
					MenuEntry entry = (MenuEntry)(object)entries[j];
					SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(bar, entry, 761, '˒');
					if (entry.hasSubmenu)
					{
						// The enumerator is disposed in the finally block even if a cast or
						// removal throws part way through.
						System.Collections.IEnumerator children = WidgetHelpers2.EnumerateChildren<Gtk.Container>(entry.submenu, 1010, 1021);
						try
						{
							while (children.MoveNext())
							{
								MenuEntry child = (MenuEntry)children.Current;
								SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(entry.submenu, child, 736, 'ˋ');
								PageItem.EventForwarder.DestroyWidget<Gtk.Object>(child, 'Ǧ', 'Ƥ');
							}
						}
						finally
						{
							System.IDisposable disposable = children as System.IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
					}
					PageItem.EventForwarder.DestroyWidget<Gtk.Object>(entry, 'Ƴ', 'Ǳ');
				}
				SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(this.menuTable, bar, 375, 'Ŝ');
				PageItem.EventForwarder.DestroyWidget<Gtk.Object>(bar, 'Ȇ', 'Ʉ');
			}
			SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(this.menuTable, this.Menu, 719, '˥');
			// Each toolbar item is removed before it is added, because a Gtk widget can have only
			// one parent at a time.
			Gtk.Widget[] items = EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(this.Toolbar, '\r', '<');
			for (int i = 0; i < items.Length; i++)
			{
				MenuEntry item = (MenuEntry)(object)items[i];
				((Gtk.Container)this.Toolbar).Remove((Gtk.Widget)item);
				((Gtk.Container)this.Menu).Add((Gtk.Widget)item);
			}
			((Gtk.Widget)this.Menu).ShowAll();
			// ApplyMenuColor is handed to vb.s, not called directly.
			vb.s(new Action(this.ApplyMenuColor));
		}
		/// <summary>
		/// Only an index equal to MainWindow3.OpenCount strips the pane's decorations and disables
		/// the window. Enabled is written directly, so a SetEnabled override does not run.
		/// </summary>
		public void UpdateSelection(int index)
		{
			if (index == MainWindow3.OpenCount)
			{
				ImageTreeView.FlagState.SetWindowDecorated<Gtk.Window>(this.MainPane, false, 783, 799);
				Enabled = false;
			}
		}
		protected virtual void OnDeleteEvent(object o, DeleteEventArgs deleteEventArgs)
		{
			CloseWindow();
		}
		public void SetBusy(bool busy)
		{}
		public virtual void OnPrepare()
		{}
		/// <summary>
		/// Destroying a Gtk widget removes it from its container, so the child count drops on each
		/// pass until the loop ends.
		/// </summary>
		public void ResetCanvas()
		{
			if (menuTable == null)
			{
				return;
			}
			while (((Gtk.Container)this.menuTable).Children.Length != 0)
			{
				PageItem.EventForwarder.DestroyWidget<Gtk.Object>(EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(menuTable, 'u', 'D')[0], 'Τ', 'Ϧ');
			}
		}

		/// <summary>
		/// Both shared indexes start at -1, DefaultTitle is read once for the type, and
		/// DefaultColor starts false.
		/// </summary>
		static MainWindow4()
		{
			pendingIndex = -1;
			currentIndex = -1;
			DefaultTitle = CheckButtonView.ReadText<string>(ImageTreeView.ResolveString(null, 1363255110, null, 2), 903, 998);
			DefaultColor = (Flag)false;
		}
		/// <summary>
		/// The parsed color is applied as the menu bar's background in the Normal state only.
		/// </summary>
		private void ApplyMenuColor()
		{
			Gdk.Color color = default(Gdk.Color);
			RowEventHandler.StyleState.TryParseColor<string>(WidgetUtilities.ReadCachedString(null, 5, 752660841), ref color, 292, 285);
			Menu.ModifyBg(StateType.Normal, color);
		}
	}
}
