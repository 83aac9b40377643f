/*
 * Shows a navigable list of nodes in a host dialog. The current node lives in dataSource, its
 * entries become PropertyBag rows in items, and those rows feed a FolderView that Flush hands to
 * host. Attach runs the first pass: bind, subscribe, fill rows, build the layout, flush.
 * OpenCurrent and Reload replace dataSource, record it on itemStack through ApplyNavigation and
 * rebuild the rows, while Drain pops that stack back to a given node. Button clicks, row
 * activation and filter codes end in ShowError, ShowDetails, Reload or ClearResult, which dispatch
 * a ConfigSource result and then call base.pi().
 */
using System;
using Interop;
using Contracts;

namespace App.Pages
{
    public partial class ItemViewer : BaseWindow
    {
        /// <summary>
        /// Rows behind the layout. ShowItems replaces this list on every call, and OnRowActivated
        /// indexes it with the host's selected position, so it must be the list the current layout
        /// was built from.
        /// </summary>
        protected ItemList<PropertyBag> items;

        private AppOptions options;

        /// <summary>
        /// Comes from CreateHandle in Bind. ApplyNavigation sends the resolved title to it, so Bind
        /// has to run before any navigation.
        /// </summary>
        private ChangeNotifiable notifier;

        private ButtonControl errorButton;

        private ButtonControl detailsButton;

        private ButtonControl reloadButton;

        /// <summary>
        /// Receives the layout in Flush and the row-activation handler in Subscribe. Subscribe
        /// calls it without a null check, so it must be set before Attach.
        /// </summary>
        public Dialog2 host;

        /// <summary>
        /// Set in Initialize. It switches ShowItem, Reload and OnEvent to their dispatching
        /// branches and takes part in the row-inclusion test in ShowItems.
        /// </summary>
        private Flag selectionEnabled;

        protected FolderView layout;

        /// <summary>
        /// Column widths and offsets for BuildLayout. The widths go to FolderView both as an array
        /// ordered width1, width2, width3 and again as separate arguments.
        /// </summary>
        private int width1;

        private int offset1;

        private int offset2;

        private int offset3;

        private int width3;

        private int width2;

        private int spacing;

        private int contextValue;

        /// <summary>
        /// Passed unchanged to FolderView as its view mode.
        /// </summary>
        private int viewMode;

        private int extraValue;

        private Flag writableEnabled;

        private Flag displayEnabled;

        private Flag footerFlag;

        private Flag tooltipFlag;

        private Flag optionFlag;

        /// <summary>
        /// OnFilter compares the code it computes from its argument with ShowErrorCode and
        /// ClearCode; any other code goes to the base class.
        /// </summary>
        private const int ShowErrorCode = 1;

        private const int ClearCode = 2;

        /// <summary>
        /// Holds the entries last taken from the layout by ShowDetails, so it is replaced on each
        /// call.
        /// </summary>
        private Resource[] selection;

        /// <summary>
        /// Starting node, until OpenCurrent or Reload replaces it. IsReady, GetValue, ShowError and
        /// ApplyNavigation all read its attribute.
        /// </summary>
        public INode dataSource = new NodeWrapper(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(6, null, 1138035181), 957, 'Ϭ'));

        /// <summary>
        /// Navigation history. ApplyNavigation pushes onto it, Refresh pops one entry before
        /// reopening, and Drain pops back to a chosen node.
        /// </summary>
        public ItemStack<INode> itemStack = new ItemStack<INode>();

        internal ItemViewer(ConfigSource config) : base(config)
        {
        }

        /// <summary>
        /// Sets the behaviour flags once per page. Attach and BuildLayout read them later, so this
        /// has to run first.
        /// </summary>
        public override void Initialize(ActionParams parameters)
        {
            base.Initialize(parameters);
            azp = this;
            // The page's configuration. Only the next call and the optionFlag lookup read it.
            ActionParams config = Dispatch.FetchOperation<ConfigSource>(NativeBridge2.ReadPayload<Context>(this, 389, 'ǥ'), '̲', 875);
            Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(config, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(4, 1286137943, null), 806, 'ͷ'), 'Ğ', 293);
            // Each flag comes from ResolveState with a fixed boolean as its first argument. Only
            // optionFlag depends on the configuration.
            writableEnabled = ControlHost.ResolveState(true, 111, 64);
            selectionEnabled = ControlHost.ResolveState(false, 792, 823);
            displayEnabled = ControlHost.ResolveState(true, 521, 550);
            footerFlag = ControlHost.ResolveState(true, 311, 280);
            tooltipFlag = ControlHost.ResolveState(true, 118, 89);
            optionFlag = ContainerHelpers.Lookup<ActionParams, Resource>(config, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(5, null, 1138036213), 604, 'ȍ'), 67, 100);
            // The button call happens only when selection is on and errorButton exists, so a page
            // without that button skips it.
            if ((bool)(selectionEnabled && (Flag)(errorButton != null)))
            {
                errorButton.dv(EventData.n);
            }
            // Runs when optionFlag is off and detailsButton exists.
            if ((bool)!optionFlag && detailsButton != null)
            {
                detailsButton.dv(EventData.n);
            }
        }

        public virtual ChangeNotifiable CreateHandle(Context context)
        {
            return null;
        }

        /// <summary>
        /// Order matters here. The context is stored and bound before Subscribe attaches handlers,
        /// and ShowItems must fill items before BuildLayout reads them. Flush then hands that
        /// layout to host.
        /// </summary>
        public void Attach(Context context)
        {
            azp = context;
            Bind(context);
            StringDecoder3.ProcessHandler<Context>(this, contextValue, 704, '˶');
            Subscribe();
            ItemList<INode> list = CreateItems();
            // Copies the list into an array sized by list.j(); with the base CreateItems that list
            // is empty.
            INode[] nodes = list.m(new INode[list.j()]);
            ShowItems(nodes, ControlHost.ResolveState(true, 274, 317));
            layout = BuildLayout();
            Flush((Flag)true);
        }

        public virtual ItemList<INode> CreateItems()
        {
            return new ItemList<INode>();
        }

        public virtual Resource GetTitle()
        {
            return null;
        }

        /// <summary>
        /// Rebuilds items from nodes, with an optional header row first. The nested flag tests
        /// decide which nodes get a row, from whether the node is present, whether it is a root,
        /// whether it is read-only, and the selection and writable settings. When sorted is off,
        /// the finished list is ordered with ItemComparer.
        /// </summary>
        public void ShowItems(INode[] nodes, Flag sorted)
        {
            items = new ItemList<PropertyBag>();
            // Counts the header row and every entry of nodes, whether or not that entry gets a
            // row. With a header and three nodes where the second is left out, the rows carry
            // indexes 0, 1 and 3.
            int index = 0;
            Flag unsorted = ProtocolHelpers.SelectByFlag(sorted, 184, '²');
            // The header decision combines the inverse-selected sorted flag with
            // ResourceTable.FlagThirteen.
            Flag withHeader = PageWindow.HasFlag(unsorted, 'γ', 963) ? unsorted : unsorted & ControlHost.ResolveState(ResourceTable.FlagThirteen, 950, 921);
            if (MiscUtilities.ConvertToBool(withHeader, 'Ί', 898))
            {
                PropertyBag header = new PropertyBag();
                Accessor<Resource, object> headerValues = (Accessor<Resource, object>)header;
                headerValues.b(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(6, 1286139718, null), 41, 'x'), index);
                headerValues.b(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(0, 1186527116, 23), 372, 'ĥ'), CodeConstants.DescriptorTwo);
                headerValues.b(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(3, 59369876, '©', 14), 648, '˙'), true);
                headerValues.b(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(3, 1186527431, 31), 438, 'ǧ'), StringDecoder2.DecodeString(1479466994, 7, typeof(StringTable.Keys)));
                items.u(header);
                index++;
            }
            // A null array gives a list holding at most the header row. OpenCurrent depends on
            // this when the base LoadItems returns null.
            if (nodes != null)
            {
                foreach (INode node in nodes)
                {
                    // ResolveState gets its condition already guarded, so a null entry counts as
                    // neither read-only nor present.
                    Flag readOnly = ControlHost.ResolveState(node != null && node.IsReadOnly(), 937, 902);
                    Flag present = ControlHost.ResolveState(node != null, 589, 610);
                    Flag include = present;
                    // Root, read-only and the other settings are checked only after the presence
                    // check, so node.IsRoot() is not reached from this branch when the presence
                    // flag says otherwise.
                    if (!PageWindow.HasFlag(present, 'Ź', 265))
                    {
                        Flag root = ControlHost.ResolveState(node.IsRoot(), 563, 540);
                        Flag selectable = root;
                        if (!ViewAdapter.IsTrue(root, 290, 307))
                        {
                            Flag editable = readOnly;
                            if (!ViewAdapter.IsTrue(readOnly, 241, 224))
                            {
                                // A non-read-only node can become selectable through
                                // selectionEnabled. The node != null term is combined in as well.
                                Flag choosable = PageWindow.HasFlag(selectionEnabled, '̶', 838) ? selectionEnabled : selectionEnabled & ControlHost.ResolveState(node != null, 964, 1003);
                                editable = TreeNodeOps.MergeFlags(readOnly, PageWindow.HasFlag(choosable, 'δ', 964) ? choosable : choosable & ProtocolHelpers.SelectByFlag(readOnly, 373, 'ſ'), 390, 394);
                            }
                            if (!ViewAdapter.IsTrue(editable, 442, 427))
                            {
                                // If the node is still not editable, writableEnabled, combined
                                // with the inverse of readOnly, gets a second chance.
                                editable = TreeNodeOps.MergeFlags(editable, PageWindow.HasFlag(writableEnabled, '̌', 892) ? writableEnabled : writableEnabled & ProtocolHelpers.SelectByFlag(readOnly, 681, 'ʣ'), 987, 983);
                            }
                            selectable = TreeNodeOps.MergeFlags(root, editable, 786, 798);
                        }
                        include = present & selectable;
                    }
                    if (MiscUtilities.ConvertToBool(include, 'ʗ', 671))
                    {
                        // The owner is read for every included node, but only non-root rows store
                        // it. Root rows store the node's attribute under a different key.
                        Resource owner = node.GetOwner();
                        PropertyBag row = new PropertyBag();
                        Accessor<Resource, object> values = (Accessor<Resource, object>)row;
                        if (node.IsRoot())
                        {
                            values.b(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186527115, 0), 442, 'ǫ'), node.GetAttribute());
                        }
                        else
                        {
                            values.b(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(5, 1186527113, 24), 889, '̨'), owner);
                        }
                        // The index key is the same one the header row uses, so header and node
                        // rows share that field.
                        values.b(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(6, 1286139718, null), 805, 'ʹ'), index);
                        // Stores the node itself. OnRowActivated reads it back to navigate.
                        values.b((Resource)StringDecoder3.DecodeString(817425004, 4, typeof(CodeEmitter.Navigator), 14L), node);
                        if (node.IsRoot())
                        {
                            values.b((Resource)StringDecoder3.DecodeString(817425808, 7, typeof(CharMap), 0L), true);
                            values.b((Resource)StringTables.DecodeString(0, 59369879, 'ù', 5), true);
                        }
                        else
                        {
                            values.b((Resource)StringDecoder3.DecodeString(817425810, 5, typeof(CodeEmitter.ChannelFlusher), 12L), false);
                        }
                        // Stores readOnly as a plain bool, so readers of the row need no Flag
                        // conversion.
                        if ((bool)readOnly)
                        {
                            values.b((Resource)StringTables.DecodeString(1, 59369878, '¶', 6), true);
                        }
                        else
                        {
                            values.b((Resource)StringTables.DecodeString(1, 59369878, '¬', 5), false);
                        }
                        items.u(row);
                    }
                    index++;
                }
            }
            // Sorting runs after the header row was added, so the header is ordered together with
            // the node rows by ItemComparer.
            if ((bool)!sorted)
            {
                @or<PropertyBag>.y(items, new ItemComparer());
            }
        }

        internal bool IsReady()
        {
            // Ready means the query on the current node's attribute comes back false.
            bool ready = (bool)!SocketHelpers.Query<object, Resource>(dataSource.GetAttribute(), StringDecoder.LookupPrimary(1, null, 1138035178), 500, 477);
            return ready;
        }

        /// <summary>
        /// Drops the top history entry and reopens the current node. The reopen pushes it back when
        /// it differs from the new top. The layout is then rebuilt and flushed, as at the end of
        /// Attach.
        /// </summary>
        public virtual void Refresh()
        {
            itemStack.Take();
            OpenCurrent(ControlHost.ResolveState(true, 604, 627));
            layout = BuildLayout();
            Flush((Flag)true);
        }

        public virtual void Bind(Context context)
        {
            // The base CreateHandle returns null, so the notifier comes from a subclass override.
            notifier = CreateHandle(context);
            Dispatcher.StringTable.Toggle<ChangeNotifiable>(notifier, false, 363, 365);
        }

        public FolderView BuildLayout()
        {
            // Builds from the current items and the stored sizes, with three column labels and the
            // tooltip and footer flags. It writes the field as well as returning it, so callers
            // that assign the result just store the same object again.
            layout = new FolderView(azp, items, viewMode, new Resource[]
            {
                EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(8, 1186527108, 31), 937, 'ϸ'),
                EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(4, 1186527424, 10), 236, '½'),
                EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186528054, 29), 948, 'ϥ')
            }, new int[] { width1, width2, width3 }, offset1, width1, offset2, width2, width3, offset3, spacing, ResponseHelpers.drawable.empty, optionFlag, GetTooltipText(), GetFooterText());
            // Enabled and Checked take fixed ResourceTable values through GetLeftText and
            // GetRightText.
            layout.Enabled = GetLeftText();
            layout.Checked = GetRightText();
            return layout;
        }

        public Flag GetLeftText()
        {
            return ResourceTable.ToggleSix;
        }

        public Flag GetRightText()
        {
            return ResourceTable.ToggleSeven;
        }

        public Flag GetFooterText()
        {
            // If ResourceTable.ToggleFive already holds, it is returned as is. Otherwise it is
            // merged with footerFlag, so footerFlag is read only in that case.
            Flag flag = ResourceTable.ToggleFive;
            if (ViewAdapter.IsTrue(flag, 493, 508))
            {
                return flag;
            }
            return TreeNodeOps.MergeFlags(flag, footerFlag, 932, 936);
        }

        public Flag GetTooltipText()
        {
            // Same pattern as GetFooterText, with ResourceTable.ToggleEight and tooltipFlag.
            Flag flag = ResourceTable.ToggleEight;
            if (ViewAdapter.IsTrue(flag, 448, 465))
            {
                return flag;
            }
            return TreeNodeOps.MergeFlags(flag, tooltipFlag, 166, 170);
        }

        public void Flush(Flag refresh)
        {
            // Registers the current layout with host and updates the host's flag, then raises the
            // change notice. Calling this before BuildLayout would hand host a stale or null
            // layout.
            TransportException.Subscribe<Dialog2, IPresenter>(host, layout, 349, 350);
            RequestFactory.NotifyFlag<Dialog2>(host, false, '§', 143);
            NotifyChanged();
            OnFlushed();
        }

        public void NotifyChanged()
        {
            // Passes host to sl.q with a fixed false.
            sl.q<Dialog2>(host, false, 516, 'ɡ');
        }

        private void OnFlushed()
        {
        }

        /// <summary>
        /// Handlers are attached only for buttons that exist. Calling this again adds the handlers
        /// a second time, so it runs once, from Attach.
        /// </summary>
        public virtual void Subscribe()
        {
            if (errorButton != null)
            {
                Latches.ju.t<EventData.gw, ButtonControl>(errorButton, new EventData.gw(new EventHandler(OnErrorClicked)), 752, 719);
            }
            if (detailsButton != null)
            {
                Latches.ju.t<EventData.gw, ButtonControl>(detailsButton, new EventData.gw(new EventHandler(OnDetailsClicked)), 809, 790);
            }
            if (reloadButton != null)
            {
                Latches.ju.t<EventData.gw, ButtonControl>(reloadButton, new EventData.gw(new EventHandler(OnReloadClicked)), 499, 460);
            }
            // The row-activation handler goes on host with no condition, unlike the button
            // handlers above.
            host.ul(new kl.aq(new EventHandler(OnRowActivated)));
        }

        public virtual INode CreateItem(string name, INode parent)
        {
            return null;
        }

        /// <summary>
        /// Pops itemStack until it has removed the given node or emptied the stack, then navigates
        /// with q(node). With A, B, C from bottom to top, Drain(B) pops C and B and leaves A. A
        /// node that is not on the stack empties it.
        /// </summary>
        public void Drain(INode node)
        {
            INode top = itemStack.PeekCore();
            while (itemStack.Count() > 0)
            {
                // == on the interface compares references, so an equal but distinct node object
                // does not stop the loop.
                if (node == top)
                {
                    itemStack.Take();
                    break;
                }
                itemStack.Take();
                top = itemStack.PeekCore();
            }
            q(node);
        }

        /// <summary>
        /// Records the current node in the history and sends a title for it to the notifier.
        /// dataSource must already point at the new node, because both steps read it.
        /// </summary>
        private void ApplyNavigation(Flag flag)
        {
            Resource title = dataSource.GetAttribute();
            Flag push = ProtocolHelpers.SelectByFlag(flag, 736, '˪');
            if (!PageWindow.HasFlag(push, 'ǥ', 405))
            {
                // A push happens only if the stack is empty or its top is not the current node, so
                // reopening the same node adds no duplicate entry.
                push = push & ControlHost.ResolveState(itemStack.PeekCore() == null || !WidgetInitializer.ObjectsEqual<object, object>(itemStack.PeekCore(), dataSource, 716, 666), 872, 839);
            }
            if (MiscUtilities.ConvertToBool(push, '̔', 796))
            {
                itemStack.Push(dataSource);
            }
            // When this query on the attribute is true, the notifier gets the uf call and the raw
            // attribute stays the title. Otherwise Resolve builds the title.
            if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(dataSource.GetAttribute(), StringDecoder.LookupPrimary(3, null, 1138035176), 59, 18), 'è', 224))
            {
                notifier.uf(EventData.n);
            }
            else
            {
                title = Resolve(title, dataSource);
            }
            // The title is sent in both branches, and OnLoaded then receives the same value.
            notifier.uu((Codec)title);
            OnLoaded(title);
        }

        /// <summary>
        /// Builds display text for node in three cases. An empty node gets text rewritten through a
        /// chain of lookups and name matches. A node with children keeps text unchanged. Any other
        /// node starts from its own title, then gets a lookup and possibly a prefix.
        /// </summary>
        public Resource Resolve(Resource text, INode node)
        {
            // In the empty case, each later check sees the text produced by the earlier ones. A
            // match on the first name changes the input to the next two tests.
            if (node.IsEmpty())
            {
                text = StringDecoder2.LookupHandle<string, string, Resource>(text, StringDecoder.LookupPrimary(6, null, 1138035159), StringTable.DecodeString(typeof(PageBuilder.ResetHandler), null, 422490189, 8), 431, 429);
                if (Helpers.MatchesName<string, Resource>(text, StringTable.DecodeString(typeof(ResourceIndex), null, 422490176, 5), 'ł', 'đ'))
                {
                    text = EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817425647, 0, typeof(Dispatcher.EndpointComparer), 12L), 770, '͓');
                }
                if (Helpers.MatchesName<string, Resource>(text, StringHelper.DecodeCachedString(null, '\u001F', 649109729, 4), 'Ə', 'ǜ'))
                {
                    text = StringDecoder2.LookupHandle<string, string, Resource>(text, StringHelper.DecodeCachedString(null, 'B', 649109732, 1), StringTable.DecodeString(typeof(CodeEmitter.ChangeWatcher), null, 422490182, 3), 297, 298);
                }
                else if (Helpers.MatchesName<string, Resource>(text, NativeBridge.DecodeString(1, 1286137911, null), 'Ů', 'Ľ'))
                {
                    text = StringDecoder2.LookupHandle<string, string, Resource>(text, NativeBridge.DecodeString(5, 1286137907, null), StringTable.DecodeString(typeof(SessionController.FileComparer), null, 422490177, 4), 285, 286);
                }
                if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(text, StringTable.DecodeString(typeof(RawSocketHttpClient.ConnectionStream), null, 422490179, 6), 631, 606), 'Ǹ', 496))
                {
                    text = EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479465840, 7, typeof(LayoutBuilder.Handlers)), 115, '"');
                }
                return text;
            }
            if (node.HasChildren())
            {
                return text;
            }
            // Here the incoming text is discarded and replaced by the node's title.
            text = EndpointParser.ConvertFromString<string>(node.GetTitle(), 1018, 'Ϋ');
            if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(text, StringDecoder.LookupPrimary(7, null, 1138035158), 32, 9), '˟', 727))
            {
                text = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(6, null, 1138035181), 869, '̴');
            }
            text = StringDecoder2.LookupHandle<string, string, Resource>(text, StringDecoder.LookupPrimary(1, null, 1138035152), StringTable.DecodeString(typeof(FileBrowserWindow.HandlerCache), null, 422490189, 8), 740, 742);
            // A locked node, or a description with the first prefix, gets one marker. Otherwise a
            // hidden node with the other description prefix gets a different marker. Both
            // GetDescription checks handle null.
            if (node.IsLocked() || (node.GetDescription() != null && node.GetDescription().StartsWith(StringDecoder3.DecodeString(817425624, 3, typeof(CodeEmitter.Closer), 2L))))
            {
                text = StringTables.DecodeString(1, 59369579, ',', 11) + text;
            }
            else if (!node.IsVisible() && node.GetDescription() != null && node.GetDescription().StartsWith(StringDecoder2.DecodeString(1479465739, 0, typeof(RuleEvaluator))))
            {
                text = NativeBridge.DecodeString(6, 1286137902, null) + text;
            }
            return text;
        }

        public virtual void OnLoaded(Resource title)
        {
        }

        public virtual void OnMessage(CodeConstants.Level level)
        {
        }

        public virtual NodeWrapper[] LoadItems(Flag locked)
        {
            return null;
        }

        /// <summary>
        /// Chooses the next node in three ways. A node matching one of two attribute values or a
        /// description pattern reloads CreateItems under a new wrapper node. A node whose name
        /// passes the up-test moves to its parent. Any other node loads items through LoadItems.
        /// </summary>
        private void OpenCurrent(Flag flag)
        {
            if (WidgetInitializer.ObjectsEqual<object, object>(dataSource.GetAttribute(), StringDecoder.LookupPrimary(5, null, 1138035156), 588, 538)
                || WidgetInitializer.ObjectsEqual<object, object>(dataSource.GetAttribute(), NativeBridge.DecodeString(4, 1286137906, null), 441, 495)
                || WidgetInitializer.TextMatches<string, string>(dataSource.GetDescription(), StringDecoder3.DecodeString(817425642, 3, typeof(WebRequestHandler), 2L), 389, 402))
            {
                ItemList<INode> list = CreateItems();
                // The wrapper replaces dataSource before ApplyNavigation, so the history records
                // the new wrapper and not the node that was open.
                dataSource = new NodeWrapper(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(5, null, 1138035182), 463, 'ƞ'));
                INode[] nodes = list.m(new INode[list.j()]);
                ApplyNavigation(flag);
                // This branch passes a ResolveState result as sorted. The other two pass false, so
                // their rows are sorted by ItemComparer.
                ShowItems(nodes, ControlHost.ResolveState(true, 837, 874));
                return;
            }
            Flag named = ControlHost.ResolveState(Helpers.MatchesName<string, Resource>(dataSource.GetAttribute(), Dispatcher.StringTable.DecodeLabel(2, 'Ì', 14, 1054163695), 'Ʃ', 'Ǻ'), 155, 180);
            // The up-test needs both the name match and the LookupItem result. The second is
            // evaluated only when the first does not decide alone.
            Flag goUp = PageWindow.HasFlag(named, '̕', 869) ? named : named & TransportException.LookupItem<Resource, string>(dataSource.GetAttribute(), StringTables.DecodeString(5, 59369878, '²', 5), 880, '̷');
            if (MiscUtilities.ConvertToBool(goUp, '϶', 1022))
            {
                // GetParent replaces the current node before navigation, so the parent is what
                // gets pushed and titled.
                dataSource = dataSource.GetParent();
                ApplyNavigation(flag);
                ShowItems(dataSource.GetChildren(), (Flag)false);
                return;
            }
            // The lock state is taken from the old node's description before dataSource is
            // replaced, then carried over to the new node with SetLocked.
            Flag locked = ControlHost.ResolveState(WidgetInitializer.TextMatches<string, string>(dataSource.GetDescription(), StringDecoder3.DecodeString(817425628, 7, typeof(EndpointParser), 8L), 118, 110), 371, 348);
            // The base LoadItems returns null, which leaves a list holding at most the header row.
            NodeWrapper[] loaded = LoadItems(locked);
            dataSource = new NodeWrapper(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(7, null, 1138035158), 888, '̩'));
            if ((bool)locked)
            {
                dataSource.SetLocked(true);
            }
            ApplyNavigation(flag);
            ShowItems(loaded, (Flag)false);
        }

        public override void Reset()
        {
        }

        public override Flag OnEvent(IRefreshable target)
        {
            // The target is flushed first. Then one of two u-calls is made, depending on
            // selectionEnabled, before the base handler runs. The method reports true in every
            // case.
            ViewAdapter.Flush<IRefreshable>(target, 62, 16);
            if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(selectionEnabled, 122, 'p'), 'ˋ', 707))
            {
                NodeWrapper.InvokeHandler<Codec, IRefreshable>(target, 0, 1, 0, InterfaceHolder.ConvertToOfResult<Resource>(Dispatcher.EndpointComparer.ResolveValue<Binding>(NativeBridge2.Resolve<Context2>(this, '`', 95), ResponseHelpers.ResourceIndex.ResourceIdYt, 8, 10), '\u0098', '\u009B'), 303, 321);
            }
            else
            {
                target.u(0, 2, 0, (Codec)base.q().x(ResponseHelpers.ResourceIndex.ResourceIdTr));
            }
            base.OnEvent(target);
            return (Flag)true;
        }

        public override Flag OnFilter(Argument argument)
        {
            // Codes 1 and 2 are handled here and return a ResolveState result without reaching the
            // base class. Any other code goes to base.OnFilter and returns false.
            int code = DataLoadException.ComputeValue<Argument>(argument, 788, 848);
            if (code == ShowErrorCode)
            {
                ShowError();
                return ControlHost.ResolveState(true, 147, 188);
            }
            if (code == ClearCode)
            {
                ClearResult();
                return ControlHost.ResolveState(true, 511, 464);
            }
            base.OnFilter(argument);
            return (Flag)false;
        }

        public void ShowError()
        {
            ConfigSource result = new ConfigSource();
            // The result carries the current node's attribute, and the notice text ends with that
            // attribute too.
            ControlHost.WriteMessage<object, string, ConfigSource>(result, StringHelper.DecodeCachedString(null, '\u0016', 649110721, 2), dataSource.GetAttribute(), 369, 320);
            StringTables.Dispatch<Context, ConfigSource>(this, CodeConstants.ValueCd, result, 587, 547);
            PageBuilder.ShowDetails((Context2)this, Dispatcher.EndpointComparer.ResolveValue<Binding>(NativeBridge2.Resolve<Context2>(this, '-', 18), ResponseHelpers.ResourceIndex.ResourceIdTw, 957, 959) + StringDecoder.LookupPrimary(4, null, 1138035138) + dataSource.GetAttribute());
            // base.pi() runs last, after the result has been dispatched and the notice shown.
            base.pi();
        }

        public virtual void ShowItem(INode node)
        {
            // With selection on, the node's owner is dispatched as the result and the method
            // returns. Only with selection off and displayEnabled on is Display called with the
            // node's description.
            if (MiscUtilities.ConvertToBool(selectionEnabled, '͍', 837))
            {
                ConfigSource result = new ConfigSource();
                ControlHost.WriteMessage<object, string, ConfigSource>(result, Dispatcher.StringTable.DecodeLabel(5, '\u000B', 0, 1054163740), node.GetOwner(), 55, 6);
                StringTables.Dispatch<Context, ConfigSource>(this, GetCommandId(), result, 19, 123);
                PageBuilder.ShowDetails((Context2)azp, RemoteConnection.JoinText<Resource, string>(Dispatcher.EndpointComparer.ResolveValue<Binding>(NativeBridge2.Resolve<Context2>(this, 'ɿ', 576), ResponseHelpers.ResourceIndex.ResourceIdYx, 999, 997), StringDecoder.LookupPrimary(4, null, 1138035138), 'ú', 235) + node.GetAttribute());
                base.pi();
                return;
            }
            if ((bool)displayEnabled)
            {
                Display((Resource)node.GetDescription(), (Flag)false);
            }
        }

        public virtual void Display(Resource description, Flag flag)
        {
        }

        /// <summary>
        /// With nothing ticked (ToArray gives an empty array) a notice is shown and the page stays
        /// open; otherwise the ticked names are sent and the page closes.
        /// </summary>
        public void ShowDetails()
        {
            selection = layout.ToArray();
            if (selection == null || selection.Length == 0)
            {
                PageBuilder.ShowLegal((Context2)azp, Dispatcher.EndpointComparer.ResolveValue<Binding>(NativeBridge2.Resolve<Context2>(this, 'ƪ', 405), ResponseHelpers.ResourceIndex.ResourceIdXt, 393, 395));
                return;
            }
            ConfigSource result = new ConfigSource();
            // The whole selection array is written as one value under a single key.
            ControlHost.WriteMessage<object, string, ConfigSource>(result, StringTable.DecodeString(typeof(ContainerHelpers), null, 422492058, 5), selection, 619, 602);
            StringTables.Dispatch<Context, ConfigSource>(this, GetCommandId(), result, 373, 285);
            PageBuilder.ShowDetails((Context2)this, base.q().x(ResponseHelpers.ResourceIndex.ResourceIdYy));
            base.pi();
        }

        /// <summary>
        /// Returns the same CodeConstants.ValueCd that ShowError, Reload and ClearResult pass
        /// directly.
        /// </summary>
        public int GetCommandId()
        {
            return CodeConstants.ValueCd;
        }

        public void Reload()
        {
            // With selection on, the fixed ResourceTable.PoolEleven value is dispatched as the
            // result, a notice is shown and an operation runs, with no navigation. Otherwise the
            // page moves to that value as a new node.
            if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(selectionEnabled, 12, '\u0006'), '\u0085', 141))
            {
                ConfigSource result = new ConfigSource();
                ControlHost.WriteMessage<object, string, ConfigSource>(result, StringHelper.DecodeCachedString(null, '£', 649110731, 8), ResourceTable.PoolEleven, 1004, 989);
                StringTables.Dispatch<Context, ConfigSource>(this, CodeConstants.ValueCd, result, 542, 630);
                PageBuilder.ShowDetails((Context2)this, InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(Dispatcher.EndpointComparer.ResolveValue<Binding>(NativeBridge2.Resolve<Context2>(this, 'ȝ', 546), ResponseHelpers.ResourceIndex.ResourceIdTw, 299, 297), StringDecoder.LookupPrimary(3, null, 1138035141), 'Ā', 273), ResourceTable.PoolEleven, 'ρ', 983));
                PageHelpers.ExecuteOperation<Context>(this, 496, 'ǟ');
                return;
            }
            // The new node goes through ApplyNavigation with false, then its children fill the
            // rows sorted by ItemComparer. The layout is rebuilt and flushed, as in Refresh.
            dataSource = new NodeWrapper(ResourceTable.PoolEleven);
            ApplyNavigation((Flag)false);
            ShowItems(dataSource.GetChildren(), (Flag)false);
            layout = BuildLayout();
            Flush((Flag)true);
        }

        private void ClearResult()
        {
            ConfigSource result = new ConfigSource();
            // Dispatches a null value under a key, then calls base.pi() without showing any
            // notice.
            ControlHost.WriteMessage<object, string, ConfigSource>(result, StringHelper.DecodeCachedString(null, '\u0004', 649110731, 8), null, 2, 51);
            StringTables.Dispatch<Context, ConfigSource>(this, CodeConstants.ValueCd, result, 310, 350);
            base.pi();
        }

        public Resource GetValue()
        {
            return dataSource.GetAttribute();
        }

        private void OnErrorClicked(object sender, EventArgs e)
        {
            ShowError();
        }

        private void OnDetailsClicked(object sender, EventArgs e)
        {
            ShowDetails();
        }

        private void OnReloadClicked(object sender, EventArgs e)
        {
            Reload();
        }

        private void OnRowActivated(object sender, EventArgs e)
        {
            // A negative position means nothing is selected, so the handler returns. Any other
            // value is used directly as an index into items.
            int selected = StateMachineHelpers.ComputeLength<Dialog2>(host, 959, 967);
            if (selected < 0)
            {
                return;
            }
            // This index is only valid because the layout was built from this same items list,
            // header row and sort order included.
            PropertyBag row = items.v(selected);
            Accessor<Resource, object> values = (Accessor<Resource, object>)row;
            INode node = (INode)values.c(EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817425006, 6, typeof(NativeBridge2.MethodComparer), 0L), 717, 'ʜ'));
            // Any exception from navigating to the node is shown in a dialog built from it, so the
            // page stays open.
            try
            {
                q(node);
            }
            catch (Exception ex)
            {
                PageBuilder.ShowLicense((Context2)azp, Converter2.o(ex));
            }
        }

        public partial class ItemComparer : ItemBuffer<PropertyBag>
        {
            /// <summary>
            /// Orders rows by a name field. A row may first get a prefix, depending on its root
            /// flag and a mark field. The left row reads its mark when the inverse-selected root
            /// flag holds, and the right row reads its mark when it is not a root. Each side adds
            /// its own prefix, and the prefixed names are then compared with x.
            /// </summary>
            public override int Compare(PropertyBag left, PropertyBag right)
            {
                Accessor<Resource, object> leftValues = (Accessor<Resource, object>)left;
                Accessor<Resource, object> rightValues = (Accessor<Resource, object>)right;
                Resource leftName = RequestHelpers.WrapAsResult<object>(leftValues.c(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186527115, 31), 468, 'ƅ')), 882, 869);
                Resource rightName = RequestHelpers.WrapAsResult<object>(rightValues.c(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186527115, 4), 511, 'Ʈ')), 841, 862);
                Flag leftRoot = ControlHost.ResolveState((bool)leftValues.c(EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817425813, 2, typeof(PageBuilder.ApplyHandler), 3L), 936, 'Ϲ')), 791, 824);
                Flag rightRoot = ControlHost.ResolveState((bool)rightValues.c(EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817425823, 8, typeof(CodeEmitter.RefreshClickHandler), 14L), 794, '͋')), 623, 576);
                // Both marks start from ResolveState with false, and the stored field is read only
                // in the branch that needs it.
                Flag leftMarked = ControlHost.ResolveState(false, 584, 615);
                if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(leftRoot, 442, 'ư'), '˱', 761))
                {
                    leftMarked = ControlHost.ResolveState((bool)leftValues.c(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(6, 59369873, ']', 14), 482, 'Ƴ')), 544, 527);
                }
                Flag rightMarked = ControlHost.ResolveState(false, 590, 609);
                if ((bool)!rightRoot)
                {
                    rightMarked = (Flag)(bool)rightValues.c((Resource)StringTables.DecodeString(6, 59369873, '§', 0));
                }
                if ((bool)leftMarked)
                {
                    leftName = StringDecoder.LookupPrimary(2, null, 1138035155) + leftName;
                }
                if ((bool)rightMarked)
                {
                    rightName = StringDecoder.LookupPrimary(6, null, 1138035159) + rightName;
                }
                // The prefixed names are compared, so a marked row's place depends on its prefix
                // and not only on its name.
                return leftName.x(rightName);
            }
        }
    }
}
