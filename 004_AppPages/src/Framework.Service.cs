using System;
using System.Collections.Generic;
using System.Threading;
using App.Core;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The Android Service. A service is opened by type (Launch, or Context2.v with an intent that
	/// names its type): the first start creates it through its (ConfigSource) constructor and runs
	/// its create hook Initialize; every start then hands the intent to OnStartCommand. There is
	/// at most one running object of each service type. Stopping runs OnDestroy. All of this runs
	/// on the GTK main thread.
	/// </summary>
	public partial class ControlBase : Context2
	{
		/// <summary>The running services by type.</summary>
		private static readonly Dictionary<Type, ControlBase> running = new Dictionary<Type, ControlBase>();

		/// <summary>The foreground notices of the service, by id.</summary>
		private readonly Dictionary<int, BindingInfo> bindings = new Dictionary<int, BindingInfo>();

		/// <summary>
		/// A service made for an intent that names its type; the intent itself reaches the service
		/// through OnStartCommand.
		/// </summary>
		public ControlBase(ConfigSource source)
		{
		}

		/// <summary>
		/// Starts the service that the intent names: creates it and runs Initialize when it is not
		/// running yet, then hands it the intent through OnStartCommand. Returns the running
		/// service. Must run on the GTK main thread.
		/// </summary>
		public static ControlBase Launch(ConfigSource intent)
		{
			Type type = intent != null && intent.Target != null ? intent.Target.TargetType : null;
			if (type == null || !typeof(ControlBase).IsAssignableFrom(type))
			{
				throw new ArgumentException("Not a service type: " + (type == null ? "null" : type.FullName));
			}
			ControlBase service;
			if (!running.TryGetValue(type, out service))
			{
				service = (ControlBase)LayoutTable.Create(type, intent);
				running[type] = service;
				try
				{
					service.Initialize();
				}
				catch (Exception)
				{
					// A service whose create failed is not kept running; the next start tries
					// again.
					running.Remove(type);
					throw;
				}
			}
			service.OnStartCommand(intent);
			return service;
		}

		/// <summary>
		/// Stops every running service (OnDestroy), as when the program ends.
		/// </summary>
		public static void StopAll()
		{
			foreach (ControlBase service in new List<ControlBase>(running.Values))
			{
				try
				{
					service.Stop();
				}
				catch (Exception error)
				{
					// The program ends anyway; a service that fails to stop is reported.
					LogWriterHost.ReportFailure(error, "stopping " + service.GetType().Name);
				}
			}
		}

		/// <summary>
		/// Create (onCreate): subclasses prepare their state here; a plain service has none.
		/// </summary>
		public virtual void Initialize()
		{
		}

		/// <summary>
		/// A start of the service with an intent (onStartCommand). A service without its own
		/// handling keeps running and takes no action on the intent.
		/// </summary>
		public virtual void OnStartCommand(ConfigSource intent)
		{
		}

		/// <summary>
		/// The service is stopped (onDestroy): its foreground notices are withdrawn.
		/// </summary>
		public virtual void OnDestroy()
		{
			IStatusReporter reporter = FindService((Resource)ReporterName) as IStatusReporter;
			foreach (int id in new List<int>(bindings.Keys))
			{
				if (reporter != null)
				{
					reporter.Cancel(id);
				}
			}
			bindings.Clear();
		}

		/// <summary>
		/// Stops this service (stopSelf): runs OnDestroy and forgets it, so that the next start
		/// creates a new one.
		/// </summary>
		public void Stop()
		{
			ControlBase current;
			if (running.TryGetValue(GetType(), out current) && ReferenceEquals(current, this))
			{
				running.Remove(GetType());
			}
			OnDestroy();
		}

		/// <summary>
		/// Makes the notice the foreground notice of the service under the id (startForeground):
		/// it is shown through the notification service.
		/// </summary>
		public void AddBinding(int id, BindingInfo notice)
		{
			bindings[id] = notice;
			IStatusReporter reporter = FindService((Resource)ReporterName) as IStatusReporter;
			if (reporter != null)
			{
				reporter.Notify(id, notice);
			}
		}

		/// <summary>
		/// Ends the foreground state of the service (stopForeground): with true its foreground
		/// notices are withdrawn as well.
		/// </summary>
		public void b(bool removeNotices)
		{
			IStatusReporter reporter = FindService((Resource)ReporterName) as IStatusReporter;
			if (removeNotices && reporter != null)
			{
				foreach (int id in bindings.Keys)
				{
					reporter.Cancel(id);
				}
			}
			bindings.Clear();
		}

		/// <summary>
		/// A window context for the service's work that needs one: the main window of the program
		/// when it is open, otherwise a window context of the program that is never shown.
		/// </summary>
		public Context GetContext()
		{
			return Context.ApplicationWindow;
		}
	}

	/// <summary>
	/// The Android AlarmManager: runs a pending handle at a time and then again at an interval,
	/// until it is cancelled. Times are in the milliseconds of SystemClock.CurrentMillis.
	/// </summary>
	public partial class AlarmScheduler
	{
		private readonly Dictionary<ResultHandle, Timer> alarms = new Dictionary<ResultHandle, Timer>();

		/// <summary>
		/// The alarm type that wakes the device at a wall-clock time (RTC_WAKEUP).
		/// </summary>
		public static object GetWakeupType()
		{
			return 0;
		}

		/// <summary>
		/// Sends the handle first at triggerAtMillis, then every intervalMillis. An alarm set
		/// before for an equal handle is replaced.
		/// </summary>
		public void SetRepeating(object type, long triggerAtMillis, long intervalMillis, ResultHandle handle)
		{
			if (handle == null)
			{
				return;
			}
			long due = Math.Max(0L, triggerAtMillis - SystemClock.CurrentMillis());
			long period = intervalMillis > 0 ? intervalMillis : Timeout.Infinite;
			lock (alarms)
			{
				Cancel(handle);
				alarms[handle] = new Timer(state => ((ResultHandle)state).Send(), handle, due, period);
			}
		}

		/// <summary>
		/// Removes the alarm of an equal handle; nothing happens when there is none.
		/// </summary>
		public void Cancel(ResultHandle handle)
		{
			if (handle == null)
			{
				return;
			}
			lock (alarms)
			{
				Timer timer;
				if (alarms.TryGetValue(handle, out timer))
				{
					timer.Dispose();
					alarms.Remove(handle);
				}
			}
		}
	}

	/// <summary>
	/// The clock that alarm times are given in.
	/// </summary>
	public static partial class SystemClock
	{
		/// <summary>
		/// Milliseconds since 1970-01-01 UTC.
		/// </summary>
		public static long CurrentMillis()
		{
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}
	}

	/// <summary>
	/// Actions of the system settings screens.
	/// </summary>
	public static partial class SystemSettings
	{
		public static class Actions
		{
			public static class Network
			{
				/// <summary>The action of the wireless settings screen.</summary>
				public static readonly Resource Wireless = "android.settings.WIRELESS_SETTINGS";
			}
		}
	}

	/// <summary>
	/// The Android PendingIntent: an intent to send later, from a context. Two handles are equal
	/// when their request codes and intents are equal, so a handle built again later matches the
	/// one given to the alarm service.
	/// </summary>
	public partial class ResultHandle
	{
		/// <summary>Flag: an equal handle that exists is reused with the new extras.</summary>
		public static readonly int UpdateCurrent = 0x08000000;

		/// <summary>Flag: none.</summary>
		public static readonly int Empty = 0;

		public readonly Context2 Context;

		public readonly int RequestCode;

		public readonly ConfigSource Intent;

		public readonly int Flags;

		public ResultHandle(Context2 context, int requestCode, ConfigSource intent, int flags)
		{
			Context = context ?? Context2.Application;
			RequestCode = requestCode;
			Intent = intent ?? new ConfigSource();
			Flags = flags;
		}

		public static ResultHandle Create(Context2 context, int requestCode, ConfigSource intent, int flags)
		{
			return new ResultHandle(context, requestCode, intent, flags);
		}

		/// <summary>
		/// Sends the intent from the handle's context (it opens a window, starts a service or is
		/// broadcast, by what it names). Safe from any thread.
		/// </summary>
		public void Send()
		{
			Context.v(Intent);
		}

		public override bool Equals(object other)
		{
			ResultHandle handle = other as ResultHandle;
			return handle != null && handle.RequestCode == RequestCode && handle.Intent.Equals(Intent);
		}

		public override int GetHashCode()
		{
			return RequestCode * 31 + Intent.GetHashCode();
		}
	}

	/// <summary>
	/// The Android Notification: the ticker text, a count, option flags, and the title, text and
	/// handle that Attach sets (setLatestEventInfo).
	/// </summary>
	public partial class BindingInfo
	{
		/// <summary>Option flag: the notice is ongoing and updated in place (FLAG_ONGOING_EVENT).</summary>
		public static readonly int AutoUpdate = 0x02;

		/// <summary>The ticker text, shown when the notice first appears.</summary>
		public Codec Source;

		/// <summary>The number shown with the notice.</summary>
		public int Count;

		/// <summary>The option flags.</summary>
		public int Options;

		public Codec Title;

		public Codec Text;

		/// <summary>The handle sent when the notice is clicked.</summary>
		public ResultHandle Handle;

		public Context2 Context;

		/// <summary>
		/// Sets the title, the text and the handle of the notice (setLatestEventInfo).
		/// </summary>
		public void Attach(Context2 context, Codec title, Codec text, ResultHandle handle)
		{
			Context = context;
			Title = title;
			Text = text;
			Handle = handle;
		}

		/// <summary>
		/// The text a notice window shows: the title and the text, or the ticker text when there
		/// are neither.
		/// </summary>
		public override string ToString()
		{
			string title = Title == null ? null : (string)(Resource)Title;
			string text = Text == null ? null : (string)(Resource)Text;
			if (title == null && text == null)
			{
				return Source == null ? string.Empty : (string)(Resource)Source;
			}
			if (title == null || text == null)
			{
				return title ?? text;
			}
			return title + "\n" + text;
		}
	}

	/// <summary>
	/// The notification service: a notice is shown as a short-lived pop-up with the program icon.
	/// </summary>
	public partial class IStatusReporter : App.Ui.PageWindow
	{
		/// <summary>The notices shown, by id.</summary>
		private readonly Dictionary<int, BindingInfo> notices = new Dictionary<int, BindingInfo>();

		public IStatusReporter() : base(Context2.Application)
		{
		}

		/// <summary>True when notices can be shown.</summary>
		public static bool j
		{
			get
			{
				return App.Ui.PageWindow.Enabled;
			}
		}

		/// <summary>
		/// Shows the notice under the id (notify), replacing the one shown under it before.
		/// </summary>
		public void Notify(int id, BindingInfo notice)
		{
			lock (notices)
			{
				notices[id] = notice;
			}
			if (j)
			{
				Show(id, new App.Ui.PageInfo { Number = id, Content = notice == null ? null : notice.ToString() });
			}
		}

		/// <summary>
		/// Withdraws the notice of the id (cancel).
		/// </summary>
		public void Cancel(int id)
		{
			lock (notices)
			{
				notices.Remove(id);
			}
		}
	}

	/// <summary>
	/// The Android ProgressDialog: a progress window with a title, a message and a pulsing bar,
	/// closed by Dismiss from any thread.
	/// </summary>
	public partial class IFlushable
	{
		private App.Ui.MainWindow window;

		/// <summary>
		/// Shows a progress window for the context (ProgressDialog.show).
		/// </summary>
		public static IFlushable Show(Context2 context, string title, string message, bool indeterminate)
		{
			IFlushable progress = new IFlushable();
			progress.window = App.Ui.MainWindow.CreateWindow(context ?? Context2.Application, title, message, indeterminate);
			return progress;
		}

		/// <summary>
		/// Closes the progress window (dismiss); a second call does nothing.
		/// </summary>
		public void Dismiss()
		{
			App.Ui.MainWindow shown = window;
			window = null;
			if (shown != null)
			{
				WorkerThread.InvokeOnMainThread(shown.Setup);
			}
		}
	}
}
