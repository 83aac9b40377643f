/*
 * Backs a list of folder rows kept in base.Data, each row a property bag, and fills display
 * columns through base.Binder. LoadFolder adds one binder row per data row with an icon picked
 * from the node's state, then starts two background tasks per row. The nested helper objects carry
 * the owner and the row index into those tasks and write their results back into that row's
 * columns. CachedCount stands in for the data size, so every path that changes Data has to refresh
 * it. RegisterTypes has to run before RegisterHandlers, which reads the column type slots it
 * fills.
 */
namespace App.Pages
{
    using Contracts;
    using Interop;
    using Converter = Contracts.Converter;

    public partial class FolderView : IValueSource
    {
        public Contracts.Context Context;

        public ItemList<PropertyBag> Items;

        public ResourceLoader Details;

        private int layoutId;

        private int firstViewId;

        private int secondViewId;

        private int thirdViewId;

        private int fourthViewId;

        private int fifthViewId;

        public int Index;

        private int sixthViewId;

        private int seventhViewId;

        /// <summary>
        /// Always square: SetSize and the constructor both build it from one edge value, together
        /// with thumbnailEdge.
        /// </summary>
        private IBufferSink.Extent thumbnailSize;

        public Flag Marker;

        private int thumbnailEdge;

        /// <summary>
        /// Stores the edge and rebuilds the extent from it, so SetSize(96) gives thumbnailEdge 96
        /// and an extent of 96 by 96.
        /// </summary>
        public void SetSize(int size)
        {
            this.thumbnailEdge = size;
            this.thumbnailSize = new IBufferSink.Extent(size, size);
        }

        private Converter folderIcon;

        /// <summary>
        /// Returned by CountItems instead of asking Data each time. The constructor, Refresh,
        /// ClearItems and AddItem keep it in step; changes made to Data any other way leave it
        /// stale until the next Refresh.
        /// </summary>
        internal int CachedCount;

        public Flag Visible = ControlHost.ResolveState(false, 633, 598);

        public Flag Enabled = ControlHost.ResolveState(false, 794, 821);

        public Flag Selected = ControlHost.ResolveState(true, 76, 99);

        public Flag Checked = ControlHost.ResolveState(false, 933, 906);

        public ClientTable<Resource, Resource> Entries = new ClientTable<Resource, Resource>();

        internal ClientTable<int, int> IndexMap = new ClientTable<int, int>();

        /// <summary>
        /// Starts true and gates only the child-count lookup at the start of ItemLoader.Run.
        /// </summary>
        private bool autoLoad = true;

        /// <summary>
        /// The thumbnail edge comes from the context's icon dimension, and the extent is derived
        /// from it. The Visible initializer is replaced by the visible argument. The Details loader
        /// gets its own owner, the row index and both cache flags. The context is cast to Context2
        /// to load the folder drawable, so at runtime it must be a Context2 or the cast throws.
        /// </summary>
        public FolderView(Contracts.Context context, ItemList<PropertyBag> items, int layout, Resource[] keys, int[] viewIds, int firstView, int secondView, int thirdView, int fourthView, int fifthView, int sixthView, int seventhView, int index, Flag visible, Flag hasCache, Flag allowFallback) : base(ItemViewer.ItemComparer.ResolveOwner<Context2>(context, 'ϲ', '΄'), items, layout, keys, viewIds)
        {
            this.Context = context;
            this.Items = items;
            this.CachedCount = items.Size();
            this.thumbnailEdge = NativeBridge2.SelectValue<Context2>(context, Dimens.IconSize, '̙', 794);
            this.thumbnailSize = new IBufferSink.Extent(this.thumbnailEdge, this.thumbnailEdge);
            this.layoutId = layout;
            this.firstViewId = firstView;
            this.secondViewId = secondView;
            this.thirdViewId = thirdView;
            this.fourthViewId = fourthView;
            this.fifthViewId = fifthView;
            this.sixthViewId = sixthView;
            this.seventhViewId = seventhView;
            this.Index = index;
            this.Details = new ResourceLoader(ItemViewer.ItemComparer.ResolveOwner<Context2>(context, '¶', 'À'), index);
            this.Details.HasCache = hasCache;
            this.Details.AllowFallback = allowFallback;
            this.Visible = visible;
            this.folderIcon = Gateway.LoadDrawable(((Context2)context).GetResources(), ResponseHelpers.drawable.folder);
        }

        /// <summary>
        /// Recounts Data before handing over to the base refresh, so CountItems agrees with the
        /// data from here on.
        /// </summary>
        public override void Refresh()
        {
            this.CachedCount = base.Data.Size();
            base.Refresh();
        }

        public override int CountItems()
        {
            return this.CachedCount;
        }

        /// <summary>
        /// Works out a row's values and binds them to columns at this position through base.Binder.
        /// The view itself is never built here: the method hands back convertView, or null for row
        /// 0.
        /// </summary>
        public override EventData ResolveItem(int position, EventData convertView, ViewGroup parent)
        {
            // Row 0 never reuses a recycled view, so null is returned for it.
            if (position == 0)
            {
                convertView = null;
            }

            EventData view = convertView;
            PropertyBag row = base.Data.Get(position);
            // These reads and the two after the name read discard their results, but the casts
            // still run. A missing value unboxed to int throws NullReferenceException, and a value
            // of the wrong type throws InvalidCastException.
            _ = (int)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(3, 1286139715, null), 716, 'ʝ'));
            Resource name = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(6, 1186527114, 4), 549, 'ɴ'));
            _ = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(TabbedWindow), null, 422490613, 7), 427, 'Ǻ'));
            _ = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, 'Ô', 649109786, 4), 280, 'ŉ'));

            Resource label;
            // A name equal to the fixed descriptor text is shown as it is. Any other name is
            // normalized first.
            if (Helpers.MatchesName<string, Resource>(name, StringHelper.ToText<Resource>(CodeConstants.DescriptorTwo, 100, '\''), 'ɠ', 'ȳ'))
            {
                label = name;
            }
            else
            {
                try
                {
                    // If normalizing fails, the exception is reported and the label falls back to
                    // the name with its prefix trimmed, so the row still gets a label.
                    label = ValueConverter.SafeNormalize(name);
                }
                catch (ConversionException ex)
                {
                    NativeBridge.ReportException<System.Exception>(ex, 55, '@');
                    label = WebFetcher2.TrimPrefix(name);
                }
            }

            // Without a label no column is bound, so the row keeps whatever values it had from
            // earlier calls.
            if ((object)label == null)
            {
                return view;
            }

            // Binds two columns: the display label and the raw name, so both stay available per
            // row.
            Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, position, Dispatcher.StringTable.DecodeName(5, 450917291, null, null), label, 519, 584);
            Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, position, StringDecoder2.DecodeString(1479466130, 5, typeof(SessionController.SearchTask.SearchCache)), name, 248, 183);
            // The normalized path is not kept. Only the call itself happens here.
            WebFetcher2.NormalizePath(label);

            // The size column is filled only while Checked is set and the row holds a size value.
            // The value is measured and then formatted as a byte size.
            if (MiscUtilities.ConvertToBool(this.Checked, 'ǔ', 476))
            {
                Resource sizeValue = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(4, 1186527424, 30), 372, 'ĥ'));
                if ((object)sizeValue != null)
                {
                    Resource sizeText = ValueConverter.FormatByteSize(ResponseHelpers.ComputeLength<Resource>(sizeValue, 234, 'è'));
                    Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, position, StringDecoder2.DecodeString(1479466598, 5, typeof(CodeEmitter.Disposer)), sizeText, 379, 308);
                }
            }

            // The detail text is copied as it stands into its column, and only while Enabled is
            // set.
            if (MiscUtilities.ConvertToBool(this.Enabled, 'Ɍ', 580))
            {
                string detail = (string)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186528054, 25), 17, '@'));
                Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, position, StringDecoder2.DecodeString(1479466595, 0, typeof(StringTable.drawable)), (object)detail, 297, 358);
            }

            // The marked column is true when the raw name is a key in Entries and false otherwise,
            // so recycled rows never keep a stale mark.
            if (this.Entries.ContainsKey(name))
            {
                Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, position, StringTables.DecodeString(3, 59370290, '×', position), (object)true, 881, 830);
            }
            else
            {
                base.Binder.SetValue(position, StringTables.DecodeString(0, 59370289, '3', 11), (object)false);
            }

            // The fallback and availability expression is evaluated for its calls only. Its result
            // is thrown away, and the method returns the view in every case.
            Flag allowFallback = this.Details.AllowFallback;
            _ = (bool)(allowFallback && ((WebFetcher2.IsAvailable(this.Context, label) && this.Details.IsLoaded) || (this.Details.IsFailed && WebFetcher2.CheckCondition((Context2)this.Context, label))));
            return view;
        }

        /// <summary>
        /// Clears Data and sets the cached count to 0 together, so CountItems reports an empty list
        /// right away.
        /// </summary>
        internal void ClearItems()
        {
            base.Data.Clear();
            this.CachedCount = 0;
        }

        /// <summary>
        /// Recounts after appending instead of adding one, so the count matches Data even if it had
        /// drifted before.
        /// </summary>
        internal void AddItem(PropertyBag item)
        {
            base.Data.Append(item);
            this.CachedCount = base.Data.Size();
        }

        /// <summary>
        /// Copies the Entries keys in the order the key iterator yields them into an array sized
        /// exactly to fit. An empty table gives an empty array.
        /// </summary>
        internal Resource[] ToArray()
        {
            ItemList<Resource> keys = new ItemList<Resource>();
            Iterator<Resource> iterator = this.Entries.KeyIterator();
            while (iterator.HasNext())
            {
                Resource key = iterator.Next();
                keys.AddLast(key);
            }

            return keys.ToArray(new Resource[keys.Size()]);
        }

        /// <summary>
        /// Creates nine type slots. Slots 4 and 5 stay null. Slot 7 is set only when Visible is
        /// set, and slot 8 only when ToggleTwo is set.
        /// </summary>
        protected override void RegisterTypes()
        {
            ((IPresenter)this).ColumnTypes = new System.Type[9];
            ((IPresenter)this).ColumnTypes[0] = typeof(string);
            ((IPresenter)this).ColumnTypes[1] = typeof(IHandler);
            ((IPresenter)this).ColumnTypes[2] = typeof(string);
            ((IPresenter)this).ColumnTypes[3] = typeof(string);
            ((IPresenter)this).ColumnTypes[6] = typeof(string);
            // RegisterHandlers checks these same two flags, so as long as they have not changed in
            // between, it never registers a column whose type slot is null.
            if (MiscUtilities.ConvertToBool(this.Visible, 'ΐ', 920))
            {
                ((IPresenter)this).ColumnTypes[7] = typeof(CheckControl);
            }

            if (MiscUtilities.ConvertToBool(ResourceTable.ToggleTwo, 'ʅ', 653))
            {
                ((IPresenter)this).ColumnTypes[8] = typeof(string);
            }
        }

        /// <summary>
        /// Registers the columns using type slots 1, 2, 3, 6, 7 and 8 with value indexes 0, 1, 2,
        /// 5, 6 and 7. The first column takes DefaultWidth, the next two take 160, and every later
        /// column takes 120.
        /// </summary>
        protected override void RegisterHandlers()
        {
            int width = this.DefaultWidth;
            MainWindow.Register<string, Dialog2, System.Type, object, string>(base.Binder, StringDecoder.LookupPrimary(0, null, 1138035179), ((IPresenter)this).ColumnTypes[1], StringHelper.DecodeCachedString(null, '4', 649111284, 6), (object)0, width, 406, 452);
            width = 160;
            MainWindow.Register<string, Dialog2, System.Type, object, string>(base.Binder, Dispatcher.StringTable.DecodeName(2, 450917292, null, null), ((IPresenter)this).ColumnTypes[2], Dispatcher.StringTable.DecodeLabel(3, '\u001C', 15, 1054164978), (object)1, width, 897, 979);
            MainWindow.Register<string, Dialog2, System.Type, object, string>(base.Binder, StringDecoder2.DecodeString(1479466593, 2, typeof(FileStore)), ((IPresenter)this).ColumnTypes[3], Dispatcher.StringTable.DecodeLabel(2, '2', 10, 1054164979), (object)2, width, 700, 750);
            width = 120;
            MainWindow.Register<string, Dialog2, System.Type, object, string>(base.Binder, StringHelper.DecodeCachedString(null, 'm', 649111310, 5), ((IPresenter)this).ColumnTypes[6], Dispatcher.StringTable.DecodeLabel(8, 'f', 9, 1054164985), (object)5, width, 134, 212);
            if (MiscUtilities.ConvertToBool(this.Visible, '˃', 715))
            {
                MainWindow.Register<string, Dialog2, System.Type, object, string>(base.Binder, StringTables.DecodeString(8, 59370297, '@', 15), ((IPresenter)this).ColumnTypes[7], StringDecoder.LookupPrimary(8, null, 1138035683), (object)6, width, 925, 975);
            }

            if (MiscUtilities.ConvertToBool(ResourceTable.ToggleTwo, 'ύ', 965))
            {
                base.Binder.AddColumn(StringTable.DecodeString(typeof(ConnectionFactory), null, 422490401, 8), ((IPresenter)this).ColumnTypes[8], NativeBridge.DecodeString(1, 1286139807, null), (object)7, width);
            }
        }

        /// <summary>
        /// Goes through Data by index and adds a binder row for each entry not yet present, keyed
        /// by its id as text. A later call therefore adds only new rows, and each one starts its
        /// own load tasks.
        /// </summary>
        public override void LoadFolder()
        {
            for (int i = 0; i < ((System.Collections.Generic.List<PropertyBag>)base.Data).Count; i++)
            {
                PropertyBag row = base.Data.Get(i);
                INode node = (INode)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817425001, 1, typeof(RawSocketHttpClient.ConnectionStream.StreamState), 1L), 94, '\u000F'));
                bool isDirectory = (bool)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(7, 59369872, 'Î', 14), 918, 'χ'));
                Resource title = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(3, 1186527119, 16), 378, 'ī'));
                int id = (int)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(5, 1286139717, null), 266, 'ś'));
                // A row whose id is already known to the binder is skipped whole, including its
                // tasks.
                if (IoHelpers.GetIdByName<string, Dialog2>(base.Binder, MiscUtilities.ToText<object>((object)id, '˳', 'ʭ'), 487, 420) >= 0)
                {
                    continue;
                }

                Resource label = EndpointParser.ConvertFromString<string>(StartupForm.DescribeObject<string>(StringHelper.ToText<Resource>(title, 279, 'Ŕ'), 'ͦ', 805), 669, 'ˌ');
                Converter icon = null;
                string secondText = StringDecoder.LookupPrimary(0, null, 1138035179);
                string thirdText = StringDecoder.LookupPrimary(8, null, 1138035171);
                Resource path = WebFetcher2.NormalizePath(label);
                // Icons are resolved only when an image helper exists for the context. Otherwise
                // the row is added with a null icon.
                if (ImageHelpers.GetInstance(this.Context) != null)
                {
                    Resource overlay = null;
                    // Only root nodes get a state overlay, and just the first state found is used,
                    // checked as visible, then locked, dirty, modified. A non-root directory gets
                    // the directory icon instead.
                    if (node.IsRoot())
                    {
                        if (node.IsVisible())
                        {
                            overlay = RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, StringTables.DecodeString(7, 59371017, '\u009F', 6), '\u0096', 135);
                        }
                        else if (node.IsLocked())
                        {
                            overlay = RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, StringDecoder2.DecodeString(1479465627, 2, typeof(PageBuilder.ItemRefreshState)), 'ĥ', 308);
                        }
                        else if (node.IsDirty())
                        {
                            overlay = RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, StringDecoder.LookupSecondary(4, 1186528559, 20), 'Ⱥ', 555);
                        }
                        else if (node.IsModified())
                        {
                            overlay = RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, StringDecoder.LookupPrimary(1, null, 1138035862), 's', 98);
                        }
                    }

                    if ((object)overlay != null)
                    {
                        Converter stateIcon = Dispatch.WrapHandle<Resource>(overlay, 107, '(');
                        if ((object)stateIcon != null)
                        {
                            icon = stateIcon;
                        }
                    }
                    else if (isDirectory)
                    {
                        Converter directoryIcon = Dispatch.WrapHandle<Resource>(RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, StringDecoder.LookupPrimary(7, null, 1138035856), 'ù', 232), 558, 'ɭ');
                        if ((object)directoryIcon != null)
                        {
                            icon = directoryIcon;
                        }
                    }

                    // A cached preview for the normalized path replaces any state or directory
                    // icon chosen above. Touching the entry's group marks it as used in the
                    // helper's groups.
                    if (ImageHelpers.GetInstance(this.Context).entries.ContainsKey(path))
                    {
                        try
                        {
                            ResourceIndex.ResourceEntry entry = ImageHelpers.GetInstance(this.Context).entries.Get(path);
                            ImageHelpers.GetInstance(this.Context).groups.Touch(entry.Label);
                            Converter preview = Dispatch.WrapHandle<Resource>(RemoteConnection.JoinText<Resource, string>(InterfaceHolder.CombineOperands<Resource, Resource>(ResourceTable.PoolFifteen, path, 'þ', 232), StringHelper.DecodeCachedString(null, '&', 649110992, 5), '\u008B', 154), 867, '̠');
                            if ((object)preview != null)
                            {
                                icon = preview;
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }

                    // Fallback order when nothing was chosen: the generic file icon first, then
                    // the empty drawable. So a row only ends up with a null icon when no image
                    // helper exists or the empty-drawable lookup itself gives null.
                    if ((object)icon == null)
                    {
                        Converter fileIcon = Dispatch.WrapHandle<Resource>(RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, Dispatcher.StringTable.DecodeLabel(3, 'Ö', 6, 1054164909), '͋', 858), 811, 'ͨ');
                        if ((object)fileIcon != null)
                        {
                            icon = fileIcon;
                        }
                    }

                    if ((object)icon == null)
                    {
                        icon = Dispatch.WrapHandle<Resource>(StringHelper.JoinValues<string, Resource>(StringDecoder.LookupPrimary(3, null, 1138035154), Binding.Current.Resolve(ResponseHelpers.drawable.empty), 1015, 'ϰ'), 209, '\u0092');
                    }
                }

                // The row values in order are the id text, the icon, the label, two fixed texts,
                // false for the check column, and a trailing fixed text.
                base.Binder.AddRow((object)row, new object[]
                {
                    string.Concat((object)id),
                    icon,
                    (string)label,
                    secondText,
                    thirdText,
                    (object)false,
                    (Resource)StringDecoder.LookupPrimary(5, null, 1138035182)
                });
                // The node starts collapsed. QueueLoad has to come after AddRow because it reads
                // the label back from column 2 of row i.
                node.SetExpanded(false);
                this.QueueLoad(this.Context, i, node);
                this.LoadDetails(this.Context, i, node);
            }
        }

        /// <summary>
        /// Runs ItemLoader.Run for this node and position as a separate task at the default
        /// priority. Its results reach the binder through posted callbacks.
        /// </summary>
        private void LoadDetails(Contracts.Context context, int position, INode node)
        {
            ItemLoader loader = new ItemLoader();
            loader.Owner = this;
            loader.Source = node;
            loader.Index = position;
            Dispatcher2 task = new Dispatcher2(new ActionWrapper(new System.Action(loader.Run)));
            NativeBridge2.NotifyItem<Dispatcher2>(task, Dispatcher2.DefaultPriority, 51, 'S');
            task.Start();
        }

        /// <summary>
        /// Captures the row's column 2 text now, on the calling thread, before the task starts.
        /// Apply then uses that value even if the cell changes later.
        /// </summary>
        internal void QueueLoad(Contracts.Context context, int position, INode node)
        {
            ItemHandler handler = new ItemHandler();
            handler.Owner = this;
            handler.Entry = node;
            handler.Context = context;
            handler.Index = position;
            handler.Item = EndpointParser.ConvertFromString<string>(Helpers.FormatValue<object>(Latches.GetCell<Dialog2>(base.Binder, handler.Index, 2, 136, 138), 697, 666), 984, 'Ή');
            Dispatcher2 task = new Dispatcher2(new ActionWrapper(new System.Action(handler.Apply)));
            task.SetPriority(Dispatcher2.DefaultPriority);
            task.Start();
        }

        private static readonly Resource DefaultEntryName = EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479465637, 0, typeof(Helpers)), 156, 'Í');

        internal sealed partial class ItemLoader
        {
            public INode Source;

            public int Index;

            public FolderView Owner;

            public ItemLoader()
            {
            }

            /// <summary>
            /// Fills the child-count, created-date and size columns of one row, in that order, by
            /// posting small callback objects that write back to Owner's binder at Index.
            /// </summary>
            internal void Run()
            {
                // The child count is looked up only for read-only, non-root nodes while autoLoad
                // is on. A count of 0 or less posts nothing, and any exception from the lookup is
                // swallowed.
                if (this.Owner.autoLoad && this.Source.IsReadOnly())
                {
                    if (!this.Source.IsRoot())
                    {
                        try
                        {
                            CountReporter reporter = new CountReporter();
                            reporter.Parent = this;
                            reporter.Count = this.Source.GetIndex();
                            if (reporter.Count > 0)
                            {
                                DispatchHelpers.Post<System.Action>(new System.Action(reporter.Report), 952, 'Θ');
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                // Root nodes stop here and get no date or size column.
                if (this.Source.IsRoot())
                {
                    return;
                }

                // When ToggleSix is set, the creation time is formatted with a fixed pattern and
                // posted as text. A null result is replaced later in MessagePoster.Post.
                if (MiscUtilities.ConvertToBool(ResourceTable.ToggleSix, '¬', 164))
                {
                    MessagePoster poster = new MessagePoster();
                    poster.Parent = this;
                    Counter2 created = new Counter2(this.Source.GetCreatedAt());
                    IHandlerSource format = new IHandlerSource(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(6, 450917192, null, null), 938, 'ϻ'));
                    poster.Text = StringHelper.ToText<Resource>(ContainerHelpers.FindItem<Counter2, IHandlerSource>(format, created, 49, 14), 546, 'ɡ');
                    DispatchHelpers.Post<System.Action>(new System.Action(poster.Post), 717, '˭');
                }

                Flag showSize = ResourceTable.ToggleSeven;
                // When the ToggleSeven flag is not set by itself, it is combined with "node is not
                // read-only" before the size step is allowed.
                Flag canShow = PageWindow.HasFlag(showSize, '̪', 858) ? showSize : ItemViewer.AndFlags(showSize, ControlHost.ResolveState(!this.Source.IsReadOnly(), 219, 244), 'û', 183);
                if (!(bool)canShow)
                {
                    return;
                }

                long size = this.Source.GetSize();
                // Only a positive size is formatted and sent to the main thread, so empty files
                // keep their size cell as it was.
                if (size > 0L)
                {
                    TextNotifier notifier = new TextNotifier();
                    notifier.Parent = this;
                    notifier.Value = ValueConverter.FormatByteSize(size);
                    Dispatcher2.RunOnMainThread(new System.Action(notifier.Notify));
                }
            }
        }

        private sealed partial class CountReporter
        {
            public int Count;

            public ItemLoader Parent;

            public CountReporter()
            {
            }

            /// <summary>
            /// Writes the child count as text into the count column of the loader's row.
            /// </summary>
            internal void Report()
            {
                ((IPresenter)this.Parent.Owner).Binder.SetValue(this.Parent.Index, StringDecoder.LookupPrimary(3, null, 1138035875), (object)MiscUtilities.ToText<object>((object)this.Count, 'Ə', 'Ǒ'));
            }
        }

        internal sealed partial class MessagePoster
        {
            public string Text;

            public ItemLoader Parent;

            public MessagePoster()
            {
            }

            /// <summary>
            /// Binds the formatted date into its column, with a fixed text used whenever Text is
            /// null.
            /// </summary>
            internal void Post()
            {
                Dispatcher.RequestComparer.Register<Dialog2, object, string>(((IPresenter)this.Parent.Owner).Binder, this.Parent.Index, StringHelper.DecodeCachedString(null, 'ø', 649111306, 1), this.Text ?? StringDecoder.LookupPrimary(4, null, 1138035183), 769, 846);
            }
        }

        internal sealed partial class TextNotifier
        {
            public Resource Value;

            public ItemLoader Parent;

            public TextNotifier()
            {
            }

            /// <summary>
            /// Appends a fixed suffix to the formatted size before writing it into the size column
            /// of the loader's row.
            /// </summary>
            internal void Notify()
            {
                ((IPresenter)this.Parent.Owner).Binder.SetValue(this.Parent.Index, StringDecoder2.DecodeString(1479466603, 8, typeof(SessionController.TitleComparer)), (object)(string)RemoteConnection.JoinText<Resource, string>(this.Value, StringDecoder.LookupPrimary(3, null, 1138035176), 'ǧ', 502));
            }
        }

        private sealed partial class ItemHandler
        {
            public INode Entry;

            public Contracts.Context Context;

            public int Index;

            public Resource Item;

            public FolderView Owner;

            public ItemHandler()
            {
            }

            /// <summary>
            /// Decides whether to load the thumbnail. If the Selected flag is set by itself, it
            /// decides alone. Otherwise each check (availability, condition, access) is consulted
            /// only while the ones before it have not come out true, and the result is combined
            /// with Selected. LoadThumbnail gets the row index, the node and the label captured in
            /// QueueLoad.
            /// </summary>
            internal void Apply()
            {
                Resource owner = this.Entry.GetOwner();
                Flag selected = this.Owner.Selected;
                Flag show;
                if (PageWindow.HasFlag(selected, 'Ǣ', 402))
                {
                    show = selected;
                }
                else
                {
                    Flag available = WebFetcher2.IsAvailable(this.Context, owner);
                    Flag ready = ViewAdapter.IsTrue(available, 249, 232) ? available : TreeNodeOps.MergeFlags(available, WebFetcher2.CheckCondition((Context2)this.Context, owner), 279, 283);
                    show = selected & (ViewAdapter.IsTrue(ready, 610, 627) ? ready : TreeNodeOps.MergeFlags(ready, WebFetcher2.HasAccess((Context2)this.Context, owner), 76, 64));
                }

                if ((bool)show)
                {
                    this.Owner.LoadThumbnail(this.Index, this.Entry, this.Item);
                }
            }
        }

        private sealed partial class NodeLogger
        {
            public AppOptions Source;

            public StatusTracer Parent;

            public NodeLogger()
            {
            }

            /// <summary>
            /// A null resolved value leaves the row untouched. Otherwise the value is bound and the
            /// flag column for the parent's row is set to true.
            /// </summary>
            internal void Log()
            {
                object value = Helpers.Resolve<AppOptions>(this.Source, 256, 36, 37);
                if (value == null)
                {
                    return;
                }

                Dispatcher.RequestComparer.Register<Dialog2, object, string>(((IPresenter)this.Parent.Owner).Binder, this.Parent.Index, StringDecoder.LookupPrimary(4, null, 1138035183), value, 10, 69);
                ((IPresenter)this.Parent.Owner).Binder.SetValue(this.Parent.Index, Dispatcher.StringTable.DecodeLabel(7, '\u009B', 0, 1054164952), (object)true);
            }
        }

        internal sealed partial class StatusTracer
        {
            public int Index;

            public INode Source;

            public FolderView Owner;

            public StatusTracer()
            {
            }

            /// <summary>
            /// A null item leaves the row untouched. Otherwise the item is bound to its column and
            /// the flag column is set to false, the opposite of NodeLogger.Log.
            /// </summary>
            internal void Trace()
            {
                object item = this.Source.GetItem(64);
                if (item == null)
                {
                    return;
                }

                Dispatcher.RequestComparer.Register<Dialog2, object, string>(((IPresenter)this.Owner).Binder, this.Index, StringDecoder.LookupPrimary(8, null, 1138035171), item, 149, 218);
                ((IPresenter)this.Owner).Binder.SetValue(this.Index, Dispatcher.StringTable.DecodeLabel(3, '6', 10, 1054164922), (object)false);
            }
        }
    }
}
