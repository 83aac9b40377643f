using System;
using System.Collections.Generic;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The download service (the other half of LedgerWriter.cs): the queue of downloads
	/// (entries), their ledger (arr), and the commands HandleRequest receives. Intents reach it
	/// through ControlBase.OnStartCommand; OnDestroy runs Shutdown. The commands run on the GTK
	/// main loop; the downloads run on their own threads and report back through
	/// ArchiveReader.Advance, whose updates are posted to the handler state.
	/// </summary>
	internal partial class LedgerWriter
	{
		/// <summary>The running service, or null.</summary>
		internal static LedgerWriter Host;

		/// <summary>The lock of the queue and of the service flags.</summary>
		internal static readonly object syncRoot = new object();

		/// <summary>The downloads of the service, in the order they were added.</summary>
		internal static ItemList<ArchiveReader> entries = new ItemList<ArchiveReader>();

		/// <summary>The ledger: the saved downloads and their segments.</summary>
		internal static Ledger arr = new Ledger();

		/// <summary>The intent of the downloads list, which the foreground notice opens.</summary>
		internal static ConfigSource arx;

		/// <summary>The foreground notice of the service.</summary>
		internal static BindingInfo Handler;

		/// <summary>The power lock the service makes at its start (a wake lock); Shutdown gives it back.</summary>
		internal static Factory Store;

		/// <summary>The network lock the service makes at its start (a wifi lock); Shutdown gives it back.</summary>
		internal static Collection Collection;

		/// <summary>The tag of the network locks.</summary>
		internal static Resource DefaultKey = (Resource)typeof(LedgerWriter).FullName;

		/// <summary>True while the service holds its locks for running downloads.</summary>
		internal static Flag IsEnabled;

		/// <summary>True once the locks were taken at least once.</summary>
		internal static Flag IsEnabled2;

		/// <summary>True while a download waits for a free place (see Initialize(Flag)).</summary>
		internal static Flag IsInitialized;

		/// <summary>The handler of the service: posts to the GTK main loop.</summary>
		internal Interop.Dispatcher state;

		/// <summary>The notification service.</summary>
		internal IStatusReporter configuration;

		public LedgerWriter(ConfigSource source) : base(source)
		{
		}

		/// <summary>The running service (the same object as Host).</summary>
		internal static LedgerWriter Instance
		{
			get
			{
				return Host;
			}
		}

		/// <summary>
		/// A start of the service with an intent: the intent's action and extras go to
		/// HandleRequest.
		/// </summary>
		public override void OnStartCommand(ConfigSource intent)
		{
			base.OnStartCommand(intent);
			if (intent == null || (object)intent.Action == null)
			{
				return;
			}
			HandleRequest(intent.Action, intent.Extras);
		}

		/// <summary>
		/// The service stops: every running download is stopped and saved, the locks are released
		/// (Shutdown) and the notices withdrawn.
		/// </summary>
		public override void OnDestroy()
		{
			foreach (ArchiveReader reader in Snapshot())
			{
				if (IsRunning(reader))
				{
					reader.Advance(ErrorCodes.ItemState.Active, (Flag)false);
					arr.hh(reader);
				}
			}
			Shutdown();
			arr.Close();
			base.OnDestroy();
			if (ReferenceEquals(Host, this))
			{
				Host = null;
			}
		}

		/// <summary>
		/// Finishes the start of the service with its window context: the saved downloads are
		/// read back from the ledger into the queue, and those that were running when the program
		/// ended start again.
		/// </summary>
		internal void Initialize(Context context)
		{
			arr.Open(this);
			ItemList<ArchiveReader> saved = arr.LoadAll((Context2)this);
			List<ArchiveReader> restart = new List<ArchiveReader>();
			lock (syncRoot)
			{
				entries.Clear();
				foreach (ArchiveReader reader in saved)
				{
					entries.Add(reader);
					if (IsRunning(reader))
					{
						reader.Advance(ErrorCodes.ItemState.Ready, (Flag)false);
						restart.Add(reader);
					}
				}
			}
			if (restart.Count > 0)
			{
				OnStarted(false);
			}
		}

		/// <summary>
		/// Adds a download from the record that CodeEmitter.EventRegistrar sends (the LabelText
		/// action). A record for a download already in the queue (same address and file) starts
		/// that one again instead.
		/// </summary>
		internal void Load(ActionParams parameters)
		{
			if (parameters == null)
			{
				return;
			}
			ArchiveReader reader = new ArchiveReader((Context2)this, 0);
			reader.Channel = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(7, 450917131, null, null), 42, '{'), 'ʤ', 651);
			reader.Header = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(SessionController), null, 422491015, 4), 329, 'Ę'), 'ή', 897);
			reader.all = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(7, 450917121, null, null), 176, 'á'), 'Ț', 565);
			reader.Cancelling = ContainerHelpers.Lookup<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(7, '_', 4, 1054164118), 655, '˞'), 'Ϥ', 906);
			reader.DefaultMode = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466744, 4, typeof(RawSocketHttpClient)), 859, '̊'), 'ʹ', 859);
			reader.Caption = ContainerHelpers.Lookup<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(1, 'Ö', 6, 1054164709), 330, 'ě'), 'ț', 629);
			reader.IsBusy = ContainerHelpers.Lookup<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(4, 1186527161, 31), 190, 'ï'), 'ȷ', 601);
			reader.Anchor2 = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(8, 1286139406, null), 279, 'ņ'), 'ξ', 913);
			reader.any = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(1, null, 1138035607), 246, '§'), '˱', 734);
			reader.Code = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '&', 649111290, 0), 464, 'Ɓ'), '͠', 847);
			reader.Detail = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(0, '÷', 2, 1054164120), 674, '˳'), '̓', 828);
			reader.IsVisible = ContainerHelpers.Lookup<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466636, 0, typeof(DownloadDialog.ActionState)), 825, 'ͨ'), 'σ', 941);
			reader.Footer = parameters.Get((Resource)StringHelper.DecodeCachedString(null, '«', 649110741, 0)) as Resource;
			reader.Kind = (ArchiveReader.Cursor2)ReadNumber(parameters, (Resource)Dispatcher.StringTable.DecodeLabel(6, '\u0001', 13, 1054164139));
			reader.Request = (AdapterScanner.InterfaceCategory)ReadNumber(parameters, (Resource)Dispatcher.StringTable.DecodeName(8, 450917353, null, null));
			reader.Phase = (ArchiveReader.RetryPolicy)ReadNumber(parameters, (Resource)NativeBridge.DecodeString(8, 1286139451, null));
			reader.IsExpanded = parameters.GetFlag((Resource)NativeBridge.DecodeString(8, 1286139447, null));
			if ((object)reader.Alias == null)
			{
				reader.Alias = reader.Header;
			}
			if ((object)reader.any == null)
			{
				reader.any = reader.Alias;
			}
			if ((object)reader.Channel == null || (object)reader.Header == null)
			{
				return;
			}
			ArchiveReader existing = FindItem(parameters);
			if (existing == null)
			{
				foreach (ArchiveReader other in Snapshot())
				{
					if ((object)other.Channel != null && other.Channel.Matches((object)reader.Channel) && other.FindNode().Matches((object)reader.FindNode()))
					{
						existing = other;
						break;
					}
				}
			}
			if (existing != null)
			{
				existing.Cancelling = reader.Cancelling;
				existing.IsActive = reader.IsActive;
				Enqueue(existing, false);
				return;
			}
			reader.Reset((Flag)false, reader.Kind);
			lock (syncRoot)
			{
				entries.Add(reader);
			}
			Enqueue(reader, true);
		}

		/// <summary>The whole number stored under the key (an IResult, an enum or an int); 0 when none.</summary>
		private static int ReadNumber(ActionParams parameters, Resource key)
		{
			object value = parameters.Get(key);
			if (value == null)
			{
				return 0;
			}
			if (value is Enum || value is int)
			{
				return Convert.ToInt32(value);
			}
			if (value is App.Core.NumericWrapper)
			{
				return (int)(App.Core.NumericWrapper)value;
			}
			int number;
			return int.TryParse(value.ToString(), out number) ? number : 0;
		}

		/// <summary>
		/// Puts a download in the queue: it is saved, becomes Ready and starts as soon as a place
		/// is free (OnStarted).
		/// </summary>
		private void Enqueue(ArchiveReader reader, bool added)
		{
			if (IsRunning(reader))
			{
				return;
			}
			if (!added)
			{
				reader.Label2 = null;
			}
			reader.Advance(ErrorCodes.ItemState.Ready, (Flag)false);
			arr.hh(reader);
			NotifyReset();
			OnStarted(false);
		}

		/// <summary>
		/// Adds a download from an address alone (the PlaceholderText and ErrorText actions):
		/// primary is the address, secondary the file name (taken from the address when absent),
		/// option a single segment. limit is the number of downloads that may run.
		/// </summary>
		internal void Process(int limit, Resource primary, Resource secondary, Flag option)
		{
			Resource name = secondary;
			if ((object)name == null || name.Length() == 0)
			{
				string path;
				try
				{
					path = new Uri((string)primary).AbsolutePath;
				}
				catch (UriFormatException)
				{
					path = (string)primary;
				}
				name = (Resource)System.IO.Path.GetFileName(Uri.UnescapeDataString(path ?? string.Empty));
			}
			if ((object)name == null || name.Length() == 0)
			{
				name = (Resource)ResourceName(primary);
			}
			ArchiveReader reader = new ArchiveReader((Context2)this, 0);
			reader.Channel = primary;
			reader.all = Latches.cx((Context2)this);
			reader.Header = CodeEmitter.ResolveWithLogging(reader.all, name, ActiveNames());
			reader.Alias = name;
			reader.any = name;
			reader.Caption = option;
			reader.Reset((Flag)false, reader.Kind);
			lock (syncRoot)
			{
				entries.Add(reader);
			}
			reader.Advance(ErrorCodes.ItemState.Ready, (Flag)false);
			arr.hh(reader);
			NotifyReset();
			StartQueued(limit);
		}

		/// <summary>A file name from the host of the address, for addresses whose path has none.</summary>
		private static string ResourceName(Resource address)
		{
			try
			{
				return new Uri((string)address).Host;
			}
			catch (UriFormatException)
			{
				return typeof(LedgerWriter).Name;
			}
		}

		/// <summary>The target paths of the downloads in the queue (for CodeEmitter.ResolveWithLogging).</summary>
		internal static ClientTable<Resource, ArchiveReader> ActiveNames()
		{
			ClientTable<Resource, ArchiveReader> names = new ClientTable<Resource, ArchiveReader>();
			foreach (ArchiveReader reader in Snapshot())
			{
				names.Set(reader.FindNode(), reader);
			}
			return names;
		}

		/// <summary>
		/// Starts a download of the queue now (the WarningText action) when fewer than limit
		/// run; otherwise it waits, Ready, for a free place.
		/// </summary>
		internal void VisitNode(ArchiveReader reader, int limit)
		{
			if (IsRunning(reader))
			{
				return;
			}
			reader.Advance(ErrorCodes.ItemState.Ready, (Flag)true);
			if (SelectActive().Count < Math.Max(1, limit))
			{
				StartReader(reader);
			}
		}

		/// <summary>
		/// Resumes a paused or stopped download (the SuccessText action, CodeEmitter.Submit): its
		/// status text is cleared and it goes back to the queue; limit is the number of downloads
		/// that may run.
		/// </summary>
		internal void TraverseNode(ArchiveReader reader, int limit)
		{
			if (IsRunning(reader) || reader.Mode == ErrorCodes.ItemState.Idle)
			{
				return;
			}
			reader.Label2 = null;
			reader.Advance(ErrorCodes.ItemState.Ready, (Flag)true);
			StartQueued(limit);
		}

		/// <summary>
		/// Stops a download (the NoticeText action, a pause, and the removal of one that is not
		/// waiting): its segments stop and it stays Active (paused) with what it has fetched. A
		/// download marked IsLinked (removed together with its file) loses its file once
		/// stopped. Then the next download of the queue may start. The change is announced either
		/// way (notify is the flag of the command: true for a pause, the "with its file" flag for
		/// a removal): the update saves the download, or takes it out of the ledger when the
		/// removal has taken it out of the queue meanwhile. A complete download only gets that
		/// update.
		/// </summary>
		internal void HandleAction(ArchiveReader reader, Flag notify)
		{
			if (reader.Mode == ErrorCodes.ItemState.Idle || reader.Mode == ErrorCodes.ItemState.Empty)
			{
				reader.Advance(reader.Mode, (Flag)true);
				return;
			}
			reader.Advance(ErrorCodes.ItemState.Fading, (Flag)false);
			reader.Advance(ErrorCodes.ItemState.Active, (Flag)true);
			if ((bool)reader.IsLinked)
			{
				CodeEmitter.Finish(reader);
			}
			OnStarted(false);
		}

		/// <summary>
		/// Connects a running download again (the DebugText action): its segments stop and it
		/// starts at once from where they were.
		/// </summary>
		internal void EnsureState(ArchiveReader reader)
		{
			if (!IsRunning(reader))
			{
				return;
			}
			reader.Advance(ErrorCodes.ItemState.Active, (Flag)false);
			WaitForSegments(reader);
			reader.Advance(ErrorCodes.ItemState.Ready, (Flag)true);
			StartReader(reader);
		}

		/// <summary>Stops every download of the queue (the HintText action).</summary>
		internal void ResetAll()
		{
			foreach (ArchiveReader reader in Snapshot())
			{
				if (IsRunning(reader) || reader.Mode == ErrorCodes.ItemState.Ready)
				{
					reader.Advance(ErrorCodes.ItemState.Active, (Flag)true);
				}
			}
			NotifyStop();
		}

		/// <summary>Puts every paused, stopped or failed download back in the queue (the CaptionText action).</summary>
		internal void ProcessAll()
		{
			foreach (ArchiveReader reader in Snapshot())
			{
				if (reader.Mode == ErrorCodes.ItemState.Active || reader.Mode == ErrorCodes.ItemState.Pending || reader.Mode == ErrorCodes.ItemState.Timeout)
				{
					reader.Label2 = null;
					reader.Advance(ErrorCodes.ItemState.Ready, (Flag)true);
				}
			}
			OnStarted(false);
		}

		/// <summary>
		/// Stops every download and ends the service (the TooltipText action): the downloads are
		/// saved and the service stops.
		/// </summary>
		internal void ProcessAndFinish()
		{
			ResetAll();
			Stop();
		}

		/// <summary>
		/// Acts on the downloads the list marked (IsEnabled; the InfoText action): with first
		/// they stop, otherwise they go back to the queue. With second the marks are cleared.
		/// </summary>
		internal void Schedule(Flag first, Flag second)
		{
			foreach (ArchiveReader reader in Snapshot())
			{
				if (!(bool)reader.IsEnabled)
				{
					continue;
				}
				if ((bool)first)
				{
					if (IsRunning(reader) || reader.Mode == ErrorCodes.ItemState.Ready)
					{
						reader.Advance(ErrorCodes.ItemState.Active, (Flag)true);
					}
				}
				else if (reader.Mode == ErrorCodes.ItemState.Active || reader.Mode == ErrorCodes.ItemState.Pending || reader.Mode == ErrorCodes.ItemState.Timeout)
				{
					reader.Label2 = null;
					reader.Advance(ErrorCodes.ItemState.Ready, (Flag)true);
				}
				if ((bool)second)
				{
					reader.IsEnabled = (Flag)false;
				}
			}
			OnStarted(false);
		}

		/// <summary>
		/// Stops a download before the list removes it together with its file (ClientRouter.Notify,
		/// followed by CodeEmitter.Queue with the file): no segment writes into the file any more
		/// when the removal deletes it. The download stays in the queue until that removal finds it.
		/// </summary>
		internal void Track(ArchiveReader reader)
		{
			if (reader == null || !IsRunning(reader))
			{
				return;
			}
			reader.Advance(ErrorCodes.ItemState.Active, (Flag)true);
			OnStarted(false);
		}

		/// <summary>
		/// Starts the queued downloads while fewer than the limit of the settings run (the
		/// instance form; Latches.g calls it when that setting changes). unused only tells it
		/// apart from the static OnStarted.
		/// </summary>
		internal void OnStarted(bool unused = false)
		{
			StartQueued(Latches.gz(this));
		}

		/// <summary>
		/// The service started to work on a command: the queue is run (static form, used by
		/// PrepareState).
		/// </summary>
		internal static void OnStarted()
		{
			LedgerWriter host = Host;
			if (host != null)
			{
				host.OnStarted(false);
			}
		}

		/// <summary>
		/// Notes that a download waits for a free place (the list found the limit reached); the
		/// queue starts it when one frees.
		/// </summary>
		internal static void Initialize(Flag waiting)
		{
			lock (syncRoot)
			{
				IsInitialized = waiting;
			}
			OnStarted();
		}

		/// <summary>
		/// Starts Ready downloads, oldest first, while fewer than limit run. The locks are held
		/// while any runs and released when none does.
		/// </summary>
		private void StartQueued(int limit)
		{
			List<ArchiveReader> start = new List<ArchiveReader>();
			lock (syncRoot)
			{
				int running = 0;
				foreach (ArchiveReader reader in entries)
				{
					if (IsRunning(reader))
					{
						running++;
					}
				}
				foreach (ArchiveReader reader in entries)
				{
					if (running >= Math.Max(1, limit))
					{
						break;
					}
					if (reader.Mode == ErrorCodes.ItemState.Ready)
					{
						start.Add(reader);
						running++;
					}
				}
				IsInitialized = (Flag)(running >= Math.Max(1, limit) && CountEntries() > 0);
			}
			foreach (ArchiveReader reader in start)
			{
				StartReader(reader);
			}
			UpdateLocks();
		}

		/// <summary>Starts the worker of a download (ArchiveReader.Start) and announces it.</summary>
		private void StartReader(ArchiveReader reader)
		{
			reader.Advance(ErrorCodes.ItemState.Queued, (Flag)false);
			reader.Start();
			NotifyStart();
		}

		/// <summary>Waits up to ten seconds for the segments of a stopped download to end.</summary>
		private static void WaitForSegments(ArchiveReader reader)
		{
			for (int i = 0; i < 100 && reader.CountItems() > 0; i++)
			{
				Dispatcher2.Sleep(100L);
			}
		}

		/// <summary>
		/// Takes the power and network locks while downloads run and gives them back when none
		/// does (SetLocked).
		/// </summary>
		private static void UpdateLocks()
		{
			bool running = SelectActive().Count > 0;
			lock (syncRoot)
			{
				if (running == (bool)IsEnabled)
				{
					return;
				}
			}
			SetLocked((Flag)running);
		}

		/// <summary>
		/// Takes (true) or releases (false) the power and network locks of the session
		/// (SessionManager), asked of the window of the list (BaseWindow.ActiveContext).
		/// </summary>
		internal static void SetLocked(Flag locked)
		{
			lock (syncRoot)
			{
				IsEnabled = locked;
				if ((bool)locked)
				{
					IsEnabled2 = (Flag)true;
				}
				try
				{
					if ((bool)locked)
					{
						SessionManager.ConfigureSession(BaseWindow.ActiveContext, DefaultKey);
					}
					else
					{
						SessionManager.EnsureInitialized();
					}
				}
				catch (Exception ex)
				{
					NativeBridge.ReportException<Exception>(ex, 53, 'L');
				}
			}
		}

		/// <summary>True for a download whose worker or segments run.</summary>
		internal static bool IsRunning(ArchiveReader reader)
		{
			ErrorCodes.ItemState mode = reader.Mode;
			return mode == ErrorCodes.ItemState.Queued || mode == ErrorCodes.ItemState.Resolved || mode == ErrorCodes.ItemState.Opened || mode == ErrorCodes.ItemState.Fading || mode == ErrorCodes.ItemState.Full || mode == ErrorCodes.ItemState.Nested;
		}

		/// <summary>A copy of the queue, taken under the lock.</summary>
		private static List<ArchiveReader> Snapshot()
		{
			lock (syncRoot)
			{
				return new List<ArchiveReader>(entries);
			}
		}

		/// <summary>
		/// The downloads of the queue that are complete (true) or not complete (false).
		/// </summary>
		internal static ItemList<ArchiveReader> CollectMatches(Flag complete)
		{
			ItemList<ArchiveReader> matches = new ItemList<ArchiveReader>();
			foreach (ArchiveReader reader in Snapshot())
			{
				if ((reader.Mode == ErrorCodes.ItemState.Idle) == (bool)complete)
				{
					matches.Add(reader);
				}
			}
			return matches;
		}

		/// <summary>The downloads that run now.</summary>
		internal static ItemList<ArchiveReader> SelectActive()
		{
			ItemList<ArchiveReader> active = new ItemList<ArchiveReader>();
			foreach (ArchiveReader reader in Snapshot())
			{
				if (IsRunning(reader))
				{
					active.Add(reader);
				}
			}
			return active;
		}

		/// <summary>The number of downloads that wait in the queue (Ready).</summary>
		internal static int CountEntries()
		{
			int count = 0;
			foreach (ArchiveReader reader in Snapshot())
			{
				if (reader.Mode == ErrorCodes.ItemState.Ready)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Checks the file name that the rename dialog wants to keep for a download: a name that
		/// another download of the queue, or an existing file other than its own, already uses is
		/// replaced by a free numbered one (name001 …).
		/// </summary>
		internal static void Validate(ArchiveReader reader, Context context)
		{
			if (reader == null || (object)reader.Header == null)
			{
				return;
			}
			Resource path = reader.FindNode();
			bool taken = false;
			foreach (ArchiveReader other in Snapshot())
			{
				if (!ReferenceEquals(other, reader) && other.FindNode().Matches((object)path))
				{
					taken = true;
					break;
				}
			}
			if (!taken && reader.Mode != ErrorCodes.ItemState.Idle && reader.Counter == 0L && System.IO.File.Exists((string)path) && new System.IO.FileInfo((string)path).Length > 0L)
			{
				taken = true;
			}
			if (taken)
			{
				ClientTable<Resource, ArchiveReader> names = ActiveNames();
				reader.Header = CodeEmitter.ResolveWithLogging(reader.all, reader.Header, names);
			}
		}

		/// <summary>
		/// The ledger of the downloads: an SQLite file (App.Data.QueryRunner2, "downloads.db" in
		/// the program's files folder) with one row per download and one row per saved segment.
		/// Every value goes in as a parameter. The short names are the calls ArchiveReader and
		/// CodeEmitter use.
		/// </summary>
		internal sealed partial class Ledger
		{
			private App.Data.QueryRunner2 database;

			/// <summary>
			/// Opens the ledger file of the context's files folder, creating it and its tables
			/// when needed.
			/// </summary>
			internal void Open(Context2 context)
			{
				lock (this)
				{
					if (database != null)
					{
						return;
					}
					string folder = null;
					AppOptions files = context != null ? context.l() : null;
					if (files != null && (object)files.g() != null)
					{
						folder = (string)files.g();
					}
					if (string.IsNullOrEmpty(folder))
					{
						folder = App.Data.Driver.d;
					}
					System.IO.Directory.CreateDirectory(folder);
					database = new App.Data.QueryRunner2((Resource)("Data Source=" + System.IO.Path.Combine(folder, "downloads.db")));
					Run("CREATE TABLE IF NOT EXISTS downloads (id INTEGER PRIMARY KEY AUTOINCREMENT, url TEXT, referrer TEXT, folder TEXT, name TEXT, alias TEXT, state INTEGER, kind INTEGER, phase INTEGER, size INTEGER, done INTEGER, depth INTEGER, label TEXT, description TEXT, flags INTEGER)");
					Run("CREATE TABLE IF NOT EXISTS segments (download INTEGER, slot INTEGER, mark INTEGER, last INTEGER, done INTEGER)");
				}
			}

			/// <summary>Closes the ledger file (the service stops).</summary>
			internal void Close()
			{
				lock (this)
				{
					if (database != null)
					{
						database.Disconnect();
						database = null;
					}
				}
			}

			private Mono.Data.Sqlite.SqliteCommand Command(string sql, params object[] values)
			{
				App.Data.QueryCommand command = new App.Data.QueryCommand(database.Connection);
				command.CommandText = (Resource)sql;
				for (int i = 0; i < values.Length; i++)
				{
					object value = values[i];
					if (value is Resource)
					{
						value = (string)(Resource)value;
					}
					command.Command.Parameters.AddWithValue("@p" + i, value ?? DBNull.Value);
				}
				return command.Command;
			}

			private int Run(string sql, params object[] values)
			{
				using (Mono.Data.Sqlite.SqliteCommand command = Command(sql, values))
				{
					return command.ExecuteNonQuery();
				}
			}

			private bool Ready()
			{
				if (database == null)
				{
					try
					{
						Open(Context2.Application);
					}
					catch (Exception ex)
					{
						NativeBridge.ReportException<Exception>(ex, 90, 'L');
					}
				}
				return database != null;
			}

			private static int Flags(ArchiveReader reader)
			{
				int flags = 0;
				if ((bool)reader.Cancelling) flags |= 1;
				if ((bool)reader.Caption) flags |= 2;
				if ((bool)reader.Filter) flags |= 4;
				if ((bool)reader.IsBusy) flags |= 8;
				if ((bool)reader.IsVisible) flags |= 16;
				if ((bool)reader.IsExpanded) flags |= 32;
				if (reader.IsCompact) flags |= 64;
				if (reader.IsDone) flags |= 128;
				return flags;
			}

			/// <summary>
			/// Saves a download (a new row the first time, which gives it its Index) with its
			/// segment table.
			/// </summary>
			internal void hh(ArchiveReader reader)
			{
				lock (this)
				{
					if (!Ready() || reader.Mode == ErrorCodes.ItemState.Empty)
					{
						return;
					}
					object[] values = new object[] { reader.Channel, reader.Footer, reader.all, reader.Header, reader.Alias, (int)reader.Mode, (int)reader.Kind, (int)reader.Phase, reader.Position, reader.Counter, reader.Depth, reader.Label2, reader.Description, Flags(reader) };
					if (reader.Index <= 0)
					{
						Run("INSERT INTO downloads (url, referrer, folder, name, alias, state, kind, phase, size, done, depth, label, description, flags) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)", values);
						reader.Index = (int)database.Connection.ExecuteScalarLong();
					}
					else
					{
						object[] update = new object[values.Length + 1];
						Array.Copy(values, update, values.Length);
						update[values.Length] = reader.Index;
						Run("UPDATE downloads SET url = @p0, referrer = @p1, folder = @p2, name = @p3, alias = @p4, state = @p5, kind = @p6, phase = @p7, size = @p8, done = @p9, depth = @p10, label = @p11, description = @p12, flags = @p13 WHERE id = @p14", update);
					}
					ItemList<Bounds> segments = reader.BuildSnapshot();
					if (segments != null)
					{
						Run("DELETE FROM segments WHERE download = @p0", reader.Index);
						foreach (Bounds bounds in segments)
						{
							Run("INSERT INTO segments (download, slot, mark, last, done) VALUES (@p0, @p1, @p2, @p3, @p4)", reader.Index, bounds.Mode, bounds.Bottom, bounds.Top, bounds.Right);
						}
					}
				}
			}

			/// <summary>Saves a download whose file name changed.</summary>
			internal void hf(ArchiveReader reader)
			{
				hh(reader);
			}

			/// <summary>Saves a download whose address changed.</summary>
			internal void hl(ArchiveReader reader)
			{
				hh(reader);
			}

			/// <summary>Forgets the saved segments of a download (it starts from the beginning).</summary>
			internal void he(int index)
			{
				lock (this)
				{
					if (index > 0 && Ready())
					{
						Run("DELETE FROM segments WHERE download = @p0", index);
					}
				}
			}

			/// <summary>
			/// The saved segments of a download, in slot order, as Bounds (Left = next byte, Top =
			/// last byte, Right = bytes done, Bottom = mark, Mode = slot); null when none.
			/// </summary>
			internal ItemList<Bounds> hs(int index)
			{
				lock (this)
				{
					if (index <= 0 || !Ready())
					{
						return null;
					}
					ItemList<Bounds> segments = new ItemList<Bounds>();
					using (Mono.Data.Sqlite.SqliteCommand command = Command("SELECT slot, mark, last, done FROM segments WHERE download = @p0 ORDER BY slot", index))
					using (Mono.Data.Sqlite.SqliteDataReader rows = command.ExecuteReader())
					{
						while (rows.Read())
						{
							long mark = rows.GetInt64(1);
							long done = rows.GetInt64(3);
							Bounds bounds = new Bounds(mark + done, rows.GetInt64(2), done, mark);
							bounds.Mode = rows.GetInt32(0);
							segments.Add(bounds);
						}
					}
					return segments.Count > 0 ? segments : null;
				}
			}

			/// <summary>The saved number of bytes done of a download.</summary>
			internal long ho(int index)
			{
				lock (this)
				{
					if (index <= 0 || !Ready())
					{
						return 0L;
					}
					using (Mono.Data.Sqlite.SqliteCommand command = Command("SELECT done FROM downloads WHERE id = @p0", index))
					{
						object value = command.ExecuteScalar();
						return value == null || value is DBNull ? 0L : Convert.ToInt64(value);
					}
				}
			}

			/// <summary>Deletes the row and the segments of a removed download.</summary>
			internal void Remove(ArchiveReader reader)
			{
				lock (this)
				{
					if (reader.Index > 0 && Ready())
					{
						Run("DELETE FROM segments WHERE download = @p0", reader.Index);
						Run("DELETE FROM downloads WHERE id = @p0", reader.Index);
					}
				}
			}

			/// <summary>Reads every saved download back, in the order they were added.</summary>
			internal ItemList<ArchiveReader> LoadAll(Context2 context)
			{
				ItemList<ArchiveReader> readers = new ItemList<ArchiveReader>();
				lock (this)
				{
					if (!Ready())
					{
						return readers;
					}
					using (Mono.Data.Sqlite.SqliteCommand command = Command("SELECT id, url, referrer, folder, name, alias, state, kind, phase, size, done, depth, label, description, flags FROM downloads ORDER BY id"))
					using (Mono.Data.Sqlite.SqliteDataReader rows = command.ExecuteReader())
					{
						while (rows.Read())
						{
							ArchiveReader reader = new ArchiveReader(context, rows.GetInt32(0));
							reader.Channel = Text(rows, 1);
							reader.Footer = Text(rows, 2);
							reader.all = Text(rows, 3);
							reader.Header = Text(rows, 4);
							reader.Alias = Text(rows, 5);
							reader.any = reader.Alias;
							reader.Kind = (ArchiveReader.Cursor2)rows.GetInt32(7);
							reader.Phase = (ArchiveReader.RetryPolicy)rows.GetInt32(8);
							reader.Position = rows.GetInt64(9);
							reader.Counter = rows.GetInt64(10);
							reader.Span = reader.Counter;
							reader.Depth = Math.Max(1, rows.GetInt32(11));
							reader.Cursor = reader.Depth;
							reader.Label2 = Text(rows, 12);
							reader.Description = Text(rows, 13);
							int flags = rows.GetInt32(14);
							reader.Cancelling = (Flag)((flags & 1) != 0);
							reader.Caption = (Flag)((flags & 2) != 0);
							reader.Filter = (Flag)((flags & 4) != 0);
							reader.IsBusy = (Flag)((flags & 8) != 0);
							reader.IsVisible = (Flag)((flags & 16) != 0);
							reader.IsExpanded = (Flag)((flags & 32) != 0);
							reader.IsCompact = (flags & 64) != 0;
							reader.IsDone = (flags & 128) != 0;
							reader.Advance((ErrorCodes.ItemState)rows.GetInt32(6), (Flag)false);
							readers.Add(reader);
						}
					}
				}
				return readers;
			}

			private static Resource Text(Mono.Data.Sqlite.SqliteDataReader rows, int column)
			{
				return rows.IsDBNull(column) ? null : (Resource)rows.GetString(column);
			}
		}
	}
}
