using System;
using System.Collections.Generic;
using System.Reflection;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The base of the list windows (TabbedWindow, ClientRouter, ItemViewer). Each group of
	/// Android life-cycle calls reaches the subclasses through one chain of virtuals, so that the
	/// override of every subclass is called whatever name it uses:
	/// create: OnCreate → OnLoad → OnMessage → Initialize(ActionParams);
	/// content: dg(layout) → BuildNotebook(layout);
	/// start: OnStart → OnStartup → OnInitialize;
	/// resume: OnShow → OnClose;
	/// options menu: y(menu) → GetPageState → HandleRequest → OnEvent;
	/// menu item: ResolveTarget → CanHandle → OnFilter;
	/// finish: Reset.
	/// Each link calls the next one; the last link calls the Context default.
	/// </summary>
	public partial class BaseWindow : Context
	{
		/// <summary>
		/// The window the list code works on (the foreground window of the downloads list).
		/// </summary>
		public static Context ActiveContext;

		/// <summary>
		/// The handler of the window, posting to the GTK main loop.
		/// </summary>
		public readonly Interop.Dispatcher Channel = new Interop.Dispatcher();

		/// <summary>The handler of the window (the same object as Channel).</summary>
		public Interop.Dispatcher PageDispatcher
		{
			get
			{
				return Channel;
			}
		}

		protected BaseWindow()
		{
		}

		public BaseWindow(ConfigSource source) : base(source)
		{
		}

		// create

		public override void OnCreate(ActionParams saved)
		{
			OnLoad(saved);
		}

		public virtual void OnLoad(ActionParams parameters)
		{
			OnMessage(parameters);
		}

		public virtual void OnMessage(ActionParams message)
		{
			Initialize(message);
		}

		public virtual void Initialize(ActionParams parameters)
		{
			base.OnCreate(parameters);
		}

		// content

		public override void dg(int layoutId)
		{
			MarkContentSet();
			BuildNotebook(layoutId);
		}

		/// <summary>
		/// Builds the content from a layout id: the widgets of the layout go into the content box.
		/// </summary>
		public virtual void BuildNotebook(int value)
		{
			LayoutTable.Inflate(this, value);
		}

		/// <summary>
		/// Builds the parts that a window adds around its content. A plain window adds none.
		/// </summary>
		internal virtual void BuildLayout()
		{
		}

		/// <summary>
		/// A list window finds its list under the list id even when no layout made one: a list is
		/// then created, registered and packed into the content (as a ListActivity does).
		/// </summary>
		public override Gtk.Widget GetChild(int id)
		{
			Gtk.Widget widget = base.GetChild(id);
			if (widget == null && id == StringTable.id.list)
			{
				widget = LayoutTable.AddList(this, id);
			}
			return widget;
		}

		// start

		public override void OnStart()
		{
			OnStartup();
		}

		public virtual void OnStartup()
		{
			OnInitialize();
		}

		internal virtual void OnInitialize()
		{
			base.OnStart();
		}

		// resume

		public override void OnShow()
		{
			OnClose();
		}

		public virtual void OnClose()
		{
			base.OnShow();
		}

		// options menu

		public override Flag y(IRefreshable menu)
		{
			return GetPageState(menu);
		}

		public virtual Flag GetPageState(IRefreshable request)
		{
			return HandleRequest(request);
		}

		public virtual Flag HandleRequest(IRefreshable refreshable)
		{
			return OnEvent(refreshable);
		}

		public virtual Flag OnEvent(IRefreshable target)
		{
			return base.y(target);
		}

		// menu items

		public override Flag ResolveTarget(Argument argument)
		{
			return CanHandle(argument);
		}

		public virtual Flag CanHandle(Argument argument)
		{
			return OnFilter(argument);
		}

		public virtual Flag OnFilter(Argument argument)
		{
			return base.ResolveTarget(argument);
		}

		// finish

		protected override void OnFinish()
		{
			Reset();
		}

		/// <summary>
		/// The window is finished: it stops being the active context.
		/// </summary>
		public virtual void Reset()
		{
			base.OnFinish();
			if (ReferenceEquals(ActiveContext, this))
			{
				ActiveContext = null;
			}
		}

		/// <summary>
		/// Reloads the content after the resources changed (a new language): the options menu is
		/// rebuilt so that it shows the new texts.
		/// </summary>
		public virtual void ReloadContent()
		{
			ResetView();
		}

		/// <summary>
		/// Brings the window to the front.
		/// </summary>
		public virtual void FocusWindow()
		{
			Shell.Present();
		}
	}

	/// <summary>
	/// The base of the history page (MainPage). Its life-cycle chains:
	/// create: OnCreate → OnShow(ActionParams); content: dg(layout) → BuildLayout(layout);
	/// start: OnStart → Initialize(); resume: OnShow() → Refresh2; options menu: y(menu) →
	/// OnPopulate; a new intent: OnActivate(context); back key: Detach.
	/// </summary>
	public partial class FileBrowserWindow : Context
	{
		/// <summary>The list of the history page.</summary>
		public static Dialog2 Window;

		/// <summary>The widget id of the history list.</summary>
		public static int HistoryListId = StringTable.id.history_list;

		/// <summary>The history page that was created last.</summary>
		public static Context Host;

		/// <summary>Set once the settings category page has been opened.</summary>
		public static Flag IsActive;

		protected FileBrowserWindow()
		{
		}

		public FileBrowserWindow(ConfigSource source) : base(source)
		{
		}

		/// <summary>
		/// The page's layout is built before its create hook, because that hook attaches the page
		/// to its list.
		/// </summary>
		public override void OnCreate(ActionParams saved)
		{
			if (!IsContentSet)
			{
				dg(0);
			}
			OnShow(saved);
		}

		public virtual void OnShow(ActionParams parameters)
		{
			base.OnCreate(parameters);
		}

		public override void dg(int layoutId)
		{
			MarkContentSet();
			BuildLayout(layoutId);
		}

		public virtual void BuildLayout(int mode)
		{
			LayoutTable.Inflate(this, mode);
		}

		public override void OnStart()
		{
			Initialize();
		}

		public virtual void Initialize()
		{
			base.OnStart();
		}

		public override void OnShow()
		{
			base.OnShow();
			Refresh2();
		}

		/// <summary>
		/// Refreshes the history list when the page becomes the current one.
		/// </summary>
		public virtual void Refresh2()
		{
			PopulateList();
		}

		/// <summary>
		/// Binds the rows of the history list again; a failure is reported, not thrown.
		/// </summary>
		internal static void PopulateList()
		{
			if (Window == null)
			{
				return;
			}
			try
			{
				Window.Populate();
			}
			catch (Exception error)
			{
				App.Core.LogWriterHost.ReportFailure(error, "history list");
			}
		}

		public override Flag y(IRefreshable menu)
		{
			return OnPopulate(menu);
		}

		public virtual Flag OnPopulate(IRefreshable target)
		{
			return base.y(target);
		}

		/// <summary>
		/// The page is opened again while it exists (onNewIntent): it is brought to the front.
		/// </summary>
		public virtual void OnActivate(Context context)
		{
			Shell.Present();
		}

		public override void OnBackPressed()
		{
			Detach();
		}

		/// <summary>
		/// The back key: the page is finished.
		/// </summary>
		public virtual void Detach()
		{
			Finish();
		}
	}

	/// <summary>
	/// The downloads tab of the tabbed window: the downloads list (ClientRouter) as a page.
	/// </summary>
	public partial class ContentPage : ClientRouter
	{
		/// <summary>The tabbed window that shows this page.</summary>
		public TabbedWindow PageHost;

		public ContentPage()
		{
		}

		public ContentPage(ConfigSource source)
		{
			SetSource(source);
		}
	}

	/// <summary>
	/// The base of the tool pane of the tabbed window.
	/// </summary>
	public partial class ToolPaneBase : BaseWindow
	{
		/// <summary>The tabbed window that shows the pane.</summary>
		public TabbedWindow Owner;

		public ToolPaneBase()
		{
		}

		public ToolPaneBase(ConfigSource source) : base(source)
		{
		}
	}

	/// <summary>
	/// The tool pane of the tabbed window (the third tab).
	/// </summary>
	public partial class PageWindow : ToolPaneBase
	{
		/// <summary>The tabbed window that shows the pane.</summary>
		public TabbedWindow rootPane;

		public PageWindow()
		{
		}

		public PageWindow(ConfigSource source) : base(source)
		{
		}
	}

	/// <summary>
	/// The window of the in-app browser page (the host of a BrowserView).
	/// </summary>
	public partial class MainPage2 : BaseWindow
	{
		protected MainPage2()
		{
		}

		public MainPage2(ConfigSource source) : base(source)
		{
		}
	}

	/// <summary>
	/// Creates windows by type, and the widgets of layouts by layout id. There are no layout
	/// files: a layout has widgets here only where the program looks them up by id.
	/// </summary>
	public static class LayoutTable
	{
		/// <summary>
		/// Creates an object of the type through its (ConfigSource) constructor, or, when it has
		/// none, through its parameterless constructor. Constructors need not be public.
		/// </summary>
		public static object Create(Type type, ConfigSource source)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			ConstructorInfo constructor = type.GetConstructor(flags, null, new Type[] { typeof(ConfigSource) }, null);
			try
			{
				if (constructor != null)
				{
					return constructor.Invoke(new object[] { source });
				}
				constructor = type.GetConstructor(flags, null, Type.EmptyTypes, null);
				if (constructor == null)
				{
					throw new MissingMethodException(type.FullName, ".ctor");
				}
				return constructor.Invoke(new object[0]);
			}
			catch (TargetInvocationException error)
			{
				throw error.InnerException ?? error;
			}
		}

		/// <summary>
		/// Packs the widgets of the layout into the window's content and registers them by id.
		/// Layouts whose widgets nothing looks up by id have none here.
		/// </summary>
		public static void Inflate(Context window, int layoutId)
		{
			if (layoutId != 0 && layoutId == StringTable.layout.download_list)
			{
				if (window.FindRegistered(StringTable.id.list) == null)
				{
					AddList(window, StringTable.id.list);
				}
			}
		}

		/// <summary>
		/// Creates a list, registers it under the id and packs it, scrollable, into the window's
		/// content.
		/// </summary>
		public static Gtk.Widget AddList(Context window, int id)
		{
			Dialog2 list = new Dialog2(window);
			window.AddChild(id, list);
			Gtk.ScrolledWindow scroller = new Gtk.ScrolledWindow();
			scroller.SetPolicy(Gtk.PolicyType.Automatic, Gtk.PolicyType.Automatic);
			scroller.Add(list);
			window.SetContent(scroller);
			return list;
		}
	}
}
