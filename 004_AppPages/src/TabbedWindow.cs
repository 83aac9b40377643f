/*
 * Hosts three pages (a content page, a main page and a tool pane) as tabs of one static
 * Gtk.Notebook, with an optional clickable footer above or below it. OnStartup creates the pages
 * through CreatePageWindow, which appends each page's content to Pages, so BuildNotebook must have
 * set Pages first; it then may schedule a background load and registers a poller. OnSwitchPage,
 * GetPageState and ResolveTarget each compare the notebook's current page widget with each page's
 * Content and act on, or delegate to, the matching page. Statics such as Pages, Instance, ToolPane
 * and the page windows are shared across instances, so the last loaded or created window owns
 * them.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Interop;

namespace App.Pages
{
	public partial class TabbedWindow : BaseWindow
	{
		/// <summary>
		/// Created in CreatePages; null until then, so page-specific branches elsewhere check it
		/// before use.
		/// </summary>
		private ContentPage contentPage;
		
		private MainPage mainPage;
		
		/// <summary>
		/// Static and public, so the tool pane is reachable without a TabbedWindow reference;
		/// reassigned each time CreatePages runs.
		/// </summary>
		public static PageWindow ToolPane;
		
		private MainWindow mainWindow;
		
		/// <summary>
		/// The hidden window that CreatePageWindow made for contentPage; SetTabLabels only relabels
		/// the content tab once this is non-null.
		/// </summary>
		public static Gtk.Window EditorWindow;
		
		private static Gtk.Window mainPageWindow;
		
		private static Gtk.Window spareWindow;
		
		public static Gtk.Window ToolWindow;
		
		/// <summary>
		/// Assigned in OnLoad; FocusWindow presents this instance's shell rather than the one it is
		/// called on.
		/// </summary>
		public static TabbedWindow Instance;
		
		/// <summary>
		/// Stays null until BuildNotebook runs; CreatePageWindow and SetTabLabels use it without a
		/// null check.
		/// </summary>
		public static Gtk.Notebook Pages = null;
		public static int InitialDelay = 600;
		
		private Evaluable evaluable;
		
		private Gtk.HBox footerBox;
		
		/// <summary>
		/// Created with the window but only packed and wired to OnFooterPressed if BuildLayout does
		/// not return early.
		/// </summary>
		private Gtk.EventBox footerEventBox = new Gtk.EventBox();
		
		private Flag state = ControlHost.ResolveState(false, 351, 368);
		
		/// <summary>
		/// Adds button press and release to the shell's event mask so the widget receives those
		/// events, and listens for window state changes.
		/// </summary>
		public TabbedWindow() : base(new ConfigSource())
		{
			Contracts.Handle handle = ((Context)this).Shell;
			ItemViewer.ItemComparer.SetWidgetEvents<Gtk.Widget>(handle, Helpers.GetEventMask<Gtk.Widget>(handle, 693, 'ʢ') | Gdk.EventMask.ButtonPressMask | Gdk.EventMask.ButtonReleaseMask, 'ǫ', 'ơ');
			((Gtk.Widget)((Context)this).Shell).WindowStateEvent += new Gtk.WindowStateEventHandler(OnWindowStateChanged);
		}
		
		private void OnWindowStateChanged(object sender, Gtk.WindowStateEventArgs args)
		{
		}
		
		public override void OnShow()
		{
			base.OnShow();
		}
		
		public override void OnHide()
		{
			base.OnHide();
		}
		
		/// <summary>
		/// ActiveContext and Instance are set before base.OnLoad so both already point at this
		/// window while the base load runs.
		/// </summary>
		public override void OnLoad(ActionParams parameters)
		{
			ActiveContext = this;
			Instance = this;
			AppBootstrap.InitializeSettings(this);
			base.OnLoad(parameters);
			StringDecoder3.ProcessHandler<Context>(this, 0, 250, 'Ì');
			SessionGateway.Synchronize(ActiveContext, Channel, (Flag)true);
		}
		
		/// <summary>
		/// A null current page, the main page and the tool pane all end in the base state; only the
		/// content page tab returns its own computed state after building its menu.
		/// </summary>
		public override Flag GetPageState(IRefreshable request)
		{
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 205, '\u0084') == null)
			{
				return base.GetPageState(request);
			}
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 140, 'Å') == (object)((Context)contentPage).Content)
			{
				ClientRouter.BuildMenu(request);
				return ControlHost.ResolveState(true, 755, 732);
			}
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 634, 'ȳ') == (object)((Context)mainPage).Content)
			{
				FileBrowserWindow.BuildMenu(request);
				return base.GetPageState(request);
			}
			// Reads CurrentPageWidget directly, unlike the branches above.
			if ((object)Pages.CurrentPageWidget == (object)((Context)ToolPane).Content)
			{
				SessionController.HandleAction(request);
			}
			return base.GetPageState(request);
		}
		
		/// <summary>
		/// BuildLayout runs first, so the footer is packed into Content before the notebook is.
		/// </summary>
		public override void BuildNotebook(int value)
		{
			BuildLayout();
			Pages = new Gtk.Notebook();
			ItemViewer.SubscribeSwitchPage<Gtk.Notebook, Gtk.SwitchPageHandler>(Pages, new Gtk.SwitchPageHandler(OnSwitchPage), 'ʲ', '˛');
			HelperBase.PackWidget<Gtk.Widget, Gtk.Box>(((Context)this).Content, Pages, true, true, 0u, 688, '˗');
			((Gtk.Window)((Context)this).Shell).Title = (string)ResourceTable.AlternateLabel;
		}
		
		/// <summary>
		/// Uses the notebook's current page, not args. Each branch notifies all three pages,
		/// skipping any not yet created, and returns so only the first match runs; the main page
		/// and tool pane branches call OnShow on the selected page and OnHide on the tool pane or
		/// on the other two.
		/// </summary>
		private void OnSwitchPage(object sender, Gtk.SwitchPageArgs args)
		{
			ImageHelpers.RunSequence<Context>(this, '\u0344', 770);
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 449, 'ƈ') == null)
			{
				if (contentPage != null)
				{
					ImageHelpers.RunSequence<Context>(contentPage, '˭', 682);
				}
				if (mainPage != null)
				{
					ImageHelpers.RunSequence<Context>(mainPage, '\u0399', 990);
				}
				if (ToolPane != null)
				{
					ImageHelpers.RunSequence<Context>(ToolPane, 'Â', 133);
				}
				return;
			}
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 1003, '\u03A2') == (object)((Context)contentPage).Content)
			{
				if (contentPage != null)
				{
					PageHelpers.ProcessHandler<Context>(contentPage, 'ǩ', 431);
				}
				if (mainPage != null)
				{
					ImageHelpers.RunSequence<Context>(mainPage, 'u', 50);
				}
				if (ToolPane != null)
				{
					ImageHelpers.RunSequence<Context>(ToolPane, 'ɷ', 560);
				}
				return;
			}
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 238, '§') == (object)((Context)mainPage).Content)
			{
				if (contentPage != null)
				{
					ImageHelpers.RunSequence<Context>(contentPage, '\u0001', 70);
				}
				if (mainPage != null)
				{
					mainPage.OnShow();
				}
				if (ToolPane != null)
				{
					((Context)ToolPane).OnHide();
				}
				return;
			}
			if ((object)Pages.CurrentPageWidget == (object)((Context)ToolPane).Content)
			{
				if (contentPage != null)
				{
					contentPage.OnHide();
				}
				if (mainPage != null)
				{
					mainPage.OnHide();
				}
				if (ToolPane != null)
				{
					((Context)ToolPane).OnShow();
				}
			}
		}
		
		private void OnSelectPage(object sender, Gtk.SelectPageArgs args)
		{
			ImageHelpers.RunSequence<Context>(this, '\u038C', 970);
		}
		
		/// <summary>
		/// When the flag converts to true nothing is built, so footerBox stays null and no footer
		/// click handler exists.
		/// </summary>
		internal override void BuildLayout()
		{
			if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(ResourceTable.FlagOne, 1016, 'ϲ'), '\u0330', 824))
			{
				return;
			}
			footerBox = new Gtk.HBox(false, 0);
			Dispatch.SetBorderWidth<Gtk.Container>(footerBox, 0u, 365, 284);
			HelperBase.PackWidget<Gtk.Widget, Gtk.Box>(((Context)this).Content, footerBox, false, false, 0u, 585, 'Ȯ');
			((Gtk.Box)footerBox).PackEnd((Gtk.Widget)footerEventBox, false, false, 0u);
			((Gtk.Widget)footerEventBox).ButtonPressEvent += new Gtk.ButtonPressEventHandler(OnFooterPressed);
		}
		
		public void ScheduleLoad()
		{
			DispatchHelpers.Post<System.Action>(new System.Action(LoadInBackground), 808, '\u0308');
		}
		
		/// <summary>
		/// ConnectBefore makes this handler run before the widget's default button-press handling.
		/// </summary>
		[GLib.ConnectBefore]
		private void OnFooterPressed(object sender, Gtk.ButtonPressEventArgs args)
		{
			WebFetcher2.Open(this, EndpointParser.ConvertFromString<string>(ResourceTable.TextThree, 743, 'ʶ'));
		}
		
		private void OnTick(object sender, System.EventArgs args)
		{
		}
		
		/// <summary>
		/// Order matters: base startup, then the pages (which need Pages), then the optional
		/// background load, then the poller.
		/// </summary>
		public override void OnStartup()
		{
			base.OnStartup();
			CreatePages();
			if (MiscUtilities.ConvertToBool(ResourceTable.FlagOne, '!', 41))
			{
				ScheduleLoad();
			}
			// Wraps PollState so it can be run repeatedly.
			RegisterTimer();
		}
		
		public void RegisterTimer()
		{
			Helpers.Release<Dispatcher2>(new Dispatcher2(new ActionWrapper(new System.Action(this.PollState))), '\u009E', 180);
		}
		
		/// <summary>
		/// Each page gets a back-reference to this window before SetTabLabels runs; labels are set
		/// last because SetTabLabels skips any page whose window field is still null.
		/// </summary>
		private void CreatePages()
		{
			contentPage = new ContentPage();
			EditorWindow = CreatePageWindow(contentPage);
			contentPage.PageHost = this;
			mainPage = new MainPage();
			mainPageWindow = CreatePageWindow(mainPage);
			mainPage.Host2 = this;
			ToolPane = new PageWindow();
			ToolWindow = CreatePageWindow(ToolPane);
			((ToolPaneBase)ToolPane).Owner = this;
			ToolPane.rootPane = this;
			SetTabLabels();
		}
		
		private void OnAuxEvent(object sender, System.EventArgs args)
		{
		}
		
		private void OnWindowCreated(Gtk.Window window)
		{
		}
		
		/// <summary>
		/// The page's content is moved into a fresh window, appended as a tab labelled with that
		/// window's title, and the window is hidden, so the page shows only through the notebook;
		/// SetTabLabels later replaces the label.
		/// </summary>
		private Gtk.Window CreatePageWindow(Context page)
		{
			Gtk.Window window = PageWindow.GetWindow<Context>(page, '\u0375', 858);
			ContainerHelpers.UpdateChild<Gtk.Container, Gtk.Widget>(window, page.Content, 105, 11);
			RemoteConnection.AppendTab<Gtk.Widget, Gtk.Widget, Gtk.Notebook>(Pages, page.Content, new Gtk.Label(Dispatcher.RequestComparer.GetTitle<Gtk.Window>(window, '\u0301', 878)), 731, 'ʕ');
			MainWindow.SetValue<Context>(page, false, 965, 982);
			page.Prepare();
			((Gtk.Widget)window).Hide();
			((Gtk.Widget)Pages).ShowAll();
			((Gtk.Widget)((Context)this).Shell).ShowAll();
			((Gtk.Widget)((Context)this).Content).ShowAll();
			return window;
		}
		
		private void OnCloseEvent(object sender, System.EventArgs args)
		{
		}
		
		/// <summary>
		/// Two error codes are handled before any page dispatch and both return false; otherwise
		/// the current tab's page resolves the argument, and false is returned when no tab matches.
		/// </summary>
		public override Flag ResolveTarget(Argument argument)
		{
			if (DataLoadException.ComputeValue<Argument>(argument, 776, 844) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code16, 134, 252))
			{
				ActionHelpers.ShowErrorPrompt(this);
				return (Flag)false;
			}
			if (DataLoadException.ComputeValue<Argument>(argument, 933, 993) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code40, 207, 181))
			{
				// Stays null when ActiveContext matches neither type, and Synchronize is then
				// called with a null channel.
				Interop.Dispatcher channel = null;
				if (Latches.TypeEquals<System.Type, System.Type>(ViewAdapter.GetRuntimeType<object>(ActiveContext, 494, 511), typeof(BaseWindow), 462, 446))
				{
					channel = ((BaseWindow)(object)ActiveContext).Channel;
				}
				if (Latches.TypeEquals<System.Type, System.Type>(ViewAdapter.GetRuntimeType<object>(ActiveContext, 193, 208), typeof(SessionHandler), 104, 24))
				{
					channel = ((SessionHandler)(object)ActiveContext).Session;
				}
				SessionGateway.Synchronize(ActiveContext, channel, ControlHost.ResolveState(false, 247, 216));
				return (Flag)false;
			}
			if ((object)Dispatcher.RequestComparer.GetCurrentPage<Gtk.Notebook>(Pages, 786, '\u035B') == (object)((Context)contentPage).Content)
			{
				return contentPage.ResolveTarget(argument);
			}
			if ((object)Pages.CurrentPageWidget == (object)((Context)mainPage).Content)
			{
				return mainPage.ResolveTarget(argument);
			}
			if ((object)Pages.CurrentPageWidget == (object)((Context)ToolPane).Content)
			{
				return ((Context)ToolPane).ResolveTarget(argument);
			}
			return (Flag)false;
		}
		
		/// <summary>
		/// Tab labels are rebuilt and Binding.Lists is replaced with an empty accessor; the tool
		/// pane's slots are reloaded only when the pane exists.
		/// </summary>
		public override void ReloadContent()
		{
			base.ReloadContent();
			SetTabLabels();
			Interop.Binding.Lists = new Accessor<string, List<string>>();
			StringHelper.ReportMessage<string>(StringDecoder3.DecodeString(817424791, 0, typeof(StringDecoder2), 12L), 738, 720);
			if (ToolPane != null)
			{
				ViewAdapter.CreateContainer<IContainerSource>(ToolPane.GetController((Context)this), 590, 600).Load(ToolPane.GetSlots());
				ToolPane.InitSlots();
			}
		}
		
		/// <summary>
		/// Labels come from two lookups: the content and main tabs resolve their keys through the
		/// bound resources, the tool tab through base.GetResources().
		/// </summary>
		private void SetTabLabels()
		{
			if (EditorWindow != null)
			{
				WidgetHelpers.SetTabLabelWidget<Gtk.Widget, Gtk.Widget, Gtk.Notebook>(Pages, ((Context)contentPage).Content, new Gtk.Label(StringHelper.ToText<Resource>(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(NativeBridge2.Resolve<Context2>(this, 'Č', 307), StringTable.Keys.ContentTab, 891, 889), 432, 'ǳ')), 762, 670);
			}
			if (mainPageWindow != null)
			{
				Pages.SetTabLabel((Gtk.Widget)((Context)mainPage).Content, (Gtk.Widget)new Gtk.Label((string)Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(NativeBridge2.Resolve<Context2>(this, '\u035C', 867), StringTable.Keys.MainTab, 759, 757)));
			}
			if (ToolWindow != null)
			{
				Pages.SetTabLabel((Gtk.Widget)((Context)ToolPane).Content, (Gtk.Widget)new Gtk.Label((string)base.GetResources().Get(StringTable.Keys.ToolTab)));
			}
		}
		
		public override void FocusWindow()
		{
			App.Ui.WidgetActions.PresentWindow<Gtk.Window>(((Context)Instance).Shell, '\u0012', 'm');
		}
		
		/// <summary>
		/// Returns at once unless the retry check converts to true; otherwise waits, passing 2000,
		/// then refreshes the pages.
		/// </summary>
		private void PollState()
		{
			if (!MiscUtilities.ConvertToBool(ActionHelpers.RunWithRetry(ActiveContext, Latches.IsPending(this), ControlHost.ResolveState(false, 24, 55)), 'Ƌ', 387))
			{
				return;
			}
			Interop.Dispatcher2.Wait(2000L);
			RefreshPages();
		}
	}
}
