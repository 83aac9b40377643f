using System;
using System.Collections.Generic;
using App.Core;
using Interop;

// The members that stand for the Android calls on windows and contexts, for the helpers that
// reach them: startActivity, startService and sendBroadcast are all Context2.v(intent) (the
// intent's target type decides); startActivityForResult is Context.StartForResult(intent, code);
// setResult is Context.SetResult(code, intent); finish is Context.Finish (also Dismiss, pi);
// setContentView is Context.dg(layoutId); findViewById is Context.GetChild(id); getIntent and
// setIntent are Context.pv() and SetSource(intent); getApplicationContext is
// Context2.GetApplicationContext(); getTheme is Context.GetTheme(); getSystemService is
// Context2.FindService(name); registerReceiver and unregisterReceiver are Context2.d(receiver,
// filter) and Context2.UnregisterReceiver(receiver); onResume and onPause are OnShow() and
// OnHide(); invalidateOptionsMenu is Context.ResetView(); getResources and getString are
// Context2.q() / GetResources() / GetStrings() and Binding.x(id) / GetString(id).
namespace Contracts
{
	/// <summary>
	/// The top-level GTK window of a Context (its Shell).
	/// </summary>
	public partial class Handle : Gtk.Window
	{
		/// <summary>The context whose window this is.</summary>
		public readonly Context Owner;

		public Handle(Context owner) : base(Gtk.WindowType.Toplevel)
		{
			Owner = owner;
		}

		/// <summary>
		/// Sets the size of the window (Window.setLayout); a negative width or height lets the
		/// content decide that size.
		/// </summary>
		public void SetLayout(int width, int height)
		{
			SetDefaultSize(width < 0 ? -1 : width, height < 0 ? -1 : height);
			if (width >= 0 && height >= 0)
			{
				Resize(width, height);
			}
		}
	}

	/// <summary>
	/// The Android Activity on GTK: a window (Shell) holding a content box (Content) whose first
	/// child is the options menu bar, a registry of widgets by id, the intent it was opened with,
	/// and the life cycle. A window opened by type (Launch) is created through its (ConfigSource)
	/// constructor and then goes through create (OnCreate), content (dg), start (OnStart), resume
	/// (OnShow) and the options menu (y), and is shown; finishing it (Dismiss, pi) pauses it, hands
	/// its result to the window that asked for it and closes it. Finishing the first window of the
	/// program (Root) ends the program. Everything here runs on the GTK main thread.
	/// </summary>
	public partial class Context : Interop.Context3
	{
		/// <summary>
		/// The first window opened through Launch; finishing it ends the program.
		/// </summary>
		public static Context Root;

		private static Context applicationWindow;

		private readonly Dictionary<int, Gtk.Widget> children = new Dictionary<int, Gtk.Widget>();

		private Handle shell;

		private Gtk.VBox content;

		private Gtk.MenuBar menuBar;

		private ConfigSource source;

		private bool menuEnabled = true;

		private bool created;

		private bool started;

		private bool resumed;

		private bool finished;

		private bool contentSet;

		/// <summary>The window that opened this one for a result, and its request code.</summary>
		private Context caller;

		private int requestCode = -1;

		private int resultCode;

		private ConfigSource resultData;

		public Context() : this(new ConfigSource())
		{
		}

		public Context(ConfigSource source)
		{
			this.source = source ?? new ConfigSource();
			BuildShell(null);
		}

		/// <summary>
		/// A window that belongs to another context (a dialog): it stays above that context's
		/// window.
		/// </summary>
		public Context(Context2 owner) : base(owner, 0)
		{
			source = new ConfigSource();
			BuildShell(owner);
		}

		private void BuildShell(Context2 owner)
		{
			shell = new Handle(this);
			shell.SetDefaultSize(800, 600);
			string icon = System.IO.Path.Combine(ResourceItem.ImageFolder, App.Core.AppContext.IconName);
			if (System.IO.File.Exists(icon))
			{
				shell.SetIconFromFile(icon);
			}
			content = new Gtk.VBox(false, 0);
			shell.Add(content);
			Context3 wrapper = owner as Context3;
			Context ownerWindow = owner as Context ?? (wrapper != null ? wrapper.GetWindowContext() : null);
			if (ownerWindow != null && ownerWindow.shell != null)
			{
				shell.TransientFor = ownerWindow.shell;
				shell.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			}
			shell.DeleteEvent += OnShellDelete;
			shell.KeyPressEvent += OnShellKeyPress;
		}

		/// <summary>The window of this context.</summary>
		public Handle Shell
		{
			get
			{
				return shell;
			}
		}

		public Handle MainWidget
		{
			get
			{
				return shell;
			}
		}

		public Handle e
		{
			get
			{
				return shell;
			}
		}

		/// <summary>
		/// The content box: the only child of the Shell. Pages of the tabbed window are moved out of
		/// their Shell into a tab by moving this box.
		/// </summary>
		public Gtk.VBox Content
		{
			get
			{
				return content;
			}
		}

		public Gtk.VBox ContentBox
		{
			get
			{
				return content;
			}
		}

		public Gtk.VBox d
		{
			get
			{
				return content;
			}
		}

		/// <summary>True once the window has been finished.</summary>
		public bool IsFinished
		{
			get
			{
				return finished;
			}
		}

		/// <summary>
		/// A window context for code that runs outside any window (services): the root window
		/// once there is one, else a context of the program that is never shown.
		/// </summary>
		public static Context ApplicationWindow
		{
			get
			{
				if (Root != null && !Root.finished)
				{
					return Root;
				}
				if (applicationWindow == null)
				{
					applicationWindow = new Context(new ConfigSource(Context2.Application, new IValueSource2(typeof(Context))));
				}
				return applicationWindow;
			}
		}

		// ---------------------------------------------------------------- widgets by id

		/// <summary>
		/// The widget registered under the id (findViewById), or null.
		/// </summary>
		public virtual Gtk.Widget GetChild(int id)
		{
			return FindRegistered(id);
		}

		/// <summary>
		/// Registers a widget under an id, replacing any widget registered under it before.
		/// </summary>
		public void AddChild(int id, Gtk.Widget widget)
		{
			if (widget == null)
			{
				children.Remove(id);
				return;
			}
			children[id] = widget;
		}

		/// <summary>
		/// Sets the content from a layout id (setContentView): the widgets of the layout are packed
		/// into the content box and registered by their ids. A layout with no widgets of its own
		/// leaves the content as it is.
		/// </summary>
		public virtual void dg(int layoutId)
		{
			MarkContentSet();
			App.Pages.LayoutTable.Inflate(this, layoutId);
		}

		/// <summary>
		/// Records that the content has been set, so that the life cycle does not set a default
		/// content after create.
		/// </summary>
		protected void MarkContentSet()
		{
			contentSet = true;
		}

		/// <summary>True once the content has been set (dg or SetContent).</summary>
		protected bool IsContentSet
		{
			get
			{
				return contentSet;
			}
		}

		/// <summary>
		/// The widget registered under the id, without creating any (GetChild may create one).
		/// </summary>
		public Gtk.Widget FindRegistered(int id)
		{
			Gtk.Widget widget;
			return children.TryGetValue(id, out widget) ? widget : null;
		}

		/// <summary>
		/// Packs a widget into the content box, below what is there, to take the free space.
		/// </summary>
		public void SetContent(Gtk.Widget widget)
		{
			contentSet = true;
			content.PackStart(widget, true, true, 0);
			widget.ShowAll();
		}

		// ---------------------------------------------------------------- showing

		/// <summary>
		/// Shows the window with its options menu, on the GTK main loop (a window made by work on
		/// another thread, such as the update check's dialogs, is shown there).
		/// </summary>
		public void Show()
		{
			EventRouter.RunOnGtkThread(() =>
			{
				BuildMenuBar();
				shell.ShowAll();
				shell.Present();
			});
		}

		public void ShowAll()
		{
			Show();
		}

		public void cb()
		{
			Show();
		}

		public void Hide()
		{
			shell.Hide();
		}

		/// <summary>
		/// Shows the window when visible is true, hides it otherwise.
		/// </summary>
		public void dw(bool visible)
		{
			if (visible)
			{
				Show();
			}
			else
			{
				Hide();
			}
		}

		/// <summary>
		/// Whether the window shows its own options menu bar. A page of the tabbed window is
		/// disabled, because the tabbed window shows the menu of the current page.
		/// </summary>
		public void SetEnabled(bool enabled)
		{
			menuEnabled = enabled;
			if (!enabled && menuBar != null)
			{
				content.Remove(menuBar);
				menuBar.Destroy();
				menuBar = null;
			}
			else if (enabled && shell.Visible)
			{
				BuildMenuBar();
			}
		}

		/// <summary>
		/// Rebuilds the options menu (invalidateOptionsMenu).
		/// </summary>
		public void ResetView()
		{
			if (menuEnabled && (shell.Visible || menuBar != null))
			{
				BuildMenuBar();
			}
		}

		/// <summary>
		/// Builds the options menu bar of the window from the menu hooks.
		/// </summary>
		private void BuildMenuBar()
		{
			if (!menuEnabled)
			{
				return;
			}
			IRefreshable menu = new IRefreshable();
			bool shown;
			try
			{
				shown = (bool)y(menu);
			}
			catch (Exception error)
			{
				LogWriterHost.ReportFailure(error, "options menu of " + GetType().Name);
				shown = false;
			}
			if (menuBar != null)
			{
				content.Remove(menuBar);
				menuBar.Destroy();
				menuBar = null;
			}
			List<Gtk.Widget> items = new List<Gtk.Widget>(menu.Children);
			if (!shown || items.Count == 0)
			{
				menu.Destroy();
				return;
			}
			// The items move from the menu into a menu bar at the top of the content, so that each
			// is one click away; choosing one goes to ResolveTarget.
			menuBar = new Gtk.MenuBar();
			foreach (Gtk.Widget item in items)
			{
				menu.Remove(item);
				menuBar.Append(item);
				Argument argument = item as Argument;
				if (argument != null && argument.Submenu == null)
				{
					argument.Activated += (sender, args) => OnMenuItemChosen(argument);
				}
			}
			menu.Destroy();
			content.PackStart(menuBar, false, false, 0);
			content.ReorderChild(menuBar, 0);
			menuBar.ShowAll();
		}

		private void OnMenuItemChosen(Argument argument)
		{
			try
			{
				ResolveTarget(argument);
			}
			catch (Exception error)
			{
				LogWriterHost.ReportFailure(error, "menu item of " + GetType().Name);
			}
		}

		private void OnShellDelete(object sender, Gtk.DeleteEventArgs args)
		{
			// Closing the window finishes it; the window is destroyed by Finish.
			args.RetVal = true;
			Finish();
		}

		private void OnShellKeyPress(object sender, Gtk.KeyPressEventArgs args)
		{
			if (args.Event.Key == Gdk.Key.Escape)
			{
				args.RetVal = true;
				OnBackPressed();
			}
		}

		/// <summary>
		/// The back key (Escape): finishes the window.
		/// </summary>
		public virtual void OnBackPressed()
		{
			Finish();
		}

		// ---------------------------------------------------------------- intent and results

		/// <summary>The intent the window was opened with (getIntent).</summary>
		public ConfigSource pv()
		{
			return source;
		}

		/// <summary>Replaces the intent of the window (setIntent).</summary>
		public void SetSource(ConfigSource intent)
		{
			source = intent ?? new ConfigSource();
		}

		/// <summary>The type of this window (getClass).</summary>
		public object po()
		{
			return new IValueSource2(GetType());
		}

		/// <summary>Opens the window (or starts the service, or sends the broadcast) that the intent names (startActivity).</summary>
		public void dd(ConfigSource intent)
		{
			v(intent);
		}

		/// <summary>
		/// Opens the window the intent names; when it finishes, its result comes back to this
		/// window's y(requestCode, resultCode, data) (startActivityForResult).
		/// </summary>
		public void StartForResult(ConfigSource intent, int requestCode)
		{
			if (intent == null)
			{
				return;
			}
			Context window = this;
			WorkerThread.InvokeOnMainThread(() => Deliver(window, intent, requestCode));
		}

		/// <summary>
		/// Sets the result handed to the window that opened this one for a result (setResult).
		/// </summary>
		public void SetResult(int code, ConfigSource data)
		{
			resultCode = code;
			resultData = data;
		}

		/// <summary>The theme of the window (getTheme).</summary>
		public Binding.Theme GetTheme()
		{
			return new Binding.Theme(Theme);
		}

		// ---------------------------------------------------------------- finishing

		public void Dismiss()
		{
			Finish();
		}

		public void pi()
		{
			Finish();
		}

		/// <summary>
		/// Finishes the window (finish): pauses it, hands its result to the window that asked for
		/// it, and destroys it. Finishing the root window ends the program.
		/// </summary>
		public void Finish()
		{
			if (finished)
			{
				return;
			}
			finished = true;
			if (resumed)
			{
				OnHide();
			}
			OnFinish();
			if (caller != null && requestCode >= 0 && !caller.finished)
			{
				Context target = caller;
				int code = requestCode;
				int result = resultCode;
				ConfigSource data = resultData;
				WorkerThread.InvokeOnMainThread(() => target.y(code, result, data));
			}
			shell.Destroy();
			if (ReferenceEquals(this, Root))
			{
				App.Pages.ControlBase.StopAll();
				App.Ui.AppBootstrap.Shutdown();
			}
		}

		// ---------------------------------------------------------------- life cycle

		/// <summary>
		/// Opens a window by type: creates the intent's target type through its (ConfigSource)
		/// constructor (or its parameterless one, then sets the intent), runs its life cycle and
		/// shows it. A caller and a request code of 0 or more ask for its result. Must run on the
		/// GTK main thread.
		/// </summary>
		public static Context Launch(ConfigSource intent, Context caller, int requestCode)
		{
			Type type = intent != null && intent.Target != null ? intent.Target.TargetType : null;
			if (type == null || !typeof(Context).IsAssignableFrom(type))
			{
				throw new ArgumentException("Not a window type: " + (type == null ? "null" : type.FullName));
			}
			Context window = (Context)App.Pages.LayoutTable.Create(type, intent);
			window.SetSource(intent);
			window.caller = caller;
			window.requestCode = requestCode;
			try
			{
				window.RunLifecycle(true);
			}
			catch (Exception)
			{
				// A window whose life cycle failed is closed again, so that no half-built window
				// stays open; the failure goes on to the caller.
				if (!ReferenceEquals(window, Root))
				{
					window.caller = null;
					window.Finish();
				}
				throw;
			}
			return window;
		}

		/// <summary>
		/// Runs the life cycle of a page that another window embeds (its content is moved into
		/// that window): create, content and start, without showing its own window. A page that
		/// has been through this already is left as it is.
		/// </summary>
		public void Prepare()
		{
			RunLifecycle(false);
		}

		private void RunLifecycle(bool show)
		{
			if (!created)
			{
				if (Root == null && show)
				{
					Root = this;
				}
				OnCreate(new ActionParams());
				created = true;
				if (!contentSet)
				{
					dg(0);
				}
			}
			if (!started)
			{
				started = true;
				OnStart();
			}
			if (show)
			{
				if (!resumed)
				{
					OnShow();
				}
				if (App.Core.AppContext.MainWindow == null && ReferenceEquals(this, Root))
				{
					App.Core.AppContext.MainWindow = shell;
				}
				Show();
			}
		}

		/// <summary>
		/// The window is being finished (onDestroy). Window bases pass this on to their own hook.
		/// </summary>
		protected virtual void OnFinish()
		{
			children.Clear();
		}

		/// <summary>
		/// Create (onCreate). Window bases pass this on to the create hook under their own name.
		/// </summary>
		public virtual void OnCreate(ActionParams saved)
		{
			created = true;
		}

		/// <summary>
		/// Start (onStart). Window bases pass this on to the start hooks under their own names.
		/// </summary>
		public virtual void OnStart()
		{
			started = true;
		}

		/// <summary>
		/// Resume (onResume): the window or page becomes the one the user works with.
		/// </summary>
		public virtual void OnShow()
		{
			resumed = true;
		}

		/// <summary>
		/// Pause (onPause): the window or page is no longer the one the user works with.
		/// </summary>
		public virtual void OnHide()
		{
			resumed = false;
		}

		/// <summary>
		/// Fills the options menu (onCreateOptionsMenu); true shows it. Window bases pass this on
		/// to the menu hook under their own name; the default adds the program's common items
		/// (help, language, update check and the like).
		/// </summary>
		public virtual Flag y(IRefreshable menu)
		{
			return App.Pages.ActionHelpers.AddMenuItems(this, menu);
		}

		/// <summary>
		/// An options menu item was chosen (onOptionsItemSelected); true when it was handled. The
		/// default runs the program's common items.
		/// </summary>
		public virtual Flag ResolveTarget(Argument argument)
		{
			return App.Pages.ActionHelpers.DispatchItem(argument, this);
		}

		/// <summary>
		/// The result of a window opened with StartForResult (onActivityResult), on the GTK main
		/// loop after that window finished. A window without its own handling takes no action on
		/// a result.
		/// </summary>
		public virtual void y(int requestCode, int resultCode, ConfigSource data)
		{
		}
	}
}
