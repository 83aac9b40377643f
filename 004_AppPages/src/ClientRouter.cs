/*
 * Routes menu commands for a list of client entries to per-item actions, and attaches this window
 * as the shared active context. ProcessCommand reads an index from the command and looks up the
 * entry and its ArchiveReader record in the static Clients list. It then switches on a code
 * derived from the command, and each case changes the record, calls an item helper or hands the
 * record to CodeEmitter. Lifecycle overrides set ActiveContext and call Attach, which builds the
 * channel, config, layout and client list in a fixed order. CheckDownloadState compares
 * LedgerWriter counts with limits from Latches before starting a worker.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Interop;

namespace App.Pages {
	public partial class ClientRouter : BaseWindow {
		/// <summary>
		/// Maps one command to an action on the selected client row; every handled code returns a
		/// flag built from true, and unlisted codes return false without touching anything.
		/// </summary>
		internal static Flag ProcessCommand(Argument command) {
			Contracts.kl.Accessor menuInfo = StringDecoder2.ResolveAccessor<Argument>(command, 820, '\u033D');
			// Guard: stop before any lookup when Clients is null, when Clients.q() is true, or
			// when the index is not below Clients.j(), so Clients.v never gets an out-of-range
			// position.
			if ((object)Clients == null || Clients.q() || ((ResponseWriter.ItemEntry)menuInfo).i >= Clients.j()) {
				return ControlHost.ResolveState(true, 271, 288);
			}
			// The same index is reused as the row position for every helper below, so it must stay
			// in step with the order of Clients.
			int position = ((ResponseWriter.ItemEntry)menuInfo).i;
			PropertyBag entry = Clients.v(position);
			ArchiveReader record = (ArchiveReader)((Interop.Accessor<Resource, object>)entry).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, '\'', 11, 1054164681), 108, '='));
			// The ErrorCode is chosen by indexing the array from Converter2.x with a value
			// computed from the command; codes without a case fall to default.
			CodeConstants.ErrorCode code = Converter2.x<CodeConstants.ErrorCode>((Enum)CodeConstants.ErrorCode.Code54)[DataLoadException.ComputeValue<Argument>(command, 93, 25)];
			switch (code) {
				case CodeConstants.ErrorCode.Code3:
					RefreshItem(position);
					return ControlHost.ResolveState(true, 260, 299);
				case CodeConstants.ErrorCode.Code11:
					ProcessItem2(position, ControlHost.ResolveState(false, 456, 487));
					return ControlHost.ResolveState(true, 906, 933);
				case CodeConstants.ErrorCode.Code12:
					SetLabel(position);
					return ControlHost.ResolveState(true, 581, 618);
				case CodeConstants.ErrorCode.Code13:
					ReloadItem(position);
					return ControlHost.ResolveState(true, 994, 973);
				case CodeConstants.ErrorCode.Code14:
					DisplayItem(position);
					return ControlHost.ResolveState(true, 167, 136);
				case CodeConstants.ErrorCode.Code15:
					ClearItems(position);
					return ControlHost.ResolveState(true, 635, 596);
				// Removal changes the list, so ProcessClients runs right after it; Code20 and
				// Code65 follow the same pattern.
				case CodeConstants.ErrorCode.Code18:
					RemoveClient(entry, record, ControlHost.ResolveState(false, 97, 78));
					ProcessClients();
					return ControlHost.ResolveState(true, 396, 419);
				case CodeConstants.ErrorCode.Code20:
					FlushClient(position);
					ProcessClients();
					return ControlHost.ResolveState(true, 590, 609);
				// The license page appears only when showNotice converts to true; this branch
				// never changes the record itself.
				case CodeConstants.ErrorCode.Code21: {
					Flag cancelling = record.Cancelling;
					Flag showNotice = PageWindow.HasFlag(cancelling, '7', 71) ? cancelling : ItemViewer.AndFlags(cancelling, ProtocolHelpers.SelectByFlag(StringTable2.lx, 833, '\u034B'), ',', 96);
					if (MiscUtilities.ConvertToBool(showNotice, '\u01EE', 486)) {
						PageBuilder.ShowLicense((Context2)ActiveContext, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(ActiveContext, 306, 349), StringTable.Keys.qm, 356, 358));
					}
					return (Flag)true;
				}
				// Code25, Code44 and Code119 all reinitialise the report, set Cancelling from a
				// false-based flag and then call ShowItem. Code44 also sets Depth to 1 and
				// Caption, and Code119 additionally switches Kind to Parallel before initialising.
				case CodeConstants.ErrorCode.Code25:
					CodeEmitter.InitializeReport(record, ControlHost.ResolveState(false, 230, 201), ArchiveReader.Cursor2.Sequential);
					record.Cancelling = ControlHost.ResolveState(false, 1005, 962);
					ShowItem(position);
					return ControlHost.ResolveState(true, 114, 93);
				// When IsWritable holds and LedgerWriter finds at least one match, the legal page
				// is shown and the request is skipped; otherwise the request is configured from
				// the record's node and header.
				case CodeConstants.ErrorCode.Code36:
					if (StringTable2.IsWritable && ((List<ArchiveReader>)LedgerWriter.CollectMatches((Flag)false)).Count > 0) {
						PageBuilder.ShowLegal((Context2)ActiveContext, ((Context2)ActiveContext).q().x(StringTable.Keys.mc));
						return (Flag)true;
					}
					WebFetcher2.ConfigureRequest(ActiveContext, record.FindNode(), record.Header, (Resource)StringDecoder.LookupPrimary(3, null, 1138035176));
					return (Flag)true;
				case CodeConstants.ErrorCode.Code44:
					CodeEmitter.InitializeReport(record, ControlHost.ResolveState(true, 599, 632), ArchiveReader.Cursor2.Sequential);
					record.Depth = 1;
					record.Caption = ControlHost.ResolveState(true, 223, 240);
					record.Cancelling = ControlHost.ResolveState(false, 1020, 979);
					ShowItem(position);
					return ControlHost.ResolveState(true, 669, 690);
				case CodeConstants.ErrorCode.Code45:
					// The act field is assigned only in EnsureChannel, which Attach runs, so
					// Code45, Code100 and Code127 depend on Attach having run on the active
					// context.
					CodeEmitter.ConfigureRowHandlers(record, ActiveContext, (IValueSource)ClientPool, ControlHost.ResolveState(false, 396, 419), ControlHost.ResolveState(false, 62, 17), ((ClientRouter)ActiveContext).act, ControlHost.ResolveState(false, 906, 933));
					return ControlHost.ResolveState(true, 623, 576);
				case CodeConstants.ErrorCode.Code46:
					UpdateItem(position, ControlHost.ResolveState(false, 325, 362));
					return ControlHost.ResolveState(true, 723, 764);
				case CodeConstants.ErrorCode.Code47:
					CodeEmitter.WireEvents(record, ActiveContext, ClientPool);
					return ControlHost.ResolveState(true, 1008, 991);
				case CodeConstants.ErrorCode.Code55:
					CodeEmitter.BindGroup(ActiveContext, (IValueSource)ClientPool, position);
					return (Flag)true;
				// Notify is called before RemoveClient, and RemoveClient is passed true here where
				// Code18 passes a false-based flag.
				case CodeConstants.ErrorCode.Code58:
					Notify(record);
					RemoveClient(entry, record, (Flag)true);
					return (Flag)true;
				case CodeConstants.ErrorCode.Code59:
					CodeEmitter.WireHandler(ActiveContext, (IValueSource)ClientPool, position);
					return (Flag)true;
				case CodeConstants.ErrorCode.Code65:
					ProcessItem(position, ControlHost.ResolveState(false, 407, 440));
					ProcessClients();
					return ControlHost.ResolveState(true, 56, 23);
				case CodeConstants.ErrorCode.Code70:
					SendToClient(position);
					return (Flag)true;
				// A record whose Cancelling is set is left alone; only a non-cancelling record
				// starts a job.
				case CodeConstants.ErrorCode.Code100:
					if (!(bool)record.Cancelling) {
						CodeEmitter.RunJob(record, ActiveContext, ((ClientRouter)ActiveContext).act);
					}
					return (Flag)true;
				case CodeConstants.ErrorCode.Code109:
					ResetRecord(record);
					return ControlHost.ResolveState(true, 890, 853);
				case CodeConstants.ErrorCode.Code119:
					record.Kind = ArchiveReader.Cursor2.Parallel;
					CodeEmitter.InitializeReport(record, ControlHost.ResolveState(true, 689, 670), ArchiveReader.Cursor2.Parallel);
					record.Depth = 1;
					record.Caption = ControlHost.ResolveState(true, 523, 548);
					record.Cancelling = ControlHost.ResolveState(false, 159, 176);
					ShowItem(position);
					return ControlHost.ResolveState(true, 820, 795);
				// Description is rebuilt through BuildRequest when it is null or when its q check
				// against the looked-up resource is true; the job then runs either way.
				case CodeConstants.ErrorCode.Code127:
					if ((object)record.Description == null || (bool)record.Description.q((object)StringDecoder.LookupPrimary(7, null, 1138035180))) {
						record.Description = BuildRequest(record);
					}
					CodeEmitter.RunJob(record, ActiveContext, ((ClientRouter)ActiveContext).act);
					return (Flag)true;
				// With IsGlossy the footer goes through NotifyEntry to OnEntryChanged; otherwise
				// WebFetcher2 receives it with a null handler.
				case CodeConstants.ErrorCode.Code138:
					if (StringTable2.IsGlossy) {
						NotifyEntry(ActiveContext, record.Footer, StringTable2.DefaultHandlerType);
					} else {
						WebFetcher2.a(ActiveContext, record.Footer, (IValueSource2)null);
					}
					return (Flag)true;
				default:
					return (Flag)false;
			}
		}
		internal static void ResetRecord(ArchiveReader record) {
			// The service's reset command (StringTable2.DebugText) for the download.
			new CodeEmitter.ChannelFlusher { Context = ActiveContext, Sink = record }.FlushChannel();
		}
		/// <summary>
		/// Forwards to OnEntryChanged on ActiveContext, not on sender, and only when sender is a
		/// ClientRouter; other senders are ignored.
		/// </summary>
		static void NotifyEntry(Context sender, Resource entry, IValueSource2 handler) {
			if (sender is ClientRouter) {
				((ClientRouter)ActiveContext).OnEntryChanged(sender, entry);
			}
		}
		/// <summary>
		/// Empty hook for subclasses that react to entry changes.
		/// </summary>
		public virtual void OnEntryChanged(Context sender, Resource entry) { }
		/// <summary>
		/// Decides whether a record may start. For example, with 3 ledger entries, 2 active records
		/// and a Latches.gs limit of 5, 3 + 2 &gt;= 5, so a record whose Kind is 0 is refused and
		/// the ledger is reinitialised instead.
		/// </summary>
		internal void CheckDownloadState(ArchiveReader record) {
			int activeCount = ((List<ArchiveReader>)LedgerWriter.SelectActive()).Count;
			Latches.gz(ActiveContext);
			if (LedgerWriter.CountEntries() + activeCount >= Latches.gs(ActiveContext) && (int)record.Kind == 0) {
				LedgerWriter.Initialize(ControlHost.ResolveState(true, 572, 531));
				return;
			}
			// Parallel records are limited only by the active count against Latches.gz, not by the
			// ledger total.
			if (((List<ArchiveReader>)LedgerWriter.SelectActive()).Count >= Latches.gz(ActiveContext) && record.Kind == ArchiveReader.Cursor2.Parallel) {
				LedgerWriter.Initialize(ControlHost.ResolveState(true, 572, 531));
				return;
			}
			// Reached only when neither limit applies: the record is marked, Alias is copied into
			// any, the pool state is flushed and the worker starts.
			record.Cancelling = ControlHost.ResolveState(true, 244, 219);
			record.DefaultMode = ErrorCodes.DescriptionText;
			record.any = record.Alias;
			NativeBridge2.FlushState<IPresenter>(ClientPool, '\u01EF', 473);
			CodeEmitter.StartWorker((Context2)ActiveContext, record, (Flag)false);
		}
		internal static Resource BuildRequest(ArchiveReader record) {
			return null;
		}
		/// <summary>
		/// Runs once per isRunning state: it returns early when the flag test succeeds, otherwise
		/// it sets isRunning and builds cachedProvider.
		/// </summary>
		internal static void InitializeWorker() {
			if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(isRunning, 503, '\u01FD'), '\u00EC', 228)) {
				return;
			}
			isRunning = ControlHost.ResolveState(false, 425, 390);
			// PauseAction is created on first use and cached in ActionHandlers, so repeated calls
			// reuse one delegate.
			cachedProvider = new Dispatcher2(new ActionWrapper(ActionHandlers.PauseAction ?? (ActionHandlers.PauseAction = new Action(ActionHandlers.Instance.RunSafe))));
			cachedProvider.f(StringTables.DecodeString(4, 59371241, '\u00AC', 3));
			cachedProvider.o(Dispatcher2.s);
			cachedProvider.x();
		}
		static void StartWorker() {
			DispatchHelpers.v<Action>(ActionHandlers.DownloadAction ?? (ActionHandlers.DownloadAction = new Action(ActionHandlers.Instance.InitDefaults)), 244, '\u00D4');
		}
		/// <summary>
		/// ActiveContext has to be set before RegisterHandlers2, which attaches both connections to
		/// it.
		/// </summary>
		internal override void OnInitialize() {
			base.OnInitialize();
			ActiveContext = RemoteConnection.AsConnection<Context>(this, 316, 376);
			this.RegisterHandlers2();
		}
		/// <summary>
		/// OnMessage attaches when IsFocused is true and OnClose attaches when it is false, so at
		/// most one of the two attaches for a given flag value.
		/// </summary>
		public override void OnMessage(ActionParams message) {
			base.OnMessage(message);
			if (StringTable2.IsFocused) {
				Attach(this);
			}
		}
		public override void OnClose() {
			base.OnClose();
			if (!StringTable2.IsFocused) {
				Attach(this);
			}
		}
		/// <summary>
		/// Order matters: EnsureChannel creates act before anything reads it, and config and layout
		/// are ready before Dispatch fills the client list. Release is handed to a new dispatcher
		/// with the value 8000 at the end.
		/// </summary>
		internal void Attach(Context target) {
			ActiveContext = target;
			this.EnsureChannel();
			ApplyConfig();
			ProcessQueue();
			InitializeSession();
			InitLayout();
			this.InitializeEvents();
			Dispatch(ControlHost.ResolveState(true, 804, 779), (Context2)ActiveContext);
			new Interop.Dispatcher(global::App.Pages.Dispatch.CreateDefault('\u0285', 732)).u(new Action(this.Release), 8000L);
		}
		/// <summary>
		/// Flush runs only when the combined EnableReload flag is true.
		/// </summary>
		internal static void ProcessQueue() {
			Flag reload = StringTable2.EnableReload;
			Flag shouldFlush = PageWindow.HasFlag(reload, '\u02C1', 689) ? reload : ItemViewer.AndFlags(reload, Latches.ox(ActiveContext), '\u02BD', 753);
			if ((bool)shouldFlush) {
				Flush(ActiveContext);
			}
		}
		internal static void Flush(Context target) {
			CodeEmitter.ScheduleRefresh(target);
		}
		static void ApplyConfig() {
			LedgerWriter.arx = CreateConfig();
		}
		internal static ConfigSource CreateConfig() {
			return new ConfigSource((Context2)ActiveContext, StringTable2.HandlerTypeOne);
		}
		void RegisterHandlers2() {
			ContainerHelpers.Attach<IParent, Context2, IChild>(ActiveContext, connectionA, new IParent(StringTable2.SummaryText), 80, 17);
			((Context2)ActiveContext).d(connectionB, new IParent(StringTable2.NoteText));
		}
		/// <summary>
		/// Errors from unbinding connectionA are swallowed, so a missing binding does not stop the
		/// caller.
		/// </summary>
		void TryUnregister() {
			try {
				ContentPage.Bind<IChild, Context2>(ActiveContext, connectionA, 907, '\u0398');
			} catch (Exception) {
			}
		}
		/// <summary>
		/// Creates the channel once; later calls keep the existing act and its BindPage handler.
		/// </summary>
		void EnsureChannel() {
			if ((object)act == null) {
				act = new Interop.Dispatcher() { h = new Action<Interop.Dispatcher, IProvider>(this.BindPage) };
			}
		}
		protected virtual void OnUpdate(IProvider provider) { }
		internal void ResetState() { }
		/// <summary>
		/// Clients is recreated when it is null or when force asks for it. With a shared instance
		/// that passes the query, RefreshItems always runs and context records that instance;
		/// otherwise it runs only after recreation. Initialize2, ProcessClients and SubscribeReset
		/// run in both cases.
		/// </summary>
		internal static void Dispatch(Flag force, Context2 target) {
			SubscribeRefresh();
			Flag hasShared = ControlHost.ResolveState((object)ServiceRegistry.SharedInstance != null, 769, 814);
			Flag contextChanged = PageWindow.HasFlag(hasShared, '\u0103', 371) ? hasShared : ItemViewer.AndFlags(hasShared, ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(ServiceRegistry.SharedInstance, context, 543, 566), 124, 'v'), '\u01BF', 499);
			if (MiscUtilities.ConvertToBool(contextChanged, '\u0356', 862)) {
				Flag missing = ControlHost.ResolveState((object)Clients == null, 993, 974);
				Flag recreate = ViewAdapter.IsTrue(missing, 282, 267) ? missing : TreeNodeOps.MergeFlags(missing, force, 932, 936);
				if (MiscUtilities.ConvertToBool(recreate, '\u016B', 355)) {
					Clients = new ItemList<PropertyBag>();
				}
				RefreshItems(force, target);
				context = ServiceRegistry.SharedInstance;
			} else {
				Flag missing = (Flag)((object)Clients == null);
				Flag recreate = (bool)missing ? missing : missing | force;
				if ((bool)recreate) {
					Clients = new ItemList<PropertyBag>();
					RefreshItems(force, target);
				}
			}
			Initialize2();
			ProcessClients();
			SubscribeReset();
		}
		public override void OnStart() {
			base.OnStart();
			ClearBuffers();
		}
		internal static void ClearBuffers() { }
		internal void PrepareLayout() { }
		void OnConfigChanged(ConfigSource config) { }
		internal static void Reset2() { }
		internal void OnMessageSent(ActionParams message) { }
		internal Flag IsSame(Resource first, Resource second) {
			return ControlHost.ResolveState(true, 780, 803);
		}
		internal void Cleanup() { }
		/// <summary>
		/// Stores the layout and view ids in static fields, then finds Host by the Offset id. It
		/// throws when ActiveContext or the Host lookup is null, and otherwise calls Host.uo with
		/// false.
		/// </summary>
		internal static void InitLayout() {
			catalog = ((ClientRouter)ActiveContext).CreateStyle(ActiveContext);
			FrameCount = GetDownloadListRow();
			PageIndex = StringTable.layout.queue_file_row;
			Offset = StringTable.id.list;
			Depth = StringTable.id.history_list;
			Version = StringTable.id.load_more;
			LineIndex = StringTable.id.FILE_TYPE;
			Capacity = StringTable.id.FILE_NAME;
			Generation = StringTable.id.FILE_TIME;
			Tick = StringTable.id.gap;
			if ((object)ActiveContext == null) {
				throw new Exception(StringTable.DecodeString(typeof(BrowserView.ToggleStateHandler), null, 422491780, 4));
			}
			if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(StringTable2.EnableSpacing, 525, '\u0207'), '\u03E1', 1001)) {
				StringDecoder3.ProcessHandler<Context>(ActiveContext, FrameCount, 766, '\u02C9');
			}
			Host = (Dialog2)(object)MainWindow.FindWidget<Context>(ActiveContext, Offset, '\u021C', 610);
			if ((object)Host == null) {
				throw new Exception(StringDecoder.LookupPrimary(4, null, 1138035923));
			}
			Host.uo(false);
		}
		internal static int GetDownloadListRow() {
			return StringTable.layout.download_list;
		}
	}
}
