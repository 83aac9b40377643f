using System;
using System.Collections.Generic;
using System.IO;
using App.Core;

// The Android framework core that every window and service builds on: contexts, intents, bundles,
// handlers and loopers, resources and broadcast receivers, run on the GTK main loop.
namespace Interop
{
	/// <summary>
	/// A context seen only for its resources and its main looper (the role of an Android Context
	/// where the code asks for nothing else). Every Context2 is one.
	/// </summary>
	public partial class FetchedValue : App.Core.AppContext2
	{
		/// <summary>
		/// The resources of the program. There is one set, shared by every context.
		/// </summary>
		public virtual Binding q()
		{
			return Binding.Shared;
		}

		/// <summary>
		/// The looper of the GTK main loop.
		/// </summary>
		public virtual DefaultValue f()
		{
			return DefaultValue.Main;
		}
	}

	/// <summary>
	/// The Android Context: resources, files folder, system services, starting windows and
	/// services, and broadcasts. Windows (Contracts.Context) and services (App.Pages.ControlBase)
	/// derive from it.
	/// </summary>
	public partial class Context2 : FetchedValue
	{
		/// <summary>Name of the alarm service (an App.Pages.AlarmScheduler).</summary>
		public static string AlarmService = "alarm";

		/// <summary>Name of the wifi service whose locks keep the network awake.</summary>
		public static string CollectionName = "wifi";

		/// <summary>Name of the notification service (an App.Pages.IStatusReporter).</summary>
		public static string ReporterName = "notification";

		/// <summary>Name of the power service whose locks keep the machine awake.</summary>
		public static string StoreName = "power";

		/// <summary>Name of the power service, as SessionManager asks for it.</summary>
		public static string b = "power";

		/// <summary>Name of the wifi service, as SessionManager asks for it.</summary>
		public static string g = "wifi";

		/// <summary>
		/// Name of the layout inflater service. Spelled with a capital letter because the instance
		/// method l() (the files folder) has the same name in lower case.
		/// </summary>
		public static string L = "layout_inflater";

		/// <summary>
		/// The context of the program as a whole (the application context): the one to use where
		/// no window or service is at hand, such as at the start.
		/// </summary>
		public static readonly Context2 Application = new Context2();

		/// <summary>The context of the program as a whole (getApplicationContext).</summary>
		public Context2 GetApplicationContext()
		{
			return Application;
		}

		/// <summary>The package manager (getPackageManager).</summary>
		public Options GetPackageManager()
		{
			return new Options();
		}

		/// <summary>
		/// The broadcast receivers registered through d, with their filters, in registration order.
		/// </summary>
		private static readonly List<KeyValuePair<IChild, IParent>> receivers = new List<KeyValuePair<IChild, IParent>>();

		/// <summary>
		/// The service objects handed out by FindService, one per name for the whole program.
		/// </summary>
		private static readonly Dictionary<string, object> services = new Dictionary<string, object>();

		private static readonly object syncRoot = new object();

		/// <summary>
		/// The saved state that GetState returns and GetHost().Restore replaces.
		/// </summary>
		private ActionParams state = new ActionParams();

		public Context2()
		{
		}

		public Binding GetResources()
		{
			return q();
		}

		public Binding GetStrings()
		{
			return q();
		}

		/// <summary>
		/// The folder for the program's own files (next to the settings file). It is not created
		/// here; callers create it when it does not exist.
		/// </summary>
		public AppOptions l()
		{
			return new AppOptions((Resource)Path.Combine(App.Core.ResourceItem.BasePath, "files"));
		}

		/// <summary>
		/// Sends an intent, whatever it names: an intent whose target is a window type opens that
		/// window, one whose target is a service type starts (or restarts) that service with the
		/// intent, and one with a target of any other type or with an action only is delivered to
		/// every registered receiver whose filter matches. The work runs on the GTK main loop, after
		/// this call returns, as on Android.
		/// </summary>
		public void v(ConfigSource intent)
		{
			if (intent == null)
			{
				return;
			}
			Context2 sender = this;
			WorkerThread.InvokeOnMainThread(() => Deliver(sender, intent, -1));
		}

		/// <summary>
		/// Runs the delivery of v on the calling thread (which must be the GTK main thread). A
		/// request code of 0 or more asks for the result of an opened window.
		/// </summary>
		internal static void Deliver(Context2 sender, ConfigSource intent, int requestCode)
		{
			Type target = intent.Target != null ? intent.Target.TargetType : null;
			try
			{
				if (target != null && typeof(Contracts.Context).IsAssignableFrom(target))
				{
					Contracts.Context.Launch(intent, sender as Contracts.Context, requestCode);
					return;
				}
				if (target != null && typeof(App.Pages.ControlBase).IsAssignableFrom(target))
				{
					App.Pages.ControlBase.Launch(intent);
					return;
				}
			}
			catch (Exception error)
			{
				// A window or service that fails to open is reported; the program goes on.
				LogWriterHost.ReportFailure(error, "opening " + target.FullName);
				return;
			}
			Broadcast(sender, intent);
		}

		/// <summary>
		/// Calls Evaluate on every registered receiver whose filter matches the intent, in the order
		/// of registration. A receiver of the intent's target type that is not registered is created
		/// for this one delivery, as a receiver declared for the program would be.
		/// </summary>
		internal static void Broadcast(Context2 sender, ConfigSource intent)
		{
			List<IChild> matched = new List<IChild>();
			lock (syncRoot)
			{
				foreach (KeyValuePair<IChild, IParent> entry in receivers)
				{
					if (entry.Value == null || entry.Value.Matches(intent))
					{
						matched.Add(entry.Key);
					}
				}
			}
			Type target = intent.Target != null ? intent.Target.TargetType : null;
			if (target != null)
			{
				if (typeof(IChild).IsAssignableFrom(target) && !target.IsAbstract && target.GetConstructor(Type.EmptyTypes) != null)
				{
					matched.Add((IChild)Activator.CreateInstance(target, true));
				}
				else
				{
					// Android has no such component either (ActivityNotFoundException); the intent
					// only reaches the receivers of its action.
					LogWriterHost.ReportFailure(new ArgumentException(target.FullName), "no window, service or receiver of the type the intent names");
				}
			}
			foreach (IChild receiver in matched)
			{
				try
				{
					receiver.Evaluate(sender, intent);
				}
				catch (Exception error)
				{
					LogWriterHost.ReportFailure(error, "broadcast receiver " + receiver.GetType().Name);
				}
			}
		}

		/// <summary>
		/// Registers a broadcast receiver with its filter (registerReceiver). A receiver registered
		/// twice is delivered to once for each registration.
		/// </summary>
		public void d(IChild receiver, IParent filter)
		{
			if (receiver == null)
			{
				return;
			}
			lock (syncRoot)
			{
				receivers.Add(new KeyValuePair<IChild, IParent>(receiver, filter));
			}
		}

		/// <summary>
		/// Removes every registration of the receiver (unregisterReceiver). Like Android, it throws
		/// ArgumentException for a receiver that is not registered.
		/// </summary>
		public void UnregisterReceiver(IChild receiver)
		{
			lock (syncRoot)
			{
				if (receivers.RemoveAll(entry => ReferenceEquals(entry.Key, receiver)) == 0)
				{
					throw new ArgumentException("Receiver not registered: " + (receiver == null ? "null" : receiver.GetType().Name));
				}
			}
		}

		/// <summary>
		/// The system service of that name (getSystemService), created on first use and shared by
		/// the whole program. An unknown name gives null, as on Android.
		/// </summary>
		public object FindService(Resource name)
		{
			if (name == null)
			{
				return null;
			}
			string key = (string)name;
			lock (syncRoot)
			{
				object service;
				if (!services.TryGetValue(key, out service))
				{
					service = CreateService(key);
					if (service != null)
					{
						services[key] = service;
					}
				}
				return service;
			}
		}

		/// <summary>The system service of that name (getSystemService); the same as FindService.</summary>
		public object GetSystemService(Resource name)
		{
			return FindService(name);
		}

		private static object CreateService(string name)
		{
			if (name == AlarmService)
			{
				return new App.Pages.AlarmScheduler();
			}
			if (name == ReporterName)
			{
				return new App.Pages.IStatusReporter();
			}
			return SystemServices.Create(name);
		}

		/// <summary>
		/// The holder of this context's saved state: Restore(state) makes the given bundle the
		/// state that GetState returns.
		/// </summary>
		public StateHost GetHost()
		{
			return new StateHost(this);
		}

		/// <summary>
		/// The saved state of this context.
		/// </summary>
		public ActionParams GetState()
		{
			return state;
		}

		public sealed class StateHost
		{
			private readonly Context2 owner;

			internal StateHost(Context2 owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Makes a copy of the given bundle the saved state of the context; null clears it.
			/// </summary>
			public void Restore(ActionParams saved)
			{
				ActionParams copy = new ActionParams();
				if (saved != null)
				{
					copy.e(saved);
				}
				owner.state = copy;
			}
		}
	}

	/// <summary>
	/// A context that wraps another one under a theme (ContextThemeWrapper). Its resources and
	/// looper are those of the wrapped context; windows (Contracts.Context) are Context3 with no
	/// wrapped context of their own.
	/// </summary>
	public partial class Context3 : Context2
	{
		/// <summary>The wrapped context; null for a window.</summary>
		public readonly Context2 BaseContext;

		/// <summary>The theme (style) id; 0 when none was given.</summary>
		public readonly int Theme;

		protected Context3()
		{
		}

		public Context3(Context2 baseContext, int theme)
		{
			BaseContext = baseContext;
			Theme = theme;
		}

		public override Binding q()
		{
			return BaseContext != null ? BaseContext.q() : base.q();
		}

		public override DefaultValue f()
		{
			return BaseContext != null ? BaseContext.f() : base.f();
		}

		/// <summary>
		/// The window this context stands for: itself when it is a window, otherwise the window of
		/// the wrapped context (null when there is none).
		/// </summary>
		public Contracts.Context GetWindowContext()
		{
			if (this is Contracts.Context)
			{
				return (Contracts.Context)this;
			}
			Context3 wrapped = BaseContext as Context3;
			if (wrapped != null)
			{
				return wrapped.GetWindowContext();
			}
			return BaseContext as Contracts.Context;
		}
	}

	/// <summary>
	/// The Android Intent: what to open (a type) or an action, with extras, data and categories.
	/// Two intents are equal when they have the same action, target type, data and categories
	/// (filterEquals), which is how pending handles are matched.
	/// </summary>
	public partial class ConfigSource
	{
		/// <summary>Action constant (an intent action name).</summary>
		public static string g = "Interop.ConfigSource.g";

		/// <summary>Extra name constant.</summary>
		public static string m = "Interop.ConfigSource.m";

		/// <summary>
		/// Extra name constant. Spelled with a capital letter because the instance method v (put a
		/// flag extra) has the same name in lower case.
		/// </summary>
		public static string V = "Interop.ConfigSource.V";

		/// <summary>The type to open or start; null for an action-only intent.</summary>
		public IValueSource2 Target;

		/// <summary>The action, or null.</summary>
		public Resource Action;

		/// <summary>The context that built the intent, or null.</summary>
		public Context2 Sender;

		/// <summary>The extras (never null).</summary>
		public readonly ActionParams Extras = new ActionParams();

		/// <summary>The data address, or null.</summary>
		public IHandle Data;

		/// <summary>The data type, or null.</summary>
		public ItemKey DataType;

		/// <summary>The categories, in the order added.</summary>
		public readonly List<Resource> Categories = new List<Resource>();

		public ConfigSource()
		{
		}

		public ConfigSource(Context2 sender, IValueSource2 target)
		{
			Sender = sender;
			Target = target;
		}

		public ConfigSource(Resource action)
		{
			Action = action;
		}

		/// <summary>
		/// Copies every extra of the bundle into this intent's extras (putExtras). A null bundle
		/// changes nothing.
		/// </summary>
		public void e(ActionParams extras)
		{
			Extras.e(extras);
		}

		/// <summary>
		/// Sets the data address and its type (setDataAndType).
		/// </summary>
		public void e(IHandle data, ItemKey type)
		{
			Data = data;
			DataType = type;
		}

		/// <summary>
		/// Adds a category (addCategory); a category already present is not added again.
		/// </summary>
		public void Add(Resource category)
		{
			if (category != null && !Categories.Contains(category))
			{
				Categories.Add(category);
			}
		}

		/// <summary>The data address as text (getDataString), or null.</summary>
		public object GetResource()
		{
			return Data == null ? null : (Resource)Data.OriginalString;
		}

		/// <summary>The extras bundle (getExtras).</summary>
		public object t()
		{
			return Extras;
		}

		/// <summary>Stores a flag extra (putExtra(String, boolean)).</summary>
		public void v(string key, bool value)
		{
			Extras.i((Resource)key, (Flag)value);
		}

		/// <summary>Stores an extra of any kind (putExtra).</summary>
		public void PutExtra(Resource key, object value)
		{
			Extras.d(key, value);
		}

		public override bool Equals(object other)
		{
			ConfigSource intent = other as ConfigSource;
			if (intent == null)
			{
				return false;
			}
			if (!object.Equals((string)Action, (string)intent.Action))
			{
				return false;
			}
			Type type = Target != null ? Target.TargetType : null;
			Type otherType = intent.Target != null ? intent.Target.TargetType : null;
			if (type != otherType)
			{
				return false;
			}
			if (!object.Equals(Data == null ? null : Data.ToString(), intent.Data == null ? null : intent.Data.ToString()))
			{
				return false;
			}
			if (Categories.Count != intent.Categories.Count)
			{
				return false;
			}
			for (int index = 0; index < Categories.Count; index++)
			{
				if (!intent.Categories.Contains(Categories[index]))
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = Action == null ? 0 : ((string)Action).GetHashCode();
			if (Target != null && Target.TargetType != null)
			{
				hash = hash * 31 + Target.TargetType.GetHashCode();
			}
			return hash;
		}
	}

	/// <summary>
	/// The Android Bundle: values of any kind under text keys.
	/// </summary>
	public partial class ActionParams : App.Core.KeyedStore<TextValue, object>
	{
		public ActionParams()
		{
		}

		public void Put(Resource key, Resource value)
		{
			Set(key, value);
		}

		public void PutValue(Resource key, object value)
		{
			Set(key, value);
		}

		public void j(Resource key, object value)
		{
			Set(key, value);
		}

		public void i(Resource key, Flag value)
		{
			Set(key, (bool)value);
		}

		public void d(Resource key, object value)
		{
			Set(key, value);
		}

		/// <summary>
		/// The flag stored under the key; false when the key is missing or holds no flag.
		/// </summary>
		public Flag GetFlag(Resource key)
		{
			object value = key == null ? null : Get(key);
			if (value is bool)
			{
				return (bool)value;
			}
			if (value is Flag)
			{
				return (Flag)value;
			}
			return false;
		}

		/// <summary>The value stored under the key, or null.</summary>
		public object p(string key)
		{
			return key == null ? null : Get((Resource)key);
		}

		/// <summary>
		/// Copies every entry of the other bundle into this one, replacing equal keys (putAll).
		/// </summary>
		public void e(ActionParams other)
		{
			if (other == null)
			{
				return;
			}
			foreach (KeyValuePair<TextValue, object> entry in new List<KeyValuePair<TextValue, object>>(other.AsEnumerable()))
			{
				Set(entry.Key, entry.Value);
			}
		}
	}

	/// <summary>
	/// The Android Handler. Work posted to a handler of the main looper (the usual case, and what
	/// the parameterless constructor gives) runs on the GTK main loop; work posted to a handler of
	/// a looper that is not enabled runs on a worker thread. Messages go to the handler field h.
	/// </summary>
	public partial class Dispatcher : App.Core.TaskRunner
	{
		/// <summary>
		/// Handles the messages posted with Post(IProvider); it runs on the looper's thread.
		/// </summary>
		public Action<Dispatcher, IProvider> h;

		public Dispatcher() : this(DefaultValue.Main)
		{
		}

		public Dispatcher(DefaultValue looper) : base(looper ?? DefaultValue.Main)
		{
			ProcessHandler = HandleMessage;
		}

		private void HandleMessage(App.Core.TaskRunner runner, App.Core.ProcessTarget message)
		{
			Action<Dispatcher, IProvider> handler = h;
			if (handler != null)
			{
				handler(this, message as IProvider);
			}
		}

		/// <summary>
		/// A new message of this handler (obtainMessage).
		/// </summary>
		public new IProvider CreateItem()
		{
			return new IProvider(this);
		}

		/// <summary>Sends a message to h (sendMessage).</summary>
		public void Post(IProvider message)
		{
			Enqueue(message);
		}

		/// <summary>Posts work (post(Runnable)).</summary>
		public void Post(Action work)
		{
			ScheduleWork(work);
		}

		public void Start(Action work)
		{
			ScheduleWork(work);
		}

		public void Enqueue(Action work)
		{
			ScheduleWork(work);
		}

		public void r(ActionWrapper work)
		{
			RunScheduled(work);
		}

		/// <summary>Posts work to run after the delay in milliseconds (postDelayed).</summary>
		public void PostDelayed(Action work, long delayMs)
		{
			ScheduleDelayed(work, delayMs);
		}

		public void Schedule(Action work, long delayMs)
		{
			ScheduleDelayed(work, delayMs);
		}

		public void u(Action work, long delayMs)
		{
			ScheduleDelayed(work, delayMs);
		}
	}

	/// <summary>
	/// The Android Looper: enabled means the GTK main loop. There is one main looper.
	/// </summary>
	public partial class DefaultValue : App.Core.Flag2
	{
		internal static readonly DefaultValue Main = new DefaultValue { Enabled = true };

		/// <summary>
		/// The looper of the calling code (myLooper). All looping in this program happens on the
		/// GTK main loop, so this is the main looper.
		/// </summary>
		public static DefaultValue Current()
		{
			return Main;
		}

		/// <summary>The main looper (getMainLooper).</summary>
		public static object s()
		{
			return Main;
		}
	}

	/// <summary>
	/// The Android Message: the handler it goes to and a data bundle.
	/// </summary>
	public partial class IProvider : App.Core.ProcessTarget
	{
		/// <summary>The handler that made the message, or null.</summary>
		public readonly Dispatcher Target;

		/// <summary>The data bundle, or null.</summary>
		public ActionParams Data;

		public IProvider()
		{
		}

		public IProvider(Dispatcher target)
		{
			Target = target;
		}

		/// <summary>Sets the data bundle (setData).</summary>
		public void Add(ActionParams data)
		{
			Data = data;
		}
	}

	/// <summary>
	/// java.lang.Class: the type of a window, service or receiver to open by type.
	/// </summary>
	public partial class IValueSource2 : App.Core.TypeHandle
	{
		public IValueSource2(Type type)
		{
			TargetType = type;
		}

		/// <summary>The name of the type, as a Key (getName).</summary>
		public object l()
		{
			return new Key(TargetType);
		}

		public override bool Equals(object other)
		{
			IValueSource2 source = other as IValueSource2;
			return source != null && source.TargetType == TargetType;
		}

		public override int GetHashCode()
		{
			return TargetType == null ? 0 : TargetType.GetHashCode();
		}
	}

	/// <summary>
	/// The name of a type (a component name).
	/// </summary>
	public partial class Key
	{
		public readonly Type TargetType;

		public Key(Type type)
		{
			TargetType = type;
		}

		/// <summary>The full name of the type; null for no type.</summary>
		public string Name
		{
			get
			{
				return TargetType == null ? null : TargetType.FullName;
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// The Android Resources: texts, files and images by resource id. An id's text is what the
	/// program's resource loader (App.Core.ConfigLoader) finds for it; an id it knows nothing
	/// about gives a stable token of the id (its field name when the loader has one), never an
	/// invented text.
	/// </summary>
	public partial class Binding : App.Core.ResourceItem
	{
		internal static readonly Binding Shared = new Binding();

		/// <summary>The image files of drawable ids.</summary>
		public static readonly DrawableTable Current = new DrawableTable();

		/// <summary>The image files of drawable ids (the same table as Current).</summary>
		public static readonly DrawableTable Default = Current;

		private readonly ConfigLoader loader = new ConfigLoader();

		/// <summary>
		/// The loaded text lists (string arrays) of the program's resource loader. Reading gives a
		/// copy; setting replaces the loader's lists with the given ones (an empty accessor clears
		/// them, so they are read again in the current language).
		/// </summary>
		public static Accessor<string, List<string>> Lists
		{
			get
			{
				Accessor<string, List<string>> lists = new Accessor<string, List<string>>();
				foreach (KeyValuePair<string, List<string>> entry in ConfigLoader.LinesCache.AsEnumerable())
				{
					lists.Add(entry.Key, entry.Value);
				}
				return lists;
			}
			set
			{
				ConfigLoader.LinesCache.Clear();
				if (value == null)
				{
					return;
				}
				foreach (string key in value.GetKeys())
				{
					ConfigLoader.LinesCache.Set(key, value.Get(key));
				}
			}
		}

		/// <summary>The text of a string id (getString).</summary>
		public Resource GetString(int id)
		{
			return x(id);
		}

		/// <summary>The text of a string id (getText).</summary>
		public Resource GetText(int id)
		{
			return x(id);
		}

		public Resource Get(int id)
		{
			return x(id);
		}

		public Resource x(int id)
		{
			Resource text = null;
			if (ConfigLoader.SlotCache.ContainsKey(id))
			{
				text = loader.LoadEntry(id);
			}
			return text ?? Token(id);
		}

		/// <summary>
		/// The stand-in text of an id the loader has no text for: the name the loader knows for the
		/// id, or "Resource_" and the number.
		/// </summary>
		internal static Resource Token(int id)
		{
			if (ConfigLoader.NameCache.ContainsKey(id))
			{
				string name = ConfigLoader.NameCache.Get(id);
				if (name != null)
				{
					return name;
				}
			}
			return string.Join("_", "Resource", id);
		}

		/// <summary>
		/// Opens the file of a raw resource id for reading (openRawResource). It throws
		/// FileNotFoundException for an id with no file.
		/// </summary>
		public Stream OpenStream(int id)
		{
			string path = ConfigLoader.BuildPath(id);
			if (path == null)
			{
				throw new FileNotFoundException(string.Join("_", "Resource", id));
			}
			return new ILengthSource(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read));
		}

		/// <summary>The files shipped with the program (getAssets).</summary>
		public object w()
		{
			return new oh();
		}

		/// <summary>
		/// The image files of drawable ids: the file the resource loader maps the id to, else the
		/// image of the program's own drawable table, else null.
		/// </summary>
		public sealed class DrawableTable
		{
			public string Resolve(int id)
			{
				return GetPath(id);
			}

			public string GetPath(int id)
			{
				string path = ConfigLoader.BuildPath(id);
				if (path != null)
				{
					return path;
				}
				object image = App.Core.ResourceItem.GetString(id);
				return image as string;
			}
		}

		/// <summary>
		/// The theme of a context: resolves a theme attribute to a value (resolveAttribute). There
		/// are no theme tables here, so an attribute resolves to itself.
		/// </summary>
		public sealed class Theme
		{
			public readonly int Id;

			public Theme(int id)
			{
				Id = id;
			}

			public bool Lookup(int attribute, Holder value, bool resolveReferences)
			{
				if (value == null)
				{
					return false;
				}
				value.Value = attribute;
				return true;
			}

			public bool k(int attribute, Holder value, bool resolveReferences)
			{
				return Lookup(attribute, value, resolveReferences);
			}
		}
	}

	/// <summary>
	/// TypedValue: a resolved resource value. i is another name of Value.
	/// </summary>
	public partial class Holder
	{
		public int Value;

		public int i
		{
			get
			{
				return Value;
			}
			set
			{
				Value = value;
			}
		}
	}

	/// <summary>
	/// The Android BroadcastReceiver. Subclasses override Evaluate; a plain receiver runs the
	/// delegate it was made with.
	/// </summary>
	public partial class IChild
	{
		private readonly Action<Context2, ConfigSource> received;

		public IChild()
		{
		}

		public IChild(Action<Context2, ConfigSource> received)
		{
			this.received = received;
		}

		/// <summary>
		/// Receives a broadcast (onReceive), on the GTK main loop.
		/// </summary>
		public virtual void Evaluate(Context2 context, ConfigSource intent)
		{
			if (received != null)
			{
				received(context, intent);
			}
		}
	}

	/// <summary>
	/// The Android IntentFilter: the actions a receiver takes.
	/// </summary>
	public partial class IParent
	{
		private readonly List<Resource> actions = new List<Resource>();

		public IParent()
		{
		}

		public IParent(Resource action)
		{
			AddAction(action);
		}

		public void AddAction(Resource action)
		{
			if (action != null)
			{
				actions.Add(action);
			}
		}

		/// <summary>True when the intent's action is one of the filter's actions.</summary>
		public bool Matches(ConfigSource intent)
		{
			if (intent == null || intent.Action == null)
			{
				return false;
			}
			foreach (Resource action in actions)
			{
				if ((string)action == (string)intent.Action)
				{
					return true;
				}
			}
			return false;
		}
	}
}
