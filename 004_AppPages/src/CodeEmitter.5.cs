/*
 * Event callbacks for page widgets, each kept in a small nested class whose public fields hold the
 * state its handler needs. Several handlers pass a stored widget host to
 * MainPage.ProcessItem<DialogWindow>. Notifier compares two resources derived from its Before and
 * Past fields and updates its Sender to match. EventState stamps a channel onto a request before
 * handing it to the ledger writer. ContentLoader builds a two-button row whose buttons call back
 * into its own RunRequest and Reconnect, which run the same latch-and-check sequence on
 * Connection.
 */
using System;
using Contracts;
using Interop;

namespace App.Pages
{
    internal sealed partial class CodeEmitter
    {
        private sealed partial class Notifier
        {
            internal void OnContentChanged(object sender, EventArgs args)
            {
                // before and past are built by the same chain of calls, applied to the Before
                // field and to the Past field.
                Resource before = WidgetInitializer.ResolveTarget<Resource>(SettingHelpers.GetSetting<Resource>(RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(Before, 'ʌ', 'ʖ'), StringDecoder.LookupPrimary(0, null, 1138035179), '\u0091', 128), 348, 'Ć'), 921, 1020);
                Resource past = WidgetInitializer.ResolveTarget<Resource>(SettingHelpers.GetSetting<Resource>(RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(Past, 'ɧ', 'ɽ'), StringDecoder.LookupPrimary(4, null, 1138035183), 'Ɔ', 407), 224, 'º'), 377, 284);
                // When the query between the two resources converts to true, a handler is
                // registered on Sender and the method returns without calling Sender.sr. Otherwise
                // exactly one of the two sr calls below runs.
                if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(before, past, 958, 919), '\u0096', 158))
                {
                    PageHelpers.RegisterHandler<Resource, IRequestSink>(Sender, EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(AppBootstrap), sender, 422491547, 2), 908, 'ϝ'), 'ˁ', 647);
                    return;
                }
                // Which resource goes to Sender.sr depends only on past, not on before.
                if ((bool)past.q((object)StringDecoder.LookupPrimary(2, null, 1138035177)))
                    Sender.sr((Resource)StringTable.DecodeString(typeof(BrowserView.ToggleStateHandler), null, 422491531, 1));
                else
                    Sender.sr((Resource)StringDecoder3.DecodeString(817422385, 0, typeof(WebFetcher2), 6L));
            }

            internal void OnCloseRequested(object sender)
            {
                // Changed may be null, and then a close request does nothing.
                if (Changed != null)
                    MainPage.ProcessItem<DialogWindow>(Changed, 410, 469);
            }

            internal void OnPageHidden(object sender, EventArgs args)
            {
                // Uses the same null guard as OnCloseRequested, so hiding the page with no Changed
                // host does nothing.
                if (Changed != null)
                    MainPage.ProcessItem<DialogWindow>(Changed, 501, 442);
            }
        }

        internal sealed partial class CloseOnClickHandler
        {
            public IWidgetHost Button;

            public CloseOnClickHandler()
            {
            }

            /// <summary>
            /// Passes Button as it stands, with no null check.
            /// </summary>
            internal void OnButtonClicked(object sender)
            {
                MainPage.ProcessItem<DialogWindow>(Button, 589, 514);
            }
        }

        internal sealed partial class RefreshClickHandler
        {
            public IWidgetHost RefreshButton;

            public RefreshClickHandler()
            {
            }

            /// <summary>
            /// Forwards RefreshButton without a null check.
            /// </summary>
            internal void OnRefreshClicked(object sender)
            {
                MainPage.ProcessItem<DialogWindow>(RefreshButton, 308, 379);
            }
        }

        private sealed partial class EventState
        {
            public ChangeNotifiable Record;
            public ArchiveReader Request;
            public IWidgetHost Control;

            public EventState()
            {
            }

            /// <summary>
            /// The channel is assigned to Request before the hand-off to LedgerWriter.arr.hl. This
            /// way the writer receives the request carrying a channel built from the current
            /// Record.
            /// </summary>
            internal void SaveItem(object sender)
            {
                Resource channel = RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(Record, 'Ʉ', 'ɞ'), StringDecoder.LookupPrimary(5, null, 1138035182), 'Ì', 221);
                Request.Channel = channel;
                LedgerWriter.arr.hl(Request);
            }

            /// <summary>
            /// Both of this class's handlers forward Control the same way and skip the call when it
            /// is null.
            /// </summary>
            internal void OnControlDestroyed(object sender)
            {
                if (Control != null)
                    MainPage.ProcessItem<DialogWindow>(Control, 625, 574);
            }

            internal void OnItemChanged(object sender, EventArgs args)
            {
                if (Control != null)
                    MainPage.ProcessItem<DialogWindow>(Control, 409, 470);
            }
        }

        private sealed partial class ConnectHandler
        {
            public Contracts.Context Session;
            public string Url;

            public ConnectHandler()
            {
            }

            /// <summary>
            /// The cast throws InvalidCastException if Session holds a Contracts.Context that is
            /// not a Context2. A null Session passes the cast unchanged.
            /// </summary>
            internal void OnConnect(object sender)
            {
                CodeEmitter.r((Context2)Session, Url);
            }
        }

        internal sealed partial class DismissHandler
        {
            public IWidgetHost Dialog;

            public DismissHandler()
            {
            }

            internal void OnDialogClosed(object sender)
            {
                MainPage.ProcessItem<DialogWindow>(this.Dialog, 905, 966);
            }
        }

        internal sealed partial class ContentLoader
        {
            public Contracts.Context Connection;
            public Resource Payload;

            public ContentLoader()
            {
            }

            /// <summary>
            /// Wraps both callbacks in EventRouter.Action2 before the row is built, binding
            /// RunRequest as the confirm action and Reconnect as the retry action. The row's other
            /// arguments are derived from Connection.
            /// </summary>
            internal void Initialize()
            {
                var confirm = new EventRouter.Action2(new System.Action<object>(RunRequest));
                var retry = new EventRouter.Action2(new System.Action<object>(Reconnect));
                PageBuilder.BuildButtonRow(
                    Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(Connection, 509, 402), StringTable.Keys.kt, 186, 184),
                    new EventBinding(StringHelper.ToText<Resource>(StringTable2.BuildFooter(Connection), 799, '\u035C')),
                    Connection,
                    Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(Connection, 142, 225), ResponseHelpers.ResourceIndex.ResourceIdCc, 49, 51),
                    confirm,
                    ((Context2)Connection).q().x(ResponseHelpers.ResourceIndex.ResourceIdNf),
                    retry,
                    (Flag)true);
            }

            /// <summary>
            /// Sets the latch on Connection to the true state, shows Payload, and then checks
            /// whether the latch now reads 1. If it does not, the state is combined with the result
            /// of ResolveName. The method stops unless the combined state converts to true.
            /// </summary>
            internal void RunRequest(object sender)
            {
                Latches.q(Connection, ControlHost.ResolveState(true, 813, 770));
                PageBuilder.ShowNotice((Context2)Connection, Payload);
                Flag state = ControlHost.ResolveState(Latches.gl(Connection) == 1, 602, 629);
                if (!PageWindow.HasFlag(state, 'Ɣ', 484))
                    state = ItemViewer.AndFlags(state, PageBuilder.ResolveName((Context2)Connection, RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolTwelve, NativeBridge.DecodeString(8, 1286138405, null), 'Ɗ', 411)), '»', 247);
                if (!MiscUtilities.ConvertToBool(state, 'ς', 970))
                    return;
                PageBuilder.ShowNotice((Context2)Connection, ResourceTable.PoolTwelve + NativeBridge.DecodeString(4, 1286138409, null));
                // The Closed delegate is created on first use and stored in Handlers.Closed, so
                // later calls reuse the same instance.
                System.Action<object> handler = Handlers.Closed;
                if (handler == null)
                {
                    handler = new System.Action<object>(Handlers.Default.OnClosed);
                    Handlers.Closed = handler;
                }
                _ = new EventRouter.Action2(handler);
            }

            /// <summary>
            /// Runs the same sequence as RunRequest but sets the latch to the false state. When the
            /// check passes, it builds a simple view with a cancel action instead of creating a
            /// closed handler.
            /// </summary>
            internal void Reconnect(object sender)
            {
                Latches.q(Connection, ControlHost.ResolveState(false, 308, 283));
                PageBuilder.ShowNotice((Context2)Connection, Payload);
                Flag state = ControlHost.ResolveState(Latches.gl(Connection) == 1, 674, 653);
                if (!PageWindow.HasFlag(state, 'ř', 297))
                    state = ItemViewer.AndFlags(state, PageBuilder.ResolveName((Context2)Connection, RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolTwelve, NativeBridge.DecodeString(1, 1286138412, null), '͖', 839)), 'Í', 129);
                if (!MiscUtilities.ConvertToBool(state, 'Ǹ', 496))
                    return;
                PageBuilder.ShowNotice((Context2)Connection, RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolTwelve, NativeBridge.DecodeString(0, 1286138413, null), 'Ƌ', 410));
                // The ?? assignment fills Handlers.Cancelled only once, so every Reconnect call
                // shares one cancel delegate.
                var cancel = new EventRouter.Action2(Handlers.Cancelled ?? (Handlers.Cancelled = new System.Action<object>(Handlers.Default.OnCancelled)));
                PageBuilder.BuildSimpleView(
                    ((Context2)Connection).q().x(StringTable.Keys.uo),
                    ((Context2)Connection).q().x(StringTable.Keys.go),
                    Connection,
                    ((Context2)Connection).q().x(ResponseHelpers.ResourceIndex.ResourceIdXy),
                    cancel,
                    (Flag)false);
            }
        }
    }
}
