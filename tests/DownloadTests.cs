using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using App.Pages;
using Interop;
using Xunit;
using Code = App.Pages.CodeConstants.ErrorCode;
using ErrorCodes = App.Pages.u.ErrorCodes;
using Flag = App.Core.Flag;
using Resource = App.Core.TextValue;

/// <summary>
/// The downloads of the program (J13 list, J14 new download, J15 engine, J16 service, J25
/// formatting) and the rules they rest on. Every address is served on 127.0.0.1. A request of the
/// program itself goes through RequestFactory.BuildRequest, whose scheme test compares with hidden
/// strings and matches none: the downloads the service starts end there, so the HTTP part is
/// exercised through the request class that the factory builds.
/// </summary>
public class DownloadTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "downloads-" + Guid.NewGuid().ToString("N"));
    readonly Resource savedFolder;

    public DownloadTests()
    {
        // The program's main window and its service, opened before any work on the GTK loop.
        Assert.NotNull(Gui.Main);
        Directory.CreateDirectory(folder);
        savedFolder = Gui.Run(() => Latches.GetOptionsText(Service));
        Gui.Run(() => Latches.SetOptionsText(Service, (Resource)folder));
    }

    public void Dispose()
    {
        Gui.Run(() => Latches.SetOptionsText(Service, savedFolder));
        Gui.HideAll();
        Directory.Delete(folder, true);
    }

    static Context2 Service => LedgerWriter.Host;

    static ClientRouter List => (ClientRouter)typeof(TabbedWindow).GetField("contentPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Gui.Main);

    static T[] Widgets<T>(Gtk.Widget root) where T : Gtk.Widget
    {
        var found = new System.Collections.Generic.List<T>();
        if (root is T) found.Add((T)root);
        if (root is Gtk.Container) foreach (Gtk.Widget child in ((Gtk.Container)root).Children) found.AddRange(Widgets<T>(child));
        return found.ToArray();
    }

    /// <summary>The download of the service's queue for the address, or null.</summary>
    static ArchiveReader Queued(string address)
    {
        lock (LedgerWriter.syncRoot) return LedgerWriter.entries.FirstOrDefault(r => (string)r.Channel == address);
    }

    static bool Listed(ArchiveReader reader) =>
        ClientRouter.Clients != null && ClientRouter.Clients.Any(row => ((Accessor<Resource, object>)row).c(ClientRouterKey) == reader);

    static Resource ClientRouterKey => (Resource)App.Pages.Dispatcher.StringTable.DecodeLabel(3, '\'', 11, 1054164681);

    static bool Saved(ArchiveReader reader) => LedgerWriter.arr.LoadAll(Service).Any(r => r.Index == reader.Index);

    /// <summary>
    /// Sends a download to the service the way the new-download dialog does once the address
    /// passed its checks (CodeEmitter.StartWorker, EventRegistrar), and returns the service's
    /// own download.
    /// </summary>
    ArchiveReader Add(string address, string name)
    {
        Gui.Run(() =>
        {
            var reader = new ArchiveReader(Service, 0);
            reader.Channel = (Resource)address;
            reader.all = (Resource)folder;
            reader.Location = (Resource)folder;
            reader.Alias = reader.any = reader.Header = (Resource)name;
            CodeEmitter.StartWorker((Context2)(object)List, reader, (Flag)false);
        });
        ArchiveReader added = null;
        Assert.True(Gui.WaitFor(() => (added = Queued(address)) != null));
        return added;
    }

    void Remove(ArchiveReader reader)
    {
        Gui.Run(() => CodeEmitter.Queue(Service, reader, (Flag)false));
        Assert.True(Gui.WaitFor(() => !LedgerWriter.entries.Contains(reader)));
    }

    [Fact]
    public void NewDownloadCommandOpensTheDialogWhoseNameFollowsTheAddressAndRefusesWhatItsSchemeTestDoesNotAllow()
    {
        using (var server = new LocalServer().File("/files/big.bin", new byte[1000]))
        {
            string address = server.Url("/files/big.bin");
            Gui.Run(() => { TabbedWindow.Pages.CurrentPage = 0; Gtk.Clipboard.Get(Gdk.Selection.Clipboard).Text = string.Empty; ((Contracts.Context)Gui.Main).ResetView(); });
            // The options menu item of the downloads tab, chosen as a click chooses it.
            Contracts.Argument command = Gui.Run(() => Widgets<Contracts.Argument>(((Contracts.Context)Gui.Main).Shell).First(item => item.GetItemId() == Converter2.FromEnum(Code.Code9)));
            Gui.Run(() => command.Activate());
            Gtk.Window dialog = null;
            Assert.True(Gui.WaitFor(() => (dialog = Gtk.Window.ListToplevels().FirstOrDefault(w => w.Visible && Widgets<Gtk.Entry>(w).Length == 2)) != null));
            Gui.Settle();
            // The address field above, the name field under it.
            Gtk.Entry[] fields = Gui.Run(() => Widgets<Gtk.Entry>(dialog).OrderBy(e => e.Parent.Allocation.Y).ToArray());
            // Typed one character at a time: the name follows the address while the user has not
            // given one of his own.
            Gui.Run(() => { int at = 0; foreach (char c in address) fields[0].InsertText(c.ToString(), ref at); });
            Assert.Equal("big.bin", Gui.Run(() => fields[1].Text));
            string confirm = Gui.Run(() => (string)Service.GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdXy));
            Gui.Click(Gui.Run(() => Widgets<Gtk.Button>(dialog).First(b => b.Label == confirm)), 1);
            // EvaluateState compares the scheme with hidden strings and refuses the address:
            // nothing reaches the service.
            Assert.True(Gui.WaitFor(() => !dialog.Visible));
            Thread.Sleep(500);
            Assert.Null(Queued(address));
            Assert.Empty(server.Requests);
        }
    }

    [Fact]
    public void ServiceAddsSavesListsPausesResumesAndRemovesADownload()
    {
        using (var server = new LocalServer().File("/service.bin", new byte[5000]))
        {
            ArchiveReader reader = Add(server.Url("/service.bin"), "service.bin");
            try
            {
                Assert.True(reader.Index > 0);
                Assert.True(Saved(reader));
                Assert.True(Gui.WaitFor(() => Listed(reader)));
                Assert.NotNull(LedgerWriter.Handler);
                Gui.Run(() => CodeEmitter.Commit(List, reader));
                Assert.True(Gui.WaitFor(() => reader.Mode == ErrorCodes.ItemState.Active));
                Gui.Run(() => CodeEmitter.Submit(Service, reader, (Flag)false));
                Assert.True(Gui.WaitFor(() => reader.Mode != ErrorCodes.ItemState.Active));
                Gui.Run(() => CodeEmitter.Commit(List, reader));
                Assert.True(Gui.WaitFor(() => reader.Mode == ErrorCodes.ItemState.Active && reader.CountItems() == 0));
                Gui.Settle();
                Remove(reader);
                Assert.True(Gui.WaitFor(() => !Listed(reader) && !Saved(reader)));
            }
            finally
            {
                if (LedgerWriter.entries.Contains(reader)) Remove(reader);
            }
        }
    }

    /// <summary>
    /// Opens the row menu of a listed download as a user does (the row activated, which Enter or
    /// a double click does) and returns its items.
    /// </summary>
    static Contracts.Argument[] RowMenu(ArchiveReader reader)
    {
        Assert.True(Gui.WaitFor(() => Listed(reader)));
        int row = Gui.Run(() => ClientRouter.Clients.FindIndex(r => ((Accessor<Resource, object>)r).c(ClientRouterKey) == reader));
        Gui.Run(() => ClientRouter.Host.ActivateRow(new Gtk.TreePath(new[] { row }), ClientRouter.Host.Columns[0]));
        Contracts.Argument[] items = null;
        Assert.True(Gui.WaitFor(() => (items = Gtk.Window.ListToplevels().Where(w => w.Visible && w.Type == Gtk.WindowType.Popup).SelectMany(w => Widgets<Contracts.Argument>(w)).ToArray()).Length > 0));
        return items;
    }

    [Fact]
    public void RowMenuOffersEveryCommandThatTheListHandles()
    {
        ArchiveReader reader = Add("http://127.0.0.1:9/" + Guid.NewGuid().ToString("N") + "/menu.bin", "menu.bin");
        try
        {
            // The cases of ClientRouter.ProcessCommand.
            var handled = new[] { Code.Code3, Code.Code11, Code.Code12, Code.Code13, Code.Code14, Code.Code15, Code.Code18, Code.Code20, Code.Code21, Code.Code25, Code.Code36, Code.Code44, Code.Code45, Code.Code46, Code.Code47, Code.Code55, Code.Code58, Code.Code59, Code.Code65, Code.Code70, Code.Code100, Code.Code109, Code.Code119, Code.Code127, Code.Code138 };
            Assert.Equal(handled.Select(code => Converter2.FromEnum(code)).OrderBy(id => id), RowMenu(reader).Select(item => item.GetItemId()).OrderBy(id => id));
        }
        finally
        {
            Remove(reader);
        }
    }

    [Fact]
    public void MarkColumnHeaderTicksEveryRowOfTheListThenClearsThem()
    {
        ArchiveReader first = Add("http://127.0.0.1:9/" + Guid.NewGuid().ToString("N") + "/first.bin", "first.bin");
        ArchiveReader second = Add("http://127.0.0.1:9/" + Guid.NewGuid().ToString("N") + "/second.bin", "second.bin");
        // The selection mode of the options menu, chosen as a click chooses it.
        Action selectionMode = () => Gui.Run(() => Widgets<Contracts.Argument>(((Contracts.Context)Gui.Main).Shell).First(item => item.GetItemId() == Converter2.FromEnum(Code.Code64)).Activate());
        Func<Gtk.TreeViewColumn> mark = () => ClientRouter.Host.Columns.FirstOrDefault(column => column.CellRenderers.Any(cell => cell is Gtk.CellRendererToggle));
        Func<ArchiveReader, bool> ticked = reader => ClientRouter.ClientPool.Pending.d(reader.Index);
        try
        {
            Gui.Run(() => { TabbedWindow.Pages.CurrentPage = 0; ((Contracts.Context)Gui.Main).ResetView(); });
            selectionMode();
            Assert.True(Gui.WaitFor(() => mark() != null && Listed(first) && Listed(second)));
            Gui.Run(() => mark().Click());
            Assert.True(Gui.WaitFor(() => ticked(first) && ticked(second)));
            Gui.Run(() => mark().Click());
            Assert.True(Gui.WaitFor(() => !ticked(first) && !ticked(second)));
        }
        finally
        {
            if ((bool)ClientRouter.ClientPool.IsCanceled) selectionMode();
            Remove(first);
            Remove(second);
        }
    }

    [Fact]
    public void RowMenuDeleteRemovesTheDownloadFromTheListAndItsFileFromTheDisk()
    {
        string file = Path.Combine(folder, "row.bin");
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        ArchiveReader reader = Add("http://127.0.0.1:9/" + Guid.NewGuid().ToString("N") + "/row.bin", "row.bin");
        try
        {
            Assert.True(File.Exists(file));
            Contracts.Argument delete = RowMenu(reader).First(i => i.GetItemId() == Converter2.FromEnum(Code.Code58));
            // The user moves to the item and presses Enter.
            Gui.Run(() => ((Gtk.MenuShell)delete.Parent).SelectItem(delete));
            Gui.Key(delete.Parent, Gdk.Key.Return);
            Assert.True(Gui.WaitFor(() => !LedgerWriter.entries.Contains(reader) && !Listed(reader)));
            Assert.False(File.Exists(file));
        }
        finally
        {
            if (LedgerWriter.entries.Contains(reader)) Remove(reader);
        }
    }

    [Fact]
    public void RequestOfTheEngineFetchesAServedFileByteForByteInRangedSegments()
    {
        var content = new byte[300007];
        new Random(3).NextBytes(content);
        using (var server = new LocalServer().File("/engine.bin", content))
        {
            string address = server.Url("/engine.bin");
            // The request RequestFactory.BuildRequest makes for an address (its first branch) on
            // the HttpClient path of WebFetcher.
            Func<AdapterScanner> request = () =>
            {
                var made = new AdapterScanner(address);
                made.IsLoaded = false;
                made.Reset();
                made.SetBufferSize(15000);
                made.SetRetryCount(15);
                made.SetCacheEnabled(true);
                return made;
            };
            AdapterScanner probe = request();
            CodeEmitter.DrainQueue(probe, new ArchiveReader(Service, 0));
            Assert.Equal(AdapterScanner.FirstCode, probe.GetStatus());
            long size = probe.GetContentLength();
            probe.uc();
            Assert.Equal(content.Length, size);
            string file = Path.Combine(folder, "engine.bin");
            using (var output = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                long part = size / 4;
                for (int slot = 0; slot < 4; slot++)
                {
                    long from = part * slot, to = slot == 3 ? size - 1 : part * (slot + 1) - 1;
                    AdapterScanner segment = request();
                    segment.AddHeader("Range", "bytes=" + from + "-" + to);
                    segment.Send();
                    Assert.Equal(AdapterScanner.SecondCode, segment.GetStatus());
                    output.Seek(from, SeekOrigin.Begin);
                    segment.GetResponse().CopyTo(output);
                    segment.uc();
                }
            }
            Assert.Equal(content, File.ReadAllBytes(file));
            Assert.Equal(4, server.Requests.Count(r => r.Contains("bytes=")));
        }
    }

    [Fact]
    public void RequestOfTheEngineGivesTheBodyAndTheContentTypeOfItsAnswer()
    {
        using (var server = new LocalServer().Page("/page.html", "<p>page</p>"))
        {
            var request = new AdapterScanner(server.Url("/page.html"));
            request.IsLoaded = false;
            request.Reset();
            request.Send();
            Assert.Equal("text/html", (string)request.FindHeaderValue("content-type"));
            using (var body = new StreamReader(request.GetContentStream())) Assert.Equal("<p>page</p>", body.ReadToEnd());
            request.uc();
        }
    }

    [Fact]
    public void RawSocketClientAsksWithTheQueryAndClosesAConnectionThatStaysSilent()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            var client = new RawSocketHttpClient(new System.Net.Http.HttpClientHandler());
            client.Timeout = TimeSpan.FromSeconds(1);
            string address = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/file.bin?part=2";
            // The server takes the connection and never answers: the request fails at the
            // receive timeout, and its connection is closed.
            Assert.ThrowsAny<Exception>(() => client.ExecuteRequest(new Uri(address), System.Net.Http.HttpCompletionOption.ResponseHeadersRead));
            using (var peer = listener.AcceptTcpClient())
            {
                peer.ReceiveTimeout = 5000;
                var sent = new MemoryStream();
                peer.GetStream().CopyTo(sent);
                Assert.Contains("/file.bin?part=2", System.Text.Encoding.ASCII.GetString(sent.ToArray()));
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void FormatsSizesDurationsClockTimesAndBigEndianNumbers()
    {
        // The unit is the largest one the size strictly exceeds (the unit texts are hidden
        // strings, so sizes are told apart by the texts they share).
        Func<long, string> size = bytes => (string)ValueConverter.FormatByteSize(bytes);
        Assert.StartsWith("1024", size(1024));
        Assert.Equal(size(0).Substring(1), size(1024).Substring(4));
        Assert.Equal(size(1025), size(1048576));
        Assert.NotEqual(size(1048576), size(1048577));
        Assert.Equal(size(1048577), size(1073741824));
        Assert.NotEqual(size(1073741824), size(1073741825));
        Assert.NotEqual(size(0).Substring(1), size(-1));
        // A duration is the time times its scale.
        Assert.Equal((string)ValueConverter.FormatDuration(2000, 1.0), (string)ValueConverter.FormatDuration(4000, 0.5));
        Assert.Equal((string)ValueConverter.FormatScaled(65000, 1.0), (string)ValueConverter.FormatScaled(130000, 0.5));
        string clock = (string)ValueConverter.FormatClock((25 * 3600 + 20 * 60 + 30) * 1000L);
        Assert.True(clock.IndexOf("25") < clock.IndexOf("20") && clock.IndexOf("20") < clock.LastIndexOf("30"), clock);
        // Big-endian numbers read each byte unsigned.
        Assert.Equal(258, ValueConverter.ReadShort(new byte[] { 1, 2 }));
        Assert.Equal(4294967294L, ValueConverter.ReadInt32(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }));
        Assert.Equal(long.MinValue + 0xFF, ValueConverter.ReadLong(new byte[] { 0x80, 0, 0, 0, 0, 0, 0, 0xFF }, 8));
        Assert.Equal(0xFF000080L, ValueConverter.ReadInt32Array(new[] { 0x1FF, 0, 0, 0x80 }));
        Assert.Equal(0x80FFL, ValueConverter.ReadBitsLong(new[] { 0x80, -1 }, 2));
        Assert.Equal(new byte[] { 1, 2 }, ValueConverter.IntToBytes(258, 2));
        Assert.Equal(-2L, ValueConverter.ReadLong(ValueConverter.LongToBytes(-2L, 8), 8));
        var length = new int[1];
        Assert.Equal(128L, ValueConverter.DecodeVarint(new byte[] { 0x81, 0x00 }, 0, length));
        Assert.Equal(2, length[0]);
    }

    [Fact]
    public void LabelPaintOfAFailedStateTakesTheFaceOfTheLastBranchNotTheIdleOne()
    {
        // Idle labels get the plain face; every state past idle and loading, failed as ready,
        // gets the bold one.
        Assert.False(LabelFactory.Create(0, LabelFactory.StateIdle, 14).Canvas.Typeface.Bold);
        Assert.True(LabelFactory.Create(0, LabelFactory.StateFailed, 14).Canvas.Typeface.Bold);
    }

    [Fact]
    public void NameOfANewDownloadIsNumberedWhenTakenOnDiskOrByAQueuedDownload()
    {
        // The file name and the folder are joined with a hidden separator; a name already used is
        // found again under it.
        string separator = StringDecoder.LookupPrimary(1, null, 1138035152);
        Resource first = CodeEmitter.ResolveWithLogging((Resource)folder, (Resource)"movie", null);
        Assert.Contains("001", (string)first);
        Assert.NotEqual("movie", (string)first);
        var queued = new ClientTable<Resource, ArchiveReader>();
        queued.Set((Resource)(folder + separator + (string)first), new ArchiveReader(Service, 0));
        Resource second = CodeEmitter.ResolveWithLogging((Resource)folder, (Resource)"movie", queued);
        Assert.Equal(((string)first).Replace("001", "002"), (string)second);
        File.WriteAllBytes(folder + separator + (string)second, new byte[0]);
        try
        {
            Assert.Equal(((string)first).Replace("001", "003"), (string)CodeEmitter.ResolveWithLogging((Resource)folder, (Resource)"movie", queued));
        }
        finally
        {
            File.Delete(folder + separator + (string)second);
        }
    }

    [Fact]
    public void SchemeTestRefusesAnAddressItDoesNotAllowWithANoticeNamingIt()
    {
        Gtk.Window main = Gui.Run(() => (Gtk.Window)((Contracts.Context)Gui.Main).Shell);
        Func<Gtk.Window> notice = () => Gtk.Window.ListToplevels().FirstOrDefault(w => w.Type == Gtk.WindowType.Popup && w.Visible && w.Child is Gtk.VBox);
        Gui.Run(() => { App.Core.AppContext.MainWindow = main; main.Present(); });
        Assert.True(Gui.WaitFor(() => main.IsActive));
        foreach (string address in new[] { "ftp://127.0.0.1/a.bin", "file:///etc/hostname" })
        {
            Assert.False((bool)Gui.Run(() => CodeEmitter.EvaluateState(Service, (Resource)address)));
            Assert.True(Gui.WaitFor(() => notice() != null && Widgets<App.Ui.CustomTextView>(notice()).Any(t => t.Buffer.Text.Contains(address))));
            Assert.True(Gui.WaitFor(() => notice() == null, 8000));
        }
    }

    [Fact]
    public void SegmentsSplitFillGapsCutWhatTheyOverlapAndComeBackFromTheLedger()
    {
        string file = Path.Combine(folder, "parts.bin");
        Func<long, long, long, ArchiveReader, int, Downloader> segment = (start, end, done, owner, slot) =>
            new Downloader(null, (Resource)file, Service, start, end, done, slot, 4096, start, owner);
        Func<ArchiveReader> download = () =>
        {
            var made = new ArchiveReader(Service, 0);
            made.Channel = (Resource)"http://127.0.0.1:9/parts.bin";
            made.Position = 1000;
            made.Advance(ErrorCodes.ItemState.Opened, (Flag)false);
            return made;
        };
        // The segments made here have no thread (they only cover their range); a segment that
        // BuildSegment starts is stopped at once (its request would stop at BuildRequest).
        var reader = download();
        // Gaps: the first byte no segment covers, up to the next segment or the end of the file.
        reader.Items = new[] { segment(0, 299, 0, reader, 0), segment(600, 999, 0, reader, 1) };
        Chunk gap = reader.BuildRange();
        Assert.Equal(300, gap.Offset);
        Assert.Equal(600, gap.Length);
        reader.BuildSegment(2, -1, -1, gap.Offset, gap.Length);
        reader.Items[2].Finish((Flag)true);
        Assert.Equal(300, reader.Items[2].StartOffset);
        Assert.Equal(599, reader.Items[2].EndOffset);
        Assert.Null(reader.BuildRange());
        reader.Items = new[] { segment(0, 299, 0, reader, 0) };
        Assert.Equal(300, reader.BuildRange().Offset);
        Assert.Equal(999, reader.BuildRange().Length);
        // A split takes the second half of what the segment still has to fetch; once it has data
        // the segment it came from ends just before it.
        reader = download();
        reader.Items = new[] { segment(0, 999, 200, reader, 0) };
        reader.BuildSegment(1, 0, 0, -1, -1);
        reader.Items[1].Finish((Flag)true);
        Assert.Equal(600, reader.Items[1].StartOffset);
        Assert.Equal(999, reader.Items[1].EndOffset);
        reader.MergeSegments(1);
        Assert.Equal(599, reader.Items[0].EndOffset);
        // A run restored from the ledger starts the saved segments only: one that had fetched its
        // whole range covers it without a thread, one that had not goes on from where it was.
        reader = download();
        reader.Items = new Downloader[2];
        reader.Items2 = new ItemList<Bounds> { new Bounds(500, 499, 500, 0), new Bounds(600, 999, 100, 500) };
        for (int slot = 0; slot < 3; slot++) reader.BuildSegment(slot, -1, -1, -1, -1);
        reader.Items[1].Finish((Flag)true);
        Assert.True((bool)reader.Items[0].Succeeded && !(bool)reader.Items[0].Resuming);
        Assert.Equal(500, reader.Items[1].Mark);
        Assert.Equal(100, reader.Items[1].GetBytesDone());
        Assert.Equal(2, reader.Items.Count(item => item != null));
        // A paused download starts no segment.
        reader.Advance(ErrorCodes.ItemState.Active, (Flag)false);
        int places = reader.Items.Length;
        reader.BuildSegment(places, 1, 1, -1, -1);
        Assert.Equal(places, reader.Items.Length);
    }

    [Fact]
    public void SplitWhileFinishedSegmentsLeaveTheTableHalvesTheChosenSegmentWhenItIsLastOrStopping()
    {
        // A segment with its data flowing and no thread; a done one has fetched its whole range.
        Func<ArchiveReader, long, long, bool, bool, Downloader> part = (owner, start, end, done, stopping) =>
        {
            var made = new Downloader(null, (Resource)Path.Combine(folder, "compact.bin"), Service, start, end, 0, 0, 4096, start, owner);
            made.Resuming = (Flag)false;
            made.Retrieved = (Flag)true;
            made.Finished = made.Succeeded = (Flag)done;
            made.Seeking = (Flag)stopping;
            return made;
        };
        bool nesting = (bool)StringTable2.EnableNesting;
        StringTable2.EnableNesting = (Flag)true;
        try
        {
            // The first segment ends; the one with the most left is split, also when it is the
            // last of the table or is stopping.
            foreach (bool stopping in new[] { false, true })
            {
                var reader = new ArchiveReader(Service, 0);
                reader.Position = 1000;
                reader.Depth = 4;
                reader.Guard2 = (Flag)true;
                reader.Advance(ErrorCodes.ItemState.Opened, (Flag)false);
                Downloader chosen = part(reader, 300, 799, false, stopping);
                reader.Items = new[] { part(reader, 0, 299, true, false), chosen }.Concat(stopping ? new[] { part(reader, 800, 999, false, false) } : new Downloader[0]).ToArray();
                reader.CopyEntries(0);
                foreach (Downloader item in reader.Items) if (item != null) item.Finish((Flag)true);
                Assert.Same(chosen, reader.Items[0]);
                Assert.Equal(550, reader.Items[1].StartOffset);
                Assert.Equal(799, reader.Items[1].EndOffset);
            }
        }
        finally
        {
            StringTable2.EnableNesting = (Flag)nesting;
        }
    }

    [Fact]
    public void ProgressBarKeepsOnePartPerStartAndShowsNothingOfAnUnknownSize()
    {
        Resource startKey = EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(6, 1286138615, null), 119, '&');
        Resource endKey = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(3, null, 1138036536), 825, 'ͨ');
        var reader = new ArchiveReader(Service, 0);
        reader.Position = 1000;
        // Parts that start at 50 %, at 0 % and at 50 % again: the third one is not drawn.
        reader.Items = new[] { 500L, 0L, 500L }.Select((mark, slot) => new Downloader(null, null, Service, mark, mark + 499, 100, slot, 4096, mark, reader)).ToArray();
        var bar = CodeEmitter.ComputePercentages(reader, (Flag)true);
        Assert.Equal(new[] { 0, 1 }, bar.Entries().Select(range => range.Key).OrderBy(slot => slot));
        Assert.Equal(0, ((Accessor<Resource, object>)bar.i(1)).c(startKey));
        Assert.Equal(10, ((Accessor<Resource, object>)bar.i(1)).c(endKey));
        // With the size unknown, neither the bytes done nor the space reserved fill any of the bar.
        reader = new ArchiveReader(Service, 0);
        reader.Counter = 100;
        Assert.Equal(0, ((Accessor<Resource, object>)CodeEmitter.ComputePercentages(reader, (Flag)false).i(0)).c(endKey));
        reader.Extra2 = (Flag)true;
        reader.Delay = 100;
        Assert.Equal(0, ((Accessor<Resource, object>)CodeEmitter.ComputePercentages(reader, (Flag)false).i(0)).c(endKey));
    }

    [Fact]
    public void RetryWaitsLongerAfterEachRefusalAndStopsAtTheFirstAnswer()
    {
        using (var server = new LocalServer().Busy("/busy.bin", 1, 503, new byte[10]).File("/ready.bin", new byte[10]))
        {
            foreach (string path in new[] { "/busy.bin", "/ready.bin" })
            {
                var request = new AdapterScanner(server.Url(path));
                var clock = Stopwatch.StartNew();
                CodeEmitter.DrainQueue(request, new ArchiveReader(Service, 0));
                clock.Stop();
                Assert.Equal(AdapterScanner.FirstCode, request.GetStatus());
                request.uc();
                int tries = server.Requests.Count(r => r.Contains(path));
                Assert.Equal(path == "/busy.bin" ? 2 : 1, tries);
                // The first wait is one to two seconds; an answer at once is not waited on.
                Assert.True(path == "/busy.bin" ? clock.ElapsedMilliseconds >= 1000 : clock.ElapsedMilliseconds < 1000, path + " " + clock.ElapsedMilliseconds);
            }
        }
    }

    [Fact]
    public void LimitsOfQueuedAndRunningDownloadsHold()
    {
        // Downloads that count as running (the service's queue holds them; none of them has a
        // thread).
        var running = Enumerable.Range(0, 100).Select(i =>
        {
            var fake = new ArchiveReader(Service, 0);
            fake.Channel = (Resource)("http://127.0.0.1:9/running" + i);
            fake.Header = (Resource)("running" + i);
            fake.Advance(ErrorCodes.ItemState.Opened, (Flag)false);
            return fake;
        }).ToList();
        var waiting = new ArchiveReader(Service, 0);
        waiting.Channel = (Resource)"http://127.0.0.1:9/waiting.bin";
        waiting.Header = (Resource)"waiting.bin";
        waiting.all = (Resource)folder;
        waiting.Advance(ErrorCodes.ItemState.Active, (Flag)false);
        lock (LedgerWriter.syncRoot) { LedgerWriter.entries.AddRange(running); LedgerWriter.entries.Add(waiting); }
        try
        {
            // The service starts a download put back in the queue only below its limit.
            int limit = LedgerWriter.SelectActive().Count;
            Gui.Run(() => LedgerWriter.Host.TraverseNode(waiting, limit));
            Assert.Equal(ErrorCodes.ItemState.Ready, waiting.Mode);
            // The list sends no parallel download while the running ones reach Latches.gz.
            var record = new ArchiveReader(Service, 0);
            record.Channel = (Resource)"http://127.0.0.1:9/limit-parallel.bin";
            record.Header = record.Alias = (Resource)"limit-parallel.bin";
            record.Kind = ArchiveReader.Cursor2.Parallel;
            Gui.Run(() => List.CheckDownloadState(record));
            Thread.Sleep(500);
            Assert.Null(Queued("http://127.0.0.1:9/limit-parallel.bin"));
        }
        finally
        {
            lock (LedgerWriter.syncRoot) { foreach (var fake in running) LedgerWriter.entries.Remove(fake); LedgerWriter.entries.Remove(waiting); }
            // The download put back in the queue was saved; it leaves the ledger again.
            Gui.Run(() => waiting.Advance(ErrorCodes.ItemState.Empty, (Flag)true));
            Assert.True(Gui.WaitFor(() => !Saved(waiting)));
        }
    }

    [Fact]
    public void ConfirmedDownloadWaitsWhileTheQueuedAndRunningOnesReachTheLimitAndStartsUnderIt()
    {
        int saved = Gui.Run(() => Latches.gs(Service));
        Action<int> limit = value => Gui.Run(() => Contracts.HandleSource.Shared.Edit().r((Resource)"Latches.gs", (Resource)value.ToString()).qh());
        var running = new ArchiveReader(Service, 0);
        running.Channel = (Resource)"http://127.0.0.1:9/running.bin";
        running.Advance(ErrorCodes.ItemState.Opened, (Flag)false);
        string address = "http://127.0.0.1:9/" + Guid.NewGuid().ToString("N") + "/confirmed.bin";
        Func<ArchiveReader> confirmed = () =>
        {
            var record = new ArchiveReader(Service, 0);
            record.Channel = (Resource)address;
            record.all = record.Location = (Resource)folder;
            record.Header = record.Alias = (Resource)"confirmed.bin";
            return record;
        };
        limit(1);
        lock (LedgerWriter.syncRoot) LedgerWriter.entries.Add(running);
        try
        {
            Assert.Equal(1, Gui.Run(() => Latches.gs(Service)));
            Gui.Run(() => List.CheckDownloadState(confirmed()));
            Thread.Sleep(500);
            Assert.Null(Queued(address));
            lock (LedgerWriter.syncRoot) LedgerWriter.entries.Remove(running);
            Gui.Run(() => List.CheckDownloadState(confirmed()));
            ArchiveReader started = null;
            Assert.True(Gui.WaitFor(() => (started = Queued(address)) != null));
            Remove(started);
        }
        finally
        {
            lock (LedgerWriter.syncRoot) LedgerWriter.entries.Remove(running);
            limit(saved);
        }
    }

    [Fact]
    public void ServiceTakesThePowerAndNetworkLocksThroughItsSessionAndGivesThemBack()
    {
        Func<string, object> session = name => typeof(SessionManager).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        Gui.Run(() => LedgerWriter.SetLocked((Flag)true));
        var network = (Collection)session("collection");
        var power = (Factory.Store)session("store");
        Assert.True(network.IsHeld() && power.r());
        Gui.Run(() => LedgerWriter.SetLocked((Flag)false));
        Assert.False(network.IsHeld() || power.r());
    }
}
