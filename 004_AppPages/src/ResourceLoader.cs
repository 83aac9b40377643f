/*
 * Loads documents for resource keys on behalf of handlers. ProcessRequest answers at once with the
 * placeholder or with what the cache accessor already holds. Otherwise it queues the request,
 * first withdrawing any earlier one from the same handler, for the loader's single LoadWorker. The
 * worker takes requests from the shared stack under a lock and picks a source for each key: a file
 * checked against a disk copy under cachePath, a Dispatch request built by FetchDocument, or
 * LoadFallback. It then passes the result to the cache accessor and posts a ResultNotifier through
 * the dispatcher. The static file helpers read cachePath, which only the instance constructor
 * sets.
 */
using System;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
    public partial class ResourceLoader
    {
        /// <summary>
        /// Loader-wide context, used by ProcessRequest's availability checks, FetchDocument and
        /// LoadFallback; the worker gets the same context through its own Context field.
        /// </summary>
        private Context2 context;

        /// <summary>
        /// Keyed by resource. ProcessRequest answers from it before queuing, and the worker and
        /// PreloadAll hand each finished document to it.
        /// </summary>
        private Accessor<Resource, Converter> cache = new Accessor<Resource, Converter>();
        internal Flag IsEnabled = ControlHost.ResolveState(true, 209, 254);
        private static Resource baseName;
        /// <summary>
        /// Static, so every loader and every static helper sees the root set by the most recently
        /// constructed loader.
        /// </summary>
        private static AppOptions cacheRoot;
        /// <summary>
        /// Static and assigned only in the instance constructor, so ResolveDocument, ReadDocument
        /// and RefreshCache depend on a loader having been built first.
        /// </summary>
        private static Resource cachePath;
        /// <summary>
        /// Passed to the placeholder lookup and to Gateway.i in LoadFallback; a size of 0 from the
        /// caller is replaced by a default.
        /// </summary>
        private int size;
        /// <summary>
        /// Handed out for rejected requests, for FetchDocument's first early return, and when
        /// LoadFallback finds no entry.
        /// </summary>
        private Converter placeholder;
        internal Flag HasCache = ControlHost.ResolveState(false, 258, 301);
        internal Flag ForceReload = ControlHost.ResolveState(false, 650, 677);
        internal Flag AllowFallback = ControlHost.ResolveState(false, 884, 859);
        internal Flag IsLoaded;
        internal Flag IsFailed;
        /// <summary>
        /// Set once by the static constructor and passed as the limit by FetchDocument and
        /// ResolveDocument to the two decode helpers.
        /// </summary>
        internal static int Limit;
        /// <summary>
        /// Built from the context in the constructor; the worker posts each ResultNotifier through
        /// it.
        /// </summary>
        private Interop.Dispatcher dispatcher;
        private RequestQueue queue;
        private LoadWorker worker;

        /// <summary>
        /// The queue and worker are built before the size and paths are set, but the worker is only
        /// started by the first EnqueueRequest, so it never runs against a half-built loader. Each
        /// call overwrites the static cacheRoot and cachePath for all instances.
        /// </summary>
        public ResourceLoader(Context2 context, int size)
        {
            queue = new RequestQueue(this);
            worker = new LoadWorker(this);
            worker.Context = context;
            NativeBridge2.NotifyItem<Dispatcher2>(worker, Dispatcher2.s - 1, 148, 'ô');
            this.size = size;
            // Zero stands for "use the default", read from a static field.
            if (this.size == 0)
            {
                this.size = Interop.ot.yk.ye.h;
            }

            placeholder = NotebookHost.LookupHandle<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 858, 821), this.size, 293, 365);
            dispatcher = new Interop.Dispatcher(RequestFactory.FetchResult<Context2>(context, 'Ŵ', 365));
            this.context = context;
            cacheRoot = context.l();
            if (!cacheRoot.b())
            {
                cacheRoot.l();
            }

            // The cache path is the root followed by a fixed suffix; every cached and spooled file
            // is placed under it.
            cachePath = (Resource) string.Concat((object) cacheRoot, (object) StringDecoder.LookupSecondary(4, 1186528424, 31));
        }

        /// <summary>
        /// Answers the handler synchronously when it can: the placeholder for a rejected key, or
        /// the cached entry when the accessor reports one. Otherwise the key, possibly replaced by
        /// its full path, is queued for the worker.
        /// </summary>
        internal void ProcessRequest(Resource key, IHandler handler, Flag force)
        {
            Flag valid = ControlHost.ResolveState((object) key != null, 677, 650);
            Flag plain = PageWindow.HasFlag(valid, 'ù', 137)
                ? valid
                : ItemViewer.AndFlags(valid, ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(key, StringDecoder.LookupPrimary(2, null, 1138035177), 833, 872), 834, '͈'), '͑', 797);
            if (MiscUtilities.ConvertToBool(plain, 'ɸ', 624))
            {
                // Computed up front but used only if the checks below select it.
                Resource fullPath = WebFetcher2.ResolveFullPath(key);
                Flag fallback = AllowFallback;
                Flag forced = PageWindow.HasFlag(fallback, 'β', 962) ? fallback : ItemViewer.AndFlags(fallback, force, '¥', 233);
                Flag direct;
                if (PageWindow.HasFlag(forced, '\u0013', 99))
                {
                    direct = forced;
                }
                else
                {
                    Flag available = WebFetcher2.IsAvailable(context, key);
                    direct = ItemViewer.AndFlags(forced, ViewAdapter.IsTrue(available, 1017, 1000) ? available : TreeNodeOps.MergeFlags(available, WebFetcher2.CheckCondition(context, key), 984, 980), 'ʅ', 713);
                }

                // The full path can replace the key only when direct is false. When direct is true
                // the caller's key is kept unchanged.
                if (!MiscUtilities.ConvertToBool(direct, '¯', 167))
                {
                    Flag cached = HasCache;
                    Flag hasPath = PageWindow.HasFlag(cached, '˗', 679) ? cached : ItemViewer.AndFlags(cached, ControlHost.ResolveState((object) fullPath != null, 75, 100), 'Ƴ', 511);
                    Flag useFullPath = PageWindow.HasFlag(hasPath, '˛', 683)
                        ? hasPath
                        : ItemViewer.AndFlags(hasPath, ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(fullPath, StringDecoder.LookupPrimary(5, null, 1138035182), 729, 752), 145, '\u009B'), '\u009D', 209);
                    if (useFullPath)
                    {
                        key = fullPath;
                    }
                }
            }

            // Evaluated after any path replacement, so the rejection and cache checks see the
            // replaced key.
            Flag rejected = !IsEnabled || (Flag) ((object) key == null);
            rejected = rejected || key.q((object) StringDecoder.LookupPrimary(8, null, 1138035171));
            if (rejected)
            {
                handler.ai(placeholder);
                return;
            }

            // A hit returns without touching the queue, so an older queued request from the same
            // handler is not withdrawn on this path.
            if (cache.b(key))
            {
                handler.ai(cache.c(key));
                return;
            }

            EnqueueRequest(key, handler);
        }

        /// <summary>
        /// Puts one request for key on the shared stack and starts the worker the first time it is
        /// needed.
        /// </summary>
        private void EnqueueRequest(Resource key, IHandler handler)
        {
            // Withdrawn before the push so the handler's older keys are gone from the stack when
            // the new one arrives; a request the worker has already taken is not affected.
            queue.RemoveRequests(handler);
            PendingRequest request = new PendingRequest(key, handler);
            ItemStack<PendingRequest> pending = queue.Pending;
            bool locked = false;
            try
            {
                // Same lock object that the worker and RemoveRequests use, so the push and Reset
                // happen as one step from the worker's point of view.
                SocketHelpers.EnterLock<object>(pending, ref locked, 328, 341);
                queue.Pending.Push(request);
                queue.Pending.Reset();
            }
            finally
            {
                if (locked)
                {
                    TransportException.ReleaseLock<object>(pending, 'Ǌ', 433);
                }
            }

            // Checked on every enqueue; only an unstarted worker is configured and started, and
            // later calls just add to the stack.
            if (NotebookHost.ReadState<Dispatcher2>(worker, 'ϡ', 954) == Dispatcher2.StateValue.Unstarted)
            {
                worker.f(StringDecoder.LookupPrimary(0, null, 1138036541));
                worker.o(Dispatcher2.c);
                worker.x();
            }
        }

        /// <summary>
        /// Fetches key through a Dispatch request and turns the response body into a document. It
        /// returns null for a response value other than 200 and for any exception, and it returns
        /// the placeholder when the first flag check passes.
        /// </summary>
        internal Converter FetchDocument(Resource key)
        {
            if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(IsEnabled, 191, 'µ'), 'ê', 226))
            {
                return placeholder;
            }

            InterfaceHolder.CombineOperands<Resource, Resource>(GetLabel(), key, '̱', 807);
            new RequestFactory(key);
            if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(GetFlag(), 131, '\u0089'), '͐', 856))
            {
                return null;
            }

            Converter document = null;
            ILengthSource stream = null;
            try
            {
                PageHelpers factory = new PageHelpers();
                Dispatch request = new Dispatch(key);
                request.Configure(StringHelper.DecodeCachedString(null, 'ÿ', 649111172, 1), ResourceTable.PoolThirteen);
                RequestHelpers response = ((IItemFactory) factory).Build(request);
                // Returns before any stream is opened, so the finally below has nothing to release
                // on this path.
                if (response.GetHeaderInfo().v() != 200)
                {
                    return null;
                }

                stream = response.ResolveHandle().bw();
                // When either availability check holds, the body is read straight from the stream;
                // otherwise ReadDocument first spools it to a file under cachePath.
                if (MiscUtilities.ConvertToBool(WebFetcher2.IsAvailable(context, key), 'ȿ', 567) || (bool) WebFetcher2.CheckCondition(context, key))
                {
                    document = DnsHelper.QueryResult<ILengthSource>(stream, 879, 830);
                }
                else
                {
                    document = ReadDocument(stream, key, Limit);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every exit, including the swallowed-exception path, whenever a stream
                // was obtained.
                if ((object) stream != null)
                {
                    stream.f();
                }
            }

            return document;
        }

        /// <summary>
        /// Converts a looked-up string to a Resource on each call.
        /// </summary>
        private Resource GetLabel()
        {
            return EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(2, null, 1138035177), 276, 'Ņ');
        }

        /// <summary>
        /// Built from a constant true on each call.
        /// </summary>
        internal Flag GetFlag()
        {
            return ControlHost.ResolveState(true, 999, 968);
        }

        /// <summary>
        /// Returns a cached copy of key's file when its timestamp compares above the source's.
        /// Otherwise it builds the document from the source, or returns null when no branch applies
        /// or decoding fails.
        /// </summary>
        internal static Converter ResolveDocument(Context2 context, Resource key, Flag allowSource)
        {
            Converter document = null;
            Resource name = CombinePath(key);
            AppOptions source = new AppOptions(key);
            AppOptions cached = new AppOptions(cachePath, name);
            Counter2 sourceStamp = new Counter2(ChannelPair.ReadTimestamp<AppOptions>(source, 513, 605));
            Counter2 cachedStamp = new Counter2(ChannelPair.ReadTimestamp<AppOptions>(cached, 217, 133));
            if (ControlHelpers.CheckValid<AppOptions>(cached, 'ǆ', 'ƾ'))
            {
                // Only a result above zero returns the cached file; an equal or older stamp falls
                // through and the source is decoded again.
                if (ControlHelpers.CompareItems<Counter2, Counter2>(cachedStamp, sourceStamp, 791, 780) > 0)
                {
                    return WebFetcher2.OpenStore(cached);
                }
            }
            else
            {
                // With no cached copy, the cache folder is checked and passed to EvaluateCondition
                // when it is not valid. Exceptions are ignored here, so a failure still lets the
                // source be decoded below.
                AppOptions folder = new AppOptions(cachePath);
                try
                {
                    if (!ControlHelpers.CheckValid<AppOptions>(folder, '~', '\u0006'))
                    {
                        Dispatcher.ObjectComparer.EvaluateCondition<AppOptions>(folder, 802, 850);
                    }
                }
                catch (Exception)
                {
                }
            }

            // BuildDocument is tried first; OpenDocument runs only when that path is off but
            // allowSource is set and CheckCondition holds.
            Flag useSource = PageWindow.HasFlag(allowSource, 'Ƣ', 466) ? allowSource : ItemViewer.AndFlags(allowSource, WebFetcher2.IsAvailable(context, key), 'Ŷ', 314);
            if (MiscUtilities.ConvertToBool(useSource, 'Ɇ', 590))
            {
                document = BuildDocument(source, 70);
            }
            else if (allowSource && WebFetcher2.CheckCondition(context, key))
            {
                document = OpenDocument(source, Limit);
            }

            // A null result returns before the cached file is touched.
            if ((object) document == null)
            {
                return null;
            }

            WebFetcher2.DeleteFile(document, cached);
            return document;
        }

        /// <summary>
        /// The name depends on the key only through the value ReadCount gives for it, so two keys
        /// with equal values share the same name.
        /// </summary>
        internal static Resource CombinePath(Resource key)
        {
            return (Resource) (DispatchHelpers.FormatValue<object>((object) PageHelpers.ReadCount<Resource>(key, 'ɉ', 631), 943, 1020) + StringHelper.DecodeCachedString(null, '\u008D', 649110996, 1));
        }

        /// <summary>
        /// Copies in 1024-byte chunks until a read returns -1. Any exception is reported through
        /// Converter2.q and ends the copy without being rethrown.
        /// </summary>
        internal static void CopyStream(ILengthSource source, IChannel target)
        {
            int length = 1024;
            try
            {
                byte[] buffer = new byte[length];
                while (true)
                {
                    int read = ContentPage.WriteChunk<ILengthSource>(source, buffer, 0, length, 321, 288);
                    if (read == -1)
                    {
                        break;
                    }

                    ControlHelpers.WriteBuffer<IChannel>(target, buffer, 0, read, 71, '\u0008');
                }
            }
            catch (Exception ex)
            {
                Converter2.q(ex);
            }
        }

        /// <summary>
        /// Decodes the file through the same call ReadDocument uses after spooling.
        /// </summary>
        internal static Converter OpenDocument(AppOptions file, int limit)
        {
            return Contracts.cs.k(ItemViewer.GetStringValue<AppOptions>(file, 76, 73), limit);
        }

        /// <summary>
        /// Spools the stream to a file under cachePath, named by CombinePath, then decodes that
        /// file with the given limit.
        /// </summary>
        internal static Converter ReadDocument(ILengthSource source, Resource key, int limit)
        {
            Resource name = CombinePath(key);
            AppOptions folder = new AppOptions(RemoteConnection.JoinText<Resource, string>(cachePath, StringDecoder2.DecodeString(1479465455, 7, typeof(SessionManager)), 'j', 123));
            // The spool folder is created on demand, so the first download after the cache is
            // wiped still has somewhere to write.
            if (!ControlHelpers.CheckValid<AppOptions>(folder, 'Ε', 'ϭ'))
            {
                StartupForm.AcquireRecord<AppOptions>(folder, 'ϳ', 945);
            }

            Resource path = InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(cachePath, StringDecoder2.DecodeString(1479465453, 5, typeof(CodeEmitter.WorkflowController)), 'Ʈ', 447), name, 'Â', 212);
            IReader2 output = new IReader2(path, StringDecoder3.DecodeString(817425466, 6, typeof(DownloadDialog.ActionState), 5L));
            // The cap is checked before each 32768-byte read, so a stream can write up to 3145728
            // plus 32768 bytes. For example, at a total of exactly 3145728 one more full chunk is
            // still written.
            byte[] buffer = new byte[32768];
            int maxLength = 3145728;
            long total = 0L;
            AppOptions file = new AppOptions(path);
            try
            {
                while (total <= maxLength)
                {
                    int read = StateMachineHelpers.LookupIndex<ILengthSource>(source, buffer, 'Ɛ', 428);
                    if (read <= 0)
                    {
                        break;
                    }

                    ItemViewer.WriteBytes<IReader2>(output, buffer, 0, read, 605, 548);
                    total += read;
                }
            }
            finally
            {
                // The writer is closed, also when a read or write fails, before the saved file
                // is decoded, so the decode reads every byte written; the saved file is deleted
                // afterwards.
                output.a();
            }

            Converter document = Contracts.cs.k(file.g(), limit);
            file.w();
            return document;
        }

        /// <summary>
        /// Decodes the file twice, first for its bounds and then with a power-of-two scale, and
        /// returns null when a tf exception is raised.
        /// </summary>
        internal static Converter BuildDocument(AppOptions file, int minSize)
        {
            Converter document;
            IReader reader = null;
            try
            {
                Gateway.IQueryKey bounds = new Gateway.IQueryKey();
                // This first pass only reads the bounds. The second pass decodes with the computed
                // scale, so the file is opened twice; each reader is closed after its pass.
                bounds.s = true;
                reader = new IReader(file);
                Latches.ib<object, Gateway.IQueryKey, IReader>(reader, null, bounds, 143, 141);
                reader.f();
                int width = bounds.f;
                int height = bounds.k;
                int scale = 1;
                // Halves both sides while each half stays at least minSize. With 800 by 600 and
                // minSize 70, the sides go 400x300, 200x150 and 100x75, giving a scale of 8; 50 is
                // below 70, so the loop stops there.
                while (width / 2 >= minSize && height / 2 >= minSize)
                {
                    width /= 2;
                    height /= 2;
                    scale *= 2;
                }

                Gateway.IQueryKey options = new Gateway.IQueryKey();
                options.e = scale;
                reader = new IReader(file);
                document = Latches.ib<object, Gateway.IQueryKey, IReader>(reader, null, options, 751, 749);
            }
            catch (tf ex)
            {
                // Only tf is caught; any other exception propagates after the finally runs.
                ex.x();
                return null;
            }
            finally
            {
                // reader holds the last reader opened, so this releases the second one, or the
                // first one if the bounds pass failed.
                if ((object) reader != null)
                {
                    reader.f();
                }
            }

            return document;
        }

        /// <summary>
        /// Only hands the worker to MainPage.DrainQueue; the pending stack is left as it is.
        /// </summary>
        internal void StopWorker()
        {
            MainPage.DrainQueue<Dispatcher2>(worker, 756, 754);
        }

        /// <summary>
        /// Calls r on the cache accessor, then passes each entry found under cachePath to
        /// TryValidate. A null listing from CollectNodes skips the loop.
        /// </summary>
        internal void RefreshCache()
        {
            AppOptions root = new AppOptions(cachePath);
            cache.r();
            AppOptions[] files = NodeWrapper.CollectNodes<AppOptions>(root, 623, 612);
            if (files != null)
            {
                for (int index = 0; index < files.Length; index++)
                {
                    InteropUtilities.TryValidate<AppOptions>(files[index], 889, 'ͩ');
                }
            }
        }

        /// <summary>
        /// Used when the other sources give nothing. Without HasCache it returns Gateway.i built
        /// with the loader's size; otherwise it resolves the key's name and returns the placeholder
        /// when LoadEntry gives null.
        /// </summary>
        private Converter LoadFallback(Resource key)
        {
            if (!MiscUtilities.ConvertToBool(HasCache, '"', 42))
            {
                return Gateway.i(context.q(), size);
            }

            // The name starts one position past the index LookupIndex returns for the key and the
            // looked-up separator.
            Resource name = WidgetInitializer.ResolveTarget<Resource>(NetworkUtils.FetchItem<Resource>(key, NativeBridge.LookupIndex<Resource, string>(key, StringDecoder.LookupPrimary(0, null, 1138034711), 531, 562) + 1, '5', 54), 831, 859);
            Resource resolved = ImageHelpers.GetInstance(context).s(name, ForceReload);
            te entry = LoadEntry(context, new AppOptions(key), resolved);
            if ((object) entry != null)
            {
                return Dispatcher.ObjectComparer.ResolveKey<hy>((hy) (object) entry, 'å', 253);
            }

            return placeholder;
        }

        internal void RemoveFromCache(Resource key)
        {
            cache.s(key);
        }

        /// <summary>
        /// Each key is loaded and handed to the cache accessor, in array order. A key whose load
        /// throws is handed over with a null document.
        /// </summary>
        internal void PreloadAll(Resource[] keys)
        {
            for (int index = 0; index < keys.Length; index++)
            {
                Converter document = LoadFromStore(keys[index], ControlHost.ResolveState(true, 1010, 989));
                cache.b(keys[index], document);
            }
        }

        /// <summary>
        /// Reads key's stream from the store resolved from the context and decodes it. Any
        /// exception returns null, and the stream is released in the finally either way.
        /// </summary>
        private Converter LoadFromStore(Resource key, Flag required)
        {
            oh store = Dispatcher.ResolveItem<Context2>(context, '[', 'q');
            Converter document;
            ILengthSource stream = null;
            try
            {
                stream = StringDecoder3.ResolveItem<oh, Resource>(store, key, 884, 858);
                document = DnsHelper.QueryResult<ILengthSource>(stream, 548, 629);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if ((object) stream != null)
                {
                    stream.f();
                }
            }

            return document;
        }

        /// <summary>
        /// Runs before the type is first used, so Limit is set before any decode helper reads it.
        /// </summary>
        static ResourceLoader()
        {
            baseName = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(3, null, 1138036542), 677, '˴');
            Limit = Interop.qm.yx.yu.n;
        }

        internal sealed partial class PendingRequest
        {
            internal Resource Key;
            internal IHandler Sink;

            internal PendingRequest(Resource key, IHandler sink)
            {
                Key = key;
                Sink = sink;
            }
        }

        internal sealed partial class RequestQueue
        {
            private ResourceLoader owner;
            /// <summary>
            /// Shared stack of waiting requests, and the lock object used by EnqueueRequest,
            /// RemoveRequests and the worker.
            /// </summary>
            internal ItemStack<PendingRequest> Pending;

            internal RequestQueue(ResourceLoader owner)
            {
                this.owner = owner;
                Pending = new ItemStack<PendingRequest>();
            }

            /// <summary>
            /// Removes every queued request whose sink is this exact handler instance, compared by
            /// reference.
            /// </summary>
            internal void RemoveRequests(IHandler handler)
            {
                if (Pending == null)
                {
                    return;
                }

                // The index is not advanced after a discard, because the next entry shifts into
                // the same slot. An entry that cannot be read is treated as null and skipped. The
                // walk runs under the lock on the stack, as the worker's take does.
                lock (Pending)
                {
                    int index = 0;
                    while (index < Pending.Count())
                    {
                        PendingRequest request = null;
                        try
                        {
                            request = Pending.GetAt(index);
                        }
                        catch (Exception)
                        {
                        }

                        if (request != null && (object) request.Sink == (object) handler)
                        {
                            try
                            {
                                Pending.Discard(index);
                            }
                            catch (Exception)
                            {
                            }

                            continue;
                        }

                        index++;
                    }
                }
            }
        }

        internal sealed partial class LoadWorker : Dispatcher2
        {
            private ResourceLoader owner;
            public Context2 Context;

            internal LoadWorker(ResourceLoader owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Serves one request per pass: it takes the newest entry from the stack, picks a
            /// source for its key, passes the result to the cache accessor, and posts a notifier
            /// when the sink's check passes.
            /// </summary>
            public override void Execute()
            {
                try
                {
                    // Repeats until Dispatcher2.k() returns true. A continue in the body still
                    // evaluates that condition, so an empty stack ends the pass rather than the
                    // loop.
                    do
                    {
                        ItemStack<PendingRequest> pending;
                        bool locked;
                        // When the stack is empty the worker waits under the lock for the next
                        // push. The check is repeated under the lock, so a request pushed (and its
                        // wake-up sent) just before the lock is taken is not waited past.
                        if (owner.queue.Pending.Count() == 0)
                        {
                            pending = owner.queue.Pending;
                            locked = false;
                            try
                            {
                                SocketHelpers.EnterLock<object>(pending, ref locked, 405, 392);
                                if (owner.queue.Pending.Count() == 0)
                                {
                                    owner.queue.Pending.Flush();
                                }
                            }
                            finally
                            {
                                if (locked)
                                {
                                    TransportException.ReleaseLock<object>(pending, 'i', 18);
                                }
                            }
                        }

                        // Still empty after the wait: start a new pass instead of taking.
                        if (owner.queue.Pending.Count() == 0)
                        {
                            continue;
                        }

                        pending = owner.queue.Pending;
                        locked = false;
                        PendingRequest request = null;
                        try
                        {
                            // Take runs under the same lock as EnqueueRequest's push, so an entry
                            // is never taken while it is half added. A stack emptied since the
                            // check above (a request withdrawn by RemoveRequests) goes back to
                            // the loop condition.
                            SocketHelpers.EnterLock<object>(pending, ref locked, 440, 421);
                            if (owner.queue.Pending.Count() == 0)
                            {
                                continue;
                            }

                            request = owner.queue.Pending.Take();
                        }
                        finally
                        {
                            // Also runs on the continue inside the try, so the lock is never held
                            // from one pass into the next.
                            if (locked)
                            {
                                TransportException.ReleaseLock<object>(pending, 'f', 29);
                            }
                        }

                        // The source is chosen by a chain of flag checks. The direct and final
                        // branches use ResolveDocument, the local branch uses LoadFallback, and
                        // keys matching a fixed name use FetchDocument; every branch falls back to
                        // LoadFallback when it gets null.
                        Converter document = null;
                        Flag fallback = owner.AllowFallback;
                        Flag reachable;
                        if (PageWindow.HasFlag(fallback, 'Ɂ', 561))
                        {
                            reachable = fallback;
                        }
                        else
                        {
                            Flag known = WebFetcher2.CheckCondition(Context, request.Key);
                            reachable = ItemViewer.AndFlags(fallback, ViewAdapter.IsTrue(known, 560, 545) ? known : TreeNodeOps.MergeFlags(known, WebFetcher2.IsAvailable(Context, request.Key), 431, 419), '2', 126);
                        }

                        Flag notLoaded = PageWindow.HasFlag(reachable, 'Ȱ', 576) ? reachable : ItemViewer.AndFlags(reachable, ProtocolHelpers.SelectByFlag(owner.IsLoaded, 173, '§'), 'F', 10);
                        Flag direct = PageWindow.HasFlag(notLoaded, 'ϊ', 954)
                            ? notLoaded
                            : ItemViewer.AndFlags(notLoaded, ControlHost.ResolveState(!Helpers.MatchesName<string, Resource>(request.Key, StringHelper.DecodeCachedString(null, 'à', 649111026, 0), 'ϲ', 'Ρ'), 791, 824), 'Ũ', 292);
                        if (MiscUtilities.ConvertToBool(direct, 'Ο', 919))
                        {
                            // AllowFallback is passed as allowSource, so when it is false
                            // ResolveDocument can only return a cached copy.
                            document = ResolveDocument(Context, request.Key, owner.AllowFallback);
                            if ((object) document == null)
                            {
                                document = owner.LoadFallback(request.Key);
                            }
                        }
                        else
                        {
                            Flag cached = owner.HasCache;
                            Flag local = PageWindow.HasFlag(cached, 'Ό', 1020)
                                ? cached
                                : ItemViewer.AndFlags(cached, ControlHost.ResolveState(!Helpers.MatchesName<string, Resource>(request.Key, StringHelper.DecodeCachedString(null, '\u009E', 649111025, 3), '̌', '͟'), 862, 881), 'Ϙ', 916);
                            if (MiscUtilities.ConvertToBool(local, 'ɸ', 624))
                            {
                                document = owner.LoadFallback(request.Key);
                            }
                            else if (Helpers.MatchesName<string, Resource>(request.Key, StringHelper.DecodeCachedString(null, 'À', 649111028, 6), 'ă', 'Ő'))
                            {
                                try
                                {
                                    // Any exception is reported and left as a null document, which
                                    // the finally replaces.
                                    document = owner.FetchDocument(request.Key);
                                }
                                catch (Exception ex)
                                {
                                    Converter2.q(ex);
                                }
                                finally
                                {
                                    // Runs after the catch, so both a failed fetch and a null
                                    // result end with LoadFallback's answer.
                                    if ((object) document == null)
                                    {
                                        document = owner.LoadFallback(request.Key);
                                    }
                                }
                            }
                            else
                            {
                                document = ResolveDocument(Context, request.Key, owner.AllowFallback);
                                if ((object) document == null)
                                {
                                    document = owner.LoadFallback(request.Key);
                                }
                            }
                        }

                        // Called before the sink check, with whatever document was produced,
                        // including null.
                        owner.cache.b(request.Key, document);
                        // The notifier is posted only when the sink's vs() result passes q for
                        // this key; otherwise the result is not delivered to the sink.
                        if ((bool) request.Sink.vs().q((object) request.Key))
                        {
                            ResultNotifier notifier = new ResultNotifier(document, request.Sink, request.Key);
                            owner.dispatcher.r(notifier);
                        }
                    }
                    while (!Dispatcher2.k());
                }
                catch (RunException ex)
                {
                    // Only a RunException is caught. Because the loop is inside the try, it is
                    // reported and the worker's Execute then returns.
                    Converter2.q(ex);
                }
            }
        }

        internal sealed partial class ResultNotifier : ActionWrapper
        {
            private Converter result;
            private IHandler handler;
            private Resource key;

            internal ResultNotifier(Converter result, IHandler handler, Resource key)
            {
                this.result = result;
                this.handler = handler;
                this.key = key;
            }

            /// <summary>
            /// Passes the result captured at construction, together with the handler, to
            /// ImageHelpers.AttachHandler.
            /// </summary>
            internal override void NotifyCompleted()
            {
                ImageHelpers.AttachHandler<Converter, IHandler>(handler, result, 508, 'ƙ');
            }
        }
    }
}
