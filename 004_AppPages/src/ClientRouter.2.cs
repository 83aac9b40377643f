/*
 * Removes clients from the shared Clients collection and pool, and shows a two-button row for an
 * ArchiveReader fetched by pool index. SendToClient looks up the reader and hands it to Broadcast,
 * which reuses delegates cached in static ActionHandlers fields.
 */
using Contracts;
using Interop;

namespace App.Pages {
	public partial class ClientRouter : BaseRouter {
		
		private static void RegisterHandlers() {
			// The ??= creates the RefreshAll delegate only once and keeps it in DeleteAction for
			// later posts.
			new Interop.Dispatcher(global::App.Pages.Dispatch.CreateDefault('Ȭ',629)).Post(ActionHandlers.DeleteAction??(ActionHandlers.DeleteAction=new System.Action(ActionHandlers.Instance.RefreshAll)));
		}
		
		private static void RemoveClient(PropertyBag client, ArchiveReader reader, Flag notify) {
			// The reader is queued before the client leaves Clients, and pool state is flushed
			// only after removal.
			CodeEmitter.Queue((Context2)ActiveContext,reader,notify);
			Clients.Remove(client);
			NativeBridge2.FlushState<IPresenter>(ClientPool,'ʕ',675);
		}
		
		private static void Notify(ArchiveReader reader) {
			LedgerWriter.Instance.Track(reader);
		}
		
		private static void SendToClient(int index) {
			// The property bag's value for the looked-up key is cast to ArchiveReader, so a
			// non-null value of another type throws here.
			Broadcast((ArchiveReader)((Accessor<Resource,object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool,index,645,725)).Get(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(5,'ò',index,1054164687),598,'ȇ')));
		}

		private static void Broadcast(ArchiveReader reader) {
			System.Action<object> selectHandler=ActionHandlers.SelectHandler;
			SharedBuffers.ScratchChars[46]=(char)((uint)SharedBuffers.ScratchChars[46]&(uint)SharedBuffers.ScratchChars[53]&246u);
			// The OnNotify delegate is built only while the cached field is still null.
			if(selectHandler==null) {
				selectHandler=new System.Action<object>(ActionHandlers.Instance.OnNotify);
				ActionHandlers.SelectHandler=selectHandler;
			}
			EventRouter.Action2 primaryAction=new EventRouter.Action2(selectHandler);
			EventRouter.Action2 secondaryAction=new EventRouter.Action2(ActionHandlers.ItemHandler??(ActionHandlers.ItemHandler=new System.Action<object>(ActionHandlers.Instance.Play)));
			// A null Label2 falls back to a looked-up label. The two resource texts label the
			// primaryAction and secondaryAction buttons, in that order.
			PageBuilder.BuildButtonRow(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(ActiveContext,103,8),StringTable.Keys.DialogTitle,535,533),new EventBinding(StringHelper.ToText<Resource>(InterfaceHolder.CombineOperands<Resource,Resource>((object)reader.Label2==null?EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0,null,1138035179),766,'ʯ'):reader.Label2,StringTable2.ApplyPrefix(ActiveContext,ResourceTable.AlternateLabel),'ɒ',580),155,'Ø')),ActiveContext,((Context2)ActiveContext).GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdXy),primaryAction,((Context2)ActiveContext).GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdE),secondaryAction,true);
		}
	}
}
