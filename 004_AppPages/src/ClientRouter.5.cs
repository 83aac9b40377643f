using System;
using System.Collections.Generic;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The state of the downloads list (the statics the four first-commit files share) and the
	/// parts of its life cycle they leave out: the rows (Clients) built from the service queue
	/// (LedgerWriter.entries), the adapter (ClientPool), the options menu (BuildMenu), the
	/// broadcast receivers and the refresh worker.
	/// </summary>
	public partial class ClientRouter
	{
		/// <summary>The rows of the list: one PropertyBag per download, in queue order.</summary>
		internal static ItemList<PropertyBag> Clients;

		/// <summary>The adapter of the list (the DownloadTableTreeView FileStore).</summary>
		internal static DownloadHandler ClientPool;

		/// <summary>The list widget.</summary>
		internal static Dialog2 Host;

		/// <summary>The style of the list progress bars (CreateStyle); null when none.</summary>
		internal static IStyle catalog;

		/// <summary>The shared instance the rows were last built for.</summary>
		internal static Resource context;

		/// <summary>
		/// True while no refresh worker runs, so InitializeWorker may start one (the worker sets
		/// it back when it ends).
		/// </summary>
		internal static Flag isRunning = (Flag)true;

		/// <summary>The refresh worker.</summary>
		internal static Dispatcher2 cachedProvider;

		/// <summary>Set by the settings page: a sound plays when a download completes.</summary>
		internal static Flag isPlaying;

		/// <summary>Set when the list should close once its dialog is done (rename of a download).</summary>
		internal static Flag shutdownFlag;

		// Layout and widget ids of the list (InitLayout).
		internal static int FrameCount;
		internal static int PageIndex;
		internal static int Offset;
		internal static int Depth;
		internal static int Version;
		internal static int LineIndex;
		internal static int Capacity;
		internal static int Generation;
		internal static int Tick;

		/// <summary>The value of the flag extras of the folder chooser intent (ClearSession).</summary>
		internal static object DefaultKey = true;

		/// <summary>The receiver of the service's reset broadcast (SummaryText): the rows are rebuilt.</summary>
		internal IChild connectionA;

		/// <summary>The receiver of the service's start broadcast (NoteText): the refresh worker starts.</summary>
		internal IChild connectionB;

		/// <summary>The handler of the window's dialogs and jobs; its messages go to BindPage.</summary>
		internal Interop.Dispatcher act;

		public ClientRouter()
		{
			connectionA = new ListReceiver(this, false);
			connectionB = new ListReceiver(this, true);
		}

		public ClientRouter(ConfigSource source) : base(source)
		{
			connectionA = new ListReceiver(this, false);
			connectionB = new ListReceiver(this, true);
		}

		/// <summary>
		/// A broadcast receiver of the list: the reset broadcast rebuilds the rows, the start
		/// broadcast also starts the refresh worker.
		/// </summary>
		private sealed class ListReceiver : IChild
		{
			private readonly ClientRouter owner;

			private readonly bool started;

			internal ListReceiver(ClientRouter owner, bool started)
			{
				this.owner = owner;
				this.started = started;
			}

			public override void Evaluate(Context2 receiverContext, ConfigSource intent)
			{
				if (started)
				{
					InitializeWorker();
				}
				ProcessClients();
			}
		}

		/// <summary>
		/// The options menu of the downloads page (static form: the tabbed window calls it for
		/// its downloads tab): new download, the bulk actions (on the selected rows in selection
		/// mode), selection mode, select all or none, the folder chooser and the footer panels.
		/// </summary>
		internal static void BuildMenu(IRefreshable menu)
		{
			if (menu == null || ActiveContext == null)
			{
				return;
			}
			Context2 owner = (Context2)ActiveContext;
			bool selecting = ClientPool != null && (bool)ClientPool.IsCanceled;
			AddMenuItem(menu, CodeConstants.ErrorCode.Code9, 0, owner.GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdNh));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code5, 1, owner.q().x(selecting ? StringTable.Keys.lr : StringTable.Keys.lo));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code8, 2, owner.q().x(selecting ? StringTable.Keys.qh : StringTable.Keys.qb));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code15, 3, owner.q().x(selecting ? StringTable.Keys.bs : StringTable.Keys.bc));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code20, 4, owner.q().x(selecting ? StringTable.Keys.cl : StringTable.Keys.cr));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code26, 5, owner.q().x(StringTable.Keys.pz));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code105, 6, owner.q().x(StringTable.Keys.aj));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code71, 7, owner.q().x(StringTable.Keys.co));
			AddMenuItem(menu, CodeConstants.ErrorCode.Code64, 8, (Resource)CodeConstants.ErrorCode.Code64.ToString());
			if (selecting)
			{
				AddMenuItem(menu, CodeConstants.ErrorCode.Code66, 9, (Resource)CodeConstants.ErrorCode.Code66.ToString());
				AddMenuItem(menu, CodeConstants.ErrorCode.Code67, 10, (Resource)CodeConstants.ErrorCode.Code67.ToString());
			}
			AddMenuItem(menu, CodeConstants.ErrorCode.Code117, 11, (Resource)CodeConstants.ErrorCode.Code117.ToString());
			AddMenuItem(menu, CodeConstants.ErrorCode.Code4, 12, (Resource)CodeConstants.ErrorCode.Code4.ToString());
			AddMenuItem(menu, CodeConstants.ErrorCode.Code22, 13, (Resource)CodeConstants.ErrorCode.Code22.ToString());
		}

		/// <summary>
		/// The options menu of the downloads window itself (instance form, from HandleRequest);
		/// unused only tells it apart from the static form.
		/// </summary>
		internal void BuildMenu(IRefreshable menu, bool unused = false)
		{
			ClientRouter.BuildMenu(menu);
		}

		private static void AddMenuItem(IRefreshable menu, CodeConstants.ErrorCode code, int order, Resource title)
		{
			menu.AddItem(0, Converter2.FromEnum((Enum)code), order, (Codec)title);
		}

		/// <summary>
		/// The messages of the window's handler (act): the status codes the dialogs of the list
		/// send once they changed a download. The rows are rebuilt from the queue (posted to the
		/// main loop); after a rename that asked for it (shutdownFlag) the window closes.
		/// </summary>
		internal void BindPage(Interop.Dispatcher handler, IProvider message)
		{
			int code = MessageCode(message);
			if (code == ErrorCodes.ArchivedCode && (bool)shutdownFlag)
			{
				// A rename asked the list to close once the download started again.
				shutdownFlag = (Flag)false;
				Reset();
				return;
			}
			RegisterHandlers();
		}

		/// <summary>The window closes: its receivers are unregistered first.</summary>
		public override void Reset()
		{
			TryUnregister();
			try
			{
				((Context2)this).UnregisterReceiver(connectionB);
			}
			catch (Exception)
			{
			}
			base.Reset();
		}

		/// <summary>The status code a message carries (the one number in its data); -1 when none.</summary>
		private static int MessageCode(IProvider message)
		{
			if (message == null || message.Data == null)
			{
				return -1;
			}
			foreach (KeyValuePair<Resource, object> entry in message.Data.AsEnumerable())
			{
				if (entry.Value is App.Core.NumericWrapper)
				{
					return (int)(App.Core.NumericWrapper)entry.Value;
				}
				if (entry.Value is int)
				{
					return (int)entry.Value;
				}
			}
			return -1;
		}

		/// <summary>
		/// Wires the list: a row activated opens its context menu of commands, whose choice goes
		/// to ProcessCommand.
		/// </summary>
		internal void InitializeEvents()
		{
			if (Host == null)
			{
				return;
			}
			Host.RowActivated -= OnRowActivated;
			Host.RowActivated += OnRowActivated;
		}

		private void OnRowActivated(object sender, Gtk.RowActivatedArgs args)
		{
			int position = args.Path != null && args.Path.Indices.Length > 0 ? args.Path.Indices[0] : -1;
			if (Clients == null || position < 0 || position >= Clients.Count)
			{
				return;
			}
			ShowRowMenu(position);
		}

		/// <summary>
		/// The commands of ProcessCommand, in its order. Every row offers each of them; the
		/// handlers' own checks decide what a command does in the state of the download.
		/// </summary>
		private static readonly CodeConstants.ErrorCode[] RowCommands =
		{
			CodeConstants.ErrorCode.Code3, CodeConstants.ErrorCode.Code11, CodeConstants.ErrorCode.Code12,
			CodeConstants.ErrorCode.Code13, CodeConstants.ErrorCode.Code14, CodeConstants.ErrorCode.Code15,
			CodeConstants.ErrorCode.Code18, CodeConstants.ErrorCode.Code20, CodeConstants.ErrorCode.Code21,
			CodeConstants.ErrorCode.Code25, CodeConstants.ErrorCode.Code36, CodeConstants.ErrorCode.Code44,
			CodeConstants.ErrorCode.Code45, CodeConstants.ErrorCode.Code46, CodeConstants.ErrorCode.Code47,
			CodeConstants.ErrorCode.Code55, CodeConstants.ErrorCode.Code58, CodeConstants.ErrorCode.Code59,
			CodeConstants.ErrorCode.Code65, CodeConstants.ErrorCode.Code70, CodeConstants.ErrorCode.Code100,
			CodeConstants.ErrorCode.Code109, CodeConstants.ErrorCode.Code119, CodeConstants.ErrorCode.Code127,
			CodeConstants.ErrorCode.Code138
		};

		/// <summary>
		/// The context menu of a row: every command of RowCommands. The chosen item goes to
		/// ProcessCommand with the row position.
		/// </summary>
		private static void ShowRowMenu(int position)
		{
			if (ReaderAt(position) == null)
			{
				return;
			}
			IRefreshable menu = new IRefreshable();
			ResponseWriter.ItemEntry info = new ResponseWriter.ItemEntry();
			info.i = position;
			int order = 0;
			foreach (CodeConstants.ErrorCode code in RowCommands)
			{
				Argument item = menu.AddItem(0, Converter2.FromEnum((Enum)code), order++, (Codec)(Resource)code.ToString());
				item.MenuInfo = info;
				item.Activated += delegate
				{
					ProcessCommand(item);
				};
			}
			menu.ShowAll();
			menu.Popup();
		}

		/// <summary>
		/// Runs eight seconds after the window attached: the refresh worker is started again
		/// when downloads run, and the rows are brought up to date.
		/// </summary>
		internal void Release()
		{
			if (LedgerWriter.SelectActive().Count > 0)
			{
				InitializeWorker();
			}
			ProcessClients();
		}

		/// <summary>Opens the window of the intent for a result (request code ErrorCodes.AlphaCode).</summary>
		internal void SaveState(Context target, ConfigSource intent)
		{
			Scheduler.Register<ConfigSource, Context>(target, intent, ErrorCodes.AlphaCode, 511, 'ǿ');
		}

		/// <summary>
		/// A completed file that the program shows itself (ForwardToView): the downloads window
		/// opens it with the program the system has for it.
		/// </summary>
		public virtual void OnTitleChanged(Resource node)
		{
			WebFetcher2.r(this, node);
		}

		/// <summary>
		/// Connects the list to the download service: the service starts when it does not run
		/// yet (its queue is read from the ledger), and the refresh worker starts.
		/// </summary>
		internal static void InitializeSession()
		{
			if (LedgerWriter.Host == null && ActiveContext != null && StringTable2.HandlerTypeThree != null)
			{
				ControlBase.Launch(new ConfigSource((Context2)ActiveContext, StringTable2.HandlerTypeThree));
			}
			InitializeWorker();
			StartWorker();
		}

		/// <summary>The download of a row, or null.</summary>
		private static ArchiveReader ReaderAt(int position)
		{
			if (Clients == null || position < 0 || position >= Clients.Count)
			{
				return null;
			}
			return RowReader(Clients[position]);
		}

		private static ArchiveReader RowReader(PropertyBag row)
		{
			return ((Accessor<Resource, object>)row).c(ReaderKey) as ArchiveReader;
		}

		/// <summary>The key of the download in a row (the same row key ProcessCommand reads).</summary>
		private static Resource ReaderKey
		{
			get
			{
				return EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, '\'', 11, 1054164681), 108, '=');
			}
		}

		/// <summary>
		/// A row of the list for a download: the download under the row key that the list code
		/// reads it back with, and the file name under the column key of the adapter.
		/// </summary>
		private static PropertyBag BuildRow(ArchiveReader reader)
		{
			PropertyBag row = new PropertyBag();
			Accessor<Resource, object> values = (Accessor<Resource, object>)row;
			values.b(ReaderKey, reader);
			values.b(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(PageBuilder), null, 422490612, 6), 987, 'Ί'), reader.Header);
			return row;
		}

		/// <summary>
		/// Builds the rows again from the service queue (force, or a new shared instance).
		/// </summary>
		internal static void RefreshItems(Flag force, Context2 target)
		{
			if (Clients == null)
			{
				Clients = new ItemList<PropertyBag>();
			}
			List<ArchiveReader> readers;
			lock (LedgerWriter.syncRoot)
			{
				readers = new List<ArchiveReader>(LedgerWriter.entries);
			}
			Clients.Clear();
			for (int position = 0; position < readers.Count; position++)
			{
				Clients.Add(BuildRow(readers[position]));
			}
		}

		/// <summary>
		/// Brings the rows in line with the service queue (downloads added or removed, in queue
		/// order) and redraws the list. Runs on the main loop.
		/// </summary>
		internal static void ProcessClients()
		{
			if (Clients == null)
			{
				return;
			}
			List<ArchiveReader> readers;
			lock (LedgerWriter.syncRoot)
			{
				readers = new List<ArchiveReader>(LedgerWriter.entries);
			}
			bool same = readers.Count == Clients.Count;
			for (int position = 0; same && position < readers.Count; position++)
			{
				same = ReferenceEquals(RowReader(Clients[position]), readers[position]);
			}
			if (!same)
			{
				RefreshItems((Flag)true, ActiveContext as Context2);
			}
			if (ClientPool != null)
			{
				((IPresenter)ClientPool).q();
			}
		}

		/// <summary>Redraws the list after the row at the position changed.</summary>
		internal static void ShowItem(int position)
		{
			if (ClientPool != null && Clients != null && position >= 0 && position < Clients.Count)
			{
				((IPresenter)ClientPool).q();
			}
		}

		/// <summary>
		/// Clears a row from the list: its download leaves the queue and the ledger, the file
		/// stays.
		/// </summary>
		internal static void FlushClient(int position)
		{
			ArchiveReader reader = ReaderAt(position);
			if (reader == null)
			{
				return;
			}
			CodeEmitter.Queue((Context2)ActiveContext, reader, (Flag)false);
			Clients.RemoveAt(position);
		}

		/// <summary>
		/// Starts the download of a row now, ahead of the queue (a waiting or failed one);
		/// with force even when the limit of running downloads is reached.
		/// </summary>
		internal static void ProcessItem(int position, Flag force)
		{
			ArchiveReader reader = ReaderAt(position);
			if (reader == null || LedgerWriter.IsRunning(reader) || reader.Mode == ErrorCodes.ItemState.Idle)
			{
				return;
			}
			ActionParams parameters = new ActionParams();
			DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(0, 450917132, null, null), 380, 'ĭ'), reader.Channel, 'Ŧ', 329);
			parameters.d(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035610), 576, 'ȑ'), reader.FindNode());
			ConfigSource intent = CodeEmitter.CreateDefaultResult((Context2)ActiveContext, StringTable2.WarningText);
			intent.e(parameters);
			if ((bool)force)
			{
				reader.Label2 = null;
			}
			((Context2)ActiveContext).v(intent);
		}

		/// <summary>
		/// The cached delegates of the list (the lambdas of the original) and their bodies.
		/// </summary>
		internal sealed partial class ActionHandlers
		{
			internal static readonly ActionHandlers Instance = new ActionHandlers();

			internal static Action DeleteAction;
			internal static Action PauseAction;
			internal static Action DownloadAction;
			internal static Action<object> SelectHandler;
			internal static Action<object> ItemHandler;

			/// <summary>Rebuilds and redraws the rows (posted to the main loop).</summary>
			internal void RefreshAll()
			{
				ProcessClients();
			}

			/// <summary>The confirm button of a row notice: the notice closes.</summary>
			internal void OnNotify(object sender)
			{
				CloseDialog(sender);
			}

			/// <summary>The second button of a row notice: the notice closes and the rows are redrawn.</summary>
			internal void Play(object sender)
			{
				CloseDialog(sender);
				ProcessClients();
			}

			/// <summary>Before the rows are built: the progress bars of the rows are redrawn.</summary>
			internal void ShowItems()
			{
				if (ClientPool != null)
				{
					((IPresenter)ClientPool).q();
				}
			}

			/// <summary>
			/// After the rows are built: selection marks of downloads that left the list are
			/// dropped.
			/// </summary>
			internal void HideItems()
			{
				if (ClientPool == null || Clients == null)
				{
					return;
				}
				ClientTable<int, int> kept = new ClientTable<int, int>();
				foreach (PropertyBag row in Clients)
				{
					ArchiveReader reader = RowReader(row);
					if (reader != null && ClientPool.Pending.d(reader.Index))
					{
						kept.u(reader.Index, reader.Index);
					}
				}
				ClientPool.Pending = kept;
			}

			/// <summary>
			/// The refresh worker: every second while downloads run it posts a redraw of the list
			/// to the main loop; it ends three seconds after the last download stopped.
			/// </summary>
			internal void RunSafe()
			{
				int idle = 0;
				try
				{
					while (idle < 3)
					{
						Dispatcher2.Sleep(1000L);
						if (LedgerWriter.SelectActive().Count > 0)
						{
							idle = 0;
						}
						else
						{
							idle++;
						}
						App.Core.WorkerThread.InvokeOnMainThread(DeleteAction ?? (DeleteAction = new Action(Instance.RefreshAll)));
					}
				}
				catch (Exception ex)
				{
					NativeBridge.ReportException<Exception>(ex, 41, 'R');
				}
				finally
				{
					isRunning = (Flag)true;
				}
			}

			/// <summary>The defaults of the rows: the row icons follow the orientation and size settings.</summary>
			internal void InitDefaults()
			{
				if (ActiveContext != null)
				{
					CodeEmitter.SyncRowState(ActiveContext);
				}
			}

			private static void CloseDialog(object sender)
			{
				IWidgetHost dialog = sender as IWidgetHost;
				if (dialog != null)
				{
					MainPage.ProcessItem<DialogWindow>(dialog, 412, 471);
				}
			}
		}
	}
}
