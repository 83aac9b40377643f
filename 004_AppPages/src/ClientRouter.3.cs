using System;
using Contracts;
using Interop;

namespace App.Pages
{
    public partial class ClientRouter
    {
        private static void DisplayItem(int index)
        {
            ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool, index, 287, 335)).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(0, 'Ê', 7, 1054164682), 875, '̺'));
            // Only an Opened item is committed. Other modes are ignored silently.
            if (reader.Mode == ErrorCodes.ItemState.Opened)
                CodeEmitter.Commit(ActiveContext, reader);
        }

        private static void RefreshItem(int index)
        {
            ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool, index, 925, 973)).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(4, '¹', index, 1054164686), 944, 'ϡ'));
            // Both Active and Pending transfers can be paused. After the submit, the presenter is
            // told to refresh so the row reflects the new state.
            if (reader.Mode == ErrorCodes.ItemState.Active || reader.Mode == ErrorCodes.ItemState.Pending)
            {
                CodeEmitter.Submit((Context2)ActiveContext, reader, (Flag)false);
                ((IPresenter)ClientPool).q();
            }
        }

        private static void ProcessItem2(int index, Flag force)
        {
            ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool, index, 14, 94)).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(2, 'a', index, 1054164680), 612, 'ȵ'));
            // Only an item whose mode is Idle is acted on. Any other state leaves the entry
            // untouched.
            if (reader.Mode != ErrorCodes.ItemState.Idle)
                return;

            Resource node = reader.FindNode();
            Resource fullPath = WebFetcher2.ResolveFullPath(node);
            // Opening the file directly is skipped only when StringTable2.IsRaised is set, force
            // is false, the resolved full path is empty, and CheckCondition or HasAccess holds for
            // the node; the item is then handed to the view instead.
            if ((bool)((Flag)StringTable2.IsRaised && !force && (Flag)ImageHelpers.IsEmpty(fullPath) && (WebFetcher2.CheckCondition((Context2)ActiveContext, node) || WebFetcher2.HasAccess((Context2)ActiveContext, node))))
            {
                ForwardToView(node);
                return;
            }
            // This is the same gate, but it tests IsAvailable. Either branch returning early means
            // WebFetcher2.r is never reached for that item.
            if ((bool)((Flag)StringTable2.IsRaised && !force && (Flag)ImageHelpers.IsEmpty(fullPath) && WebFetcher2.IsAvailable(ActiveContext, node)))
            {
                ForwardToView(node);
                return;
            }
            // FindNode is called again here rather than reusing node, so the node passed to r is
            // whatever the reader yields at this point.
            WebFetcher2.r(ActiveContext, reader.FindNode());
        }

        private static void ClearItems(int index)
        {
            ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool, index, 61, 109)).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(8, 'Ù', index, 1054164674), 222, '\u008F'));
            WebFetcher2.Ignore(ActiveContext, reader.all);
        }

        private static void UpdateItem(int index, Flag force)
        {
            ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool, index, 86, 6)).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(8, 'Ð', 14, 1054164674), 848, '́'));
            // Unlike ProcessItem2, this path accepts items that are Opened or Active and returns
            // for every other mode.
            if (reader.Mode != ErrorCodes.ItemState.Opened && reader.Mode != ErrorCodes.ItemState.Active)
                return;

            Resource node = reader.FindNode();
            Resource fullPath = WebFetcher2.ResolveFullPath(node);
            // These gates mirror ProcessItem2. With force false, an empty full path plus a raised
            // flag routes the node to the view instead of opening it.
            if ((bool)((Flag)StringTable2.IsRaised && !force && (Flag)ImageHelpers.IsEmpty(fullPath) && (WebFetcher2.CheckCondition((Context2)ActiveContext, node) || WebFetcher2.HasAccess((Context2)ActiveContext, node))))
            {
                ForwardToView(node);
                return;
            }
            if ((bool)((Flag)StringTable2.IsRaised && !force && (Flag)ImageHelpers.IsEmpty(fullPath) && WebFetcher2.IsAvailable(ActiveContext, node)))
            {
                ForwardToView(node);
                return;
            }
            WebFetcher2.r(ActiveContext, reader.FindNode());
        }

        private static void ForwardToView(Resource key)
        {
            // The item is forwarded only when ActiveContext is itself a ClientRouter. Otherwise
            // nothing happens and the caller still returns early.
            if ((object)ActiveContext is ClientRouter)
                ((ClientRouter)(object)ActiveContext).OnTitleChanged(key);
        }

        private static void SetLabel(int index)
        {
            ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(ClientPool, index, 558, 638)).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(2, 'Ë', index, 1054164680), 591, 'Ȟ'));
            // The new label joins reader.all, a looked-up separator and reader.Header. It is
            // applied only to Opened or Active items.
            if (reader.Mode == ErrorCodes.ItemState.Opened || reader.Mode == ErrorCodes.ItemState.Active)
                WebFetcher2.t(ActiveContext, reader.all + StringDecoder.LookupPrimary(7, null, 1138035158) + reader.Header);
        }

        internal static void ReloadItem(int index)
        {
            // Passing true for force bypasses both view-forwarding gates in ProcessItem2, so an
            // Idle item always reaches WebFetcher2.r.
            ProcessItem2(index, (Flag)true);
        }

        internal static void Initialize2()
        {
            // The shared row resource is created once and reused by every later DownloadHandler
            // construction.
            if (CodeEmitter.ActiveRow == null)
                CodeEmitter.ActiveRow = new ResourceLoader(ItemViewer.ItemComparer.ResolveOwner<Context2>(ActiveContext, 'Ʊ', 'Ǉ'), StringTable.drawable.download_small);

            // When the list already exists, it is rebound to the current Clients and refreshed,
            // and construction is skipped. Because of the early return, Reset2 does not run on
            // this path.
            if (ClientPool != null)
            {
                BindAdapter();
                ((IPresenter)ClientPool).q();
                return;
            }

            // PageIndex must be read before the handler is built, because it is passed to the
            // constructor.
            PageIndex = CodeEmitter.GetQueueFileRow(ActiveContext);
            ClientPool = new DownloadHandler(ActiveContext, Clients, PageIndex, new Resource[] { EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(PageBuilder), null, 422490612, 6), 987, 'Ί') }, new int[] { Capacity }, StringTable.drawable.download_small, CodeEmitter.ActiveRow);
            // The handler is seeded with the current download state before any dialog subscribes
            // to it.
            ClientPool.Reset(CodeEmitter.ResolveDownloadState(ActiveContext));

            // Host may be null. In that case the handler runs without a dialog attached, but
            // Reset2 still runs.
            if (Host != null)
            {
                TransportException.Subscribe<Dialog2, IPresenter>(Host, ClientPool, 846, 845);
                RequestFactory.NotifyFlag<Dialog2>(Host, false, 'Ͽ', 983);
                Host.ug(false);
            }
            Reset2();
        }

        private static void BindAdapter()
        {
            ((IPresenter)ClientPool).d = Clients;
        }

        /// <summary>
        /// The base implementation supplies no style, so callers must allow a null result.
        /// </summary>
        protected virtual IStyle CreateStyle(Context context)
        {
            return null;
        }

        private static void SubscribeRefresh()
        {
            // Both subscriptions are skipped while catalog is null.
            if (catalog != null)
                DispatchHelpers.v<Action>(ActionHandlers.Instance.ShowItems, 528, 'Ȱ');
        }

        private static void SubscribeReset()
        {
            if (catalog != null)
                DispatchHelpers.v<Action>(ActionHandlers.Instance.HideItems, 118, 'V');
        }

        internal static void AttachContent(Context context)
        {
            ConfigSource panel = CreateContentPanel();
            Scheduler.Register<ConfigSource, Context>(context, panel, ErrorCodes.AlphaCode, 786, '͔');
        }

        /// <summary>
        /// The content panel carries one parameter whose value is StringTable2.ColumnWidth. The
        /// footer panel below has no parameters.
        /// </summary>
        internal static ConfigSource CreateContentPanel()
        {
            ConfigSource panel = new ConfigSource(StringDecoder3.AcquireValue<Context>(ActiveContext, 843, 768), StringTable2.RightTypeRef);
            ActionParams parameters = new ActionParams();
            parameters.j(EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424463, 8, typeof(StringHelper.StateHolder), 4L), 998, 'η'), (IResult)StringTable2.ColumnWidth);
            panel.e(parameters);
            return panel;
        }

        internal static ConfigSource CreateFooterPanel()
        {
            return new ConfigSource(StringDecoder3.AcquireValue<Context>(ActiveContext, 415, 468), StringTable2.LeftTypeRef);
        }

        internal static IWidgetHost BuildWidget(Context context, Interop.Dispatcher dispatcher, CodeConstants.ErrorCode code, Resource title, Resource label)
        {
            Bundle bundle = new Bundle();
            bundle.Kind = code;
            IWidgetHost.Assembler assembler = new IWidgetHost.Assembler((Context2)context);
            bundle.Handle = assembler.va();
            ItemViewer.AddItem<DialogWindow, Resource>(bundle.Handle, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 569, 598), StringTable.Keys.mo, 700, 702), 808, '̽');

            Holder holder = new Holder();
            ViewAdapter.ReadPayload<Context>(context, 2, 104).k(Interop.ot.yk.yi.f, holder, false);

            IRequestSink titleWidget = new IRequestSink(new Context3((Context2)context, holder.i));
            Box2.Layout titleLayout = new Box2.Layout(Box2.Layout.j, Box2.Layout.c);
            titleLayout.rq(Box2.r);
            PageHelpers.RegisterHandler<Resource, IRequestSink>(titleWidget, title, '̲', 884);
            bundle.Request = new CheckControl((Context2)new Context3((Context2)context, holder.i));
            Box2 box = new Box2((Context2)new Context3((Context2)context, holder.i));
            ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, titleWidget, titleLayout, 115, 104);

            // The check control is always created, but it is laid out and given text only when a
            // label is supplied. A null label yields a dialog with just the title.
            if (label != null)
            {
                new Box2.Layout(Box2.Layout.c, Box2.Layout.c).rq(Box2.t);
                Box2.Layout checkLayout = new Box2.Layout(Box2.Layout.c, Box2.Layout.c);
                checkLayout.rq(Box2.r);
                ControlHost.DispatchEvent<Resource, CheckControl>(bundle.Request, label, 217, 201);
                ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, bundle.Request, checkLayout, 0, 27);
            }

            App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(bundle.Handle, box, 761, 744);
            // The two buttons are wired to bundle.Run and bundle.Release, and the dialog's event
            // goes to bundle.HandleEvent. The bundle therefore has to outlive the dialog.
            bundle.Handle.x(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 376, 279), ResponseHelpers.ResourceIndex.ResourceIdCc, 517, 519), new EventRouter.Action2(new Action<object>(bundle.Run)));
            bundle.Handle.i(((Context2)context).q().x(ResponseHelpers.ResourceIndex.ResourceIdTr), new EventRouter.Action2(new Action<object>(bundle.Release)));
            ((DialogWindow)bundle.Handle).cg(new EventRouter.Registration(new EventHandler(bundle.HandleEvent)));
            // The dialog is configured fully before it is shown and returned.
            bundle.Handle.pu(true);
            ((Context)bundle.Handle).cb();
            return bundle.Handle;
        }

        public override Flag CanHandle(Argument argument)
        {
            // A Code9 argument triggers a new request and reports the argument as not handled,
            // even though work was done. BuildRequest and the base class are not consulted in that
            // case.
            if (DataLoadException.ComputeValue<Argument>(argument, 249, 189) == Dispatcher.ObjectComparer.ExtractEnumValue<Enum>(CodeConstants.ErrorCode.Code9, 63, 69))
            {
                CodeEmitter.CreateRequest(ActiveContext, (Flag)true);
                return (Flag)false;
            }
            if ((bool)BuildRequest(argument))
                return (Flag)true;
            return base.CanHandle(argument);
        }
    }
}
