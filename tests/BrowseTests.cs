using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Core;
using App.Pages;
using Xunit;
using Resource = App.Core.TextValue;

/// <summary>
/// Browse and fetch (J20-J24): the folder chooser, thumbnails, the page link harvester, the
/// browser page and the options menu, used as the program joins them. Pages and files come from
/// a LocalServer on 127.0.0.1.
/// </summary>
public class BrowseTests : IDisposable
{
    public void Dispose() => Gui.HideAll();

    /// <summary>A window that opens others for a result and keeps the last one it got.</summary>
    class Caller : Contracts.Context
    {
        public int Code = int.MinValue;
        public Interop.ConfigSource Data;
        public override void y(int requestCode, int resultCode, Interop.ConfigSource data) { Code = resultCode; Data = data; }
    }

    static string NewFolder(string name)
    {
        string folder = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    static void Picture(string path, int width, int height)
    {
        using (var bitmap = new System.Drawing.Bitmap(width, height))
        {
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap)) graphics.Clear(System.Drawing.Color.Red);
            bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
        }
    }

    static List<T> All<T>(Gtk.Widget root) where T : Gtk.Widget
    {
        var found = new List<T>();
        if (root is T) found.Add((T)root);
        if (root is Gtk.Container) foreach (Gtk.Widget child in ((Gtk.Container)root).Children) found.AddRange(All<T>(child));
        return found;
    }

    static T Shown<T>() where T : Contracts.Context =>
        Gtk.Window.ListToplevels().OfType<Contracts.Handle>().Where(window => window.Visible).Select(window => window.Owner).OfType<T>().LastOrDefault();

    static FolderView Layout(ItemViewer chooser) => (FolderView)typeof(ItemViewer).GetField("layout", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chooser);

    static string Title(ItemViewer chooser) => All<Gtk.Entry>(chooser.Content).First().Text;

    static string[] Rows(ItemViewer chooser) => Enumerable.Range(0, chooser.host.RowCount).Select(row => Path.GetFileName((string)chooser.host.GetValue(row, 1))).ToArray();

    static void Open(ItemViewer chooser, string name)
    {
        Gui.Run(() =>
        {
            Gtk.TreeIter row;
            chooser.host.Model.GetIterFromString(out row, Array.IndexOf(Rows(chooser), name).ToString());
            ((Gtk.TreeView)chooser.host).Selection.SelectIter(row);
        });
        Gui.Key(chooser.host, Gdk.Key.Return);
    }

    static FolderChooser OpenChooser(Contracts.Context caller, string folder, bool ticks)
    {
        var intent = new Interop.ConfigSource((Interop.Context2)caller, new Interop.IValueSource2(typeof(FolderChooser)));
        intent.Data = new Interop.IHandle(folder);
        if (ticks) intent.v(StringDecoder.LookupPrimary(5, null, 1138036213), true);
        return (FolderChooser)Contracts.Context.Launch(intent, caller, App.Pages.u.ErrorCodes.AlphaCode);
    }

    /// <summary>The program ships no file type table (its place is a hidden path): the test gives the types it uses.</summary>
    static void KnowPictures()
    {
        Assert.NotNull(Gui.Main);
        Gui.Run(() => ImageHelpers.GetInstance(null).entries.Put("png", "image/png"));
    }

    [Fact]
    public void ChooserFromTheSettingsGoesIntoAFolderAndBackAndStoresThePickedOne()
    {
        string folder = NewFolder("chooser");
        Directory.CreateDirectory(Path.Combine(folder, "alpha", "inner"));
        Directory.CreateDirectory(Path.Combine(folder, "beta"));
        File.WriteAllText(Path.Combine(folder, "note.txt"), "x");
        var main = (Contracts.Context)Gui.Main;
        Resource before = Gui.Run(() => Latches.GetOptionsText((Interop.Context2)main));
        MainWindow settings = null;
        Contracts.ITextTarget row = null;
        try
        {
            Gui.Run(() =>
            {
                Latches.SetOptionsText((Interop.Context2)main, folder);
                settings = (MainWindow)Contracts.Context.Launch(new Interop.ConfigSource((Interop.Context2)main, new Interop.IValueSource2(typeof(MainWindow))), main, -1);
                row = settings.FindPreference(StringDecoder.LookupSecondary(4, 1186527736, 18));
                for (int section = 0; row.Widget?.Parent == null; section++) settings.c(section);
            });
            Gui.Click((Gtk.Widget)row.y, 1);
            FolderChooser chooser = Gui.Run(() => Shown<FolderChooser>());
            Assert.NotNull(chooser);
            Gui.Run(() =>
            {
                Assert.Equal(folder, Title(chooser));
                Assert.Equal(new[] { "alpha", "beta", "note.txt" }, Rows(chooser).OrderBy(name => name));
            });
            Open(chooser, "alpha");
            Gui.Run(() => Assert.Equal(new[] { "inner" }, Rows(chooser)));
            Gui.Key(chooser.host, Gdk.Key.Escape);
            Gui.Run(() => Assert.Equal(folder, Title(chooser)));
            Open(chooser, "alpha");
            Gui.Run(() =>
            {
                Assert.Equal(Path.Combine(folder, "alpha"), Title(chooser));
                // Menu command 1 of the chooser's menu returns the folder shown.
                var command = (Contracts.Argument)All<Gtk.MenuBar>(chooser.Content).Single().Children[0];
                Assert.Equal(1, command.ItemId);
                command.Activate();
            });
            Assert.True(Gui.WaitFor(() => (string)Latches.cx(settings) == Path.Combine(folder, "alpha")));
            Gui.Run(() =>
            {
                Assert.True(chooser.IsFinished);
                Assert.Equal(Path.Combine(folder, "alpha"), row.Caption.Text);
            });
        }
        finally
        {
            Gui.Run(() => { Latches.SetOptionsText((Interop.Context2)main, before); settings?.Finish(); });
        }
    }

    [Fact]
    public void ChooserReturnsTheTickedFilesOrNothing()
    {
        string folder = NewFolder("ticks");
        foreach (string name in new[] { "a.txt", "b.txt", "c.txt" }) File.WriteAllText(Path.Combine(folder, name), name);
        var caller = Gui.Run(() => new Caller());
        FolderChooser chooser = Gui.Run(() => OpenChooser(caller, folder, true));
        // The table reports a tick of its check column to its adapter.
        Gui.Run(() => { Layout(chooser).Apply(Array.IndexOf(Rows(chooser), "c.txt"), (Flag)true); Layout(chooser).Apply(Array.IndexOf(Rows(chooser), "a.txt"), (Flag)true); });
        Gui.Click(All<Contracts.ButtonControl>(chooser.Content)[1], 1);
        Assert.True(Gui.WaitFor(() => caller.Code == CodeConstants.ValueCd));
        var ticked = (Resource[])((Interop.ActionParams)caller.Data.t()).p(StringTable.DecodeString(typeof(ContainerHelpers), null, 422492058, 5));
        Assert.Equal(new[] { "a.txt", "c.txt" }, ticked.Select(path => Path.GetFileName((string)path)).OrderBy(name => name));

        caller.Code = int.MinValue;
        chooser = Gui.Run(() => OpenChooser(caller, folder, false));
        Gui.Run(() => chooser.ResolveTarget(new Contracts.Argument(0, 2, 0, "2")));
        Assert.True(Gui.WaitFor(() => caller.Code == CodeConstants.ValueCd));
        Assert.Null(((Interop.ActionParams)caller.Data.t()).p(StringHelper.DecodeCachedString(null, '\u0004', 649110731, 8)));
        Gui.Run(() => Assert.True(chooser.IsFinished));
    }

    [Fact]
    public void ChooserWithNothingTickedStaysOpenAndAnswersNothing()
    {
        string folder = NewFolder("noticks");
        File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
        // The program's main window is open, so the chooser is not the window that ends the program.
        Assert.NotNull(Gui.Main);
        var caller = Gui.Run(() => new Caller());
        FolderChooser chooser = Gui.Run(() => OpenChooser(caller, folder, true));
        Gui.Click(All<Contracts.ButtonControl>(chooser.Content)[1], 1);
        Gui.Settle();
        Gui.Run(() =>
        {
            Assert.False(chooser.IsFinished);
            Assert.Equal(int.MinValue, caller.Code);
            chooser.Finish();
        });
    }

    [Fact]
    public void ChooserKeepsFoldersApartFromFilesEachByNameAndDropsMissingEntries()
    {
        string folder = NewFolder("sort");
        var nodes = new List<INode>();
        foreach (string name in new[] { "b.txt", "d", "a.txt", "c" })
        {
            string path = Path.Combine(folder, name);
            if (name.Contains('.')) File.WriteAllText(path, name); else Directory.CreateDirectory(path);
            nodes.Add(new NodeWrapper(path));
        }
        nodes.Insert(1, null);
        var caller = Gui.Run(() => new Caller());
        FolderChooser chooser = Gui.Run(() => OpenChooser(caller, folder, false));
        Gui.Run(() =>
        {
            chooser.ShowItems(nodes.ToArray(), (Flag)false);
            var rows = ((Interop.ItemList<Interop.PropertyBag>)typeof(ItemViewer).GetField("items", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chooser)).Select(row => (Interop.Accessor<Resource, object>)row).ToList();
            string[] names = rows.Select(row => Path.GetFileName((string)(Resource)row.c(StringDecoder.LookupSecondary(6, 1186527114, 4)))).ToArray();
            // The null entry is dropped; a row keeps the position of its entry in the input.
            Assert.Equal(4, names.Length);
            Assert.Equal(new[] { 0, 2, 3, 4 }, rows.Select(row => (int)row.c(NativeBridge.DecodeString(6, 1286139718, null))).OrderBy(index => index));
            // Folders and files each form one run, ordered by name inside it.
            string[] kinds = names.Select(name => name.Contains('.') ? "file" : "folder").ToArray();
            Assert.Equal(1, Enumerable.Range(1, 3).Count(index => kinds[index] != kinds[index - 1]));
            Assert.Equal(new[] { "a.txt", "b.txt" }, names.Where(name => name.Contains('.')));
            Assert.Equal(new[] { "c", "d" }, names.Where(name => !name.Contains('.')));
            chooser.Finish();
        });
    }

    [Fact]
    public void ListedPicturesGetSmallThumbnailsDecodedOnceAndCachedOnDisk()
    {
        string folder = NewFolder("thumbs");
        Picture(Path.Combine(folder, "pic.png"), 400, 300);
        File.WriteAllText(Path.Combine(folder, "doc.xyz"), "x");
        KnowPictures();
        var caller = Gui.Run(() => new Caller());
        FolderChooser chooser = Gui.Run(() => OpenChooser(caller, folder, false));
        int picture = Gui.Run(() => Array.IndexOf(Rows(chooser), "pic.png"));
        Assert.True(Gui.WaitFor(() => chooser.host.GetValue(picture, 0) is Gdk.Pixbuf));
        Gui.Run(() =>
        {
            var shown = (Gdk.Pixbuf)chooser.host.GetValue(picture, 0);
            Assert.Equal(48, shown.Width);
            Assert.Equal(36, shown.Height);
            Assert.Null(chooser.host.GetValue(1 - picture, 0));
            // The decoded picture, 1/4 of the file's size, is kept in the thumbnail cache folder.
            string cacheFolder = (string)(Resource)typeof(ResourceLoader).GetField("cachePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            string cached = Path.Combine(cacheFolder, (string)ResourceLoader.CombinePath(Path.Combine(folder, "pic.png")));
            using (var copy = System.Drawing.Image.FromFile(cached)) Assert.Equal(new System.Drawing.Size(100, 75), copy.Size);
            chooser.Finish();
        });
    }

    [Fact]
    public void ThumbnailReachesOnlyTheRowStillWaitingForItAndComesFromMemoryNext()
    {
        string folder = NewFolder("memory");
        string key = Path.Combine(folder, "pic.png");
        Picture(key, 200, 200);
        KnowPictures();
        var main = (Interop.Context2)(Contracts.Context)Gui.Main;
        ResourceLoader loader = Gui.Run(() => new ResourceLoader(main, 48) { AllowFallback = (Flag)true });
        try
        {
            Contracts.IHandler moved = null, waiting = null, off = null;
            Gui.Run(() =>
            {
                moved = new Contracts.IHandler(main);
                moved.SetTag("another row's file");
                loader.ProcessRequest(key, moved, (Flag)true);
            });
            var cache = (Interop.Accessor<Resource, Contracts.Converter>)typeof(ResourceLoader).GetField("cache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(loader);
            Assert.True(Gui.WaitFor(() => cache.b((Resource)key)));
            Gui.Settle();
            Gui.Run(() =>
            {
                Assert.Null(moved.Pixbuf);
                // The next request for the key is answered at once, from memory.
                waiting = new Contracts.IHandler(main);
                waiting.SetTag(key);
                loader.ProcessRequest(key, waiting, (Flag)true);
                Assert.Equal(100, waiting.Pixbuf.Width);
                // With loading switched off the placeholder answers.
                loader.IsEnabled = (Flag)false;
                off = new Contracts.IHandler(main);
                loader.ProcessRequest(key, off, (Flag)true);
                Assert.NotNull(off.Pixbuf);
                Assert.NotEqual(100, off.Pixbuf.Width);
            });
        }
        finally
        {
            loader.StopWorker();
        }
    }

    static T Field<T>(Type type, object owner, string name) => (T)type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);

    /// <summary>The thread of the loader's worker, which shows when it waits for the pending stack's lock.</summary>
    static System.Threading.Thread WorkerThreadOf(ResourceLoader loader) => Field<System.Threading.Thread>(typeof(WorkerThread), Field<object>(typeof(ResourceLoader), loader, "worker"), "thread");

    static bool Waits(System.Threading.Thread thread) => (thread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0;

    /// <summary>A thumbnail loader as the chooser makes it, with its pending stack and its memory cache.</summary>
    static ResourceLoader Loader(out ResourceLoader.RequestQueue queue, out Interop.Accessor<Resource, Contracts.Converter> cache)
    {
        KnowPictures();
        var main = (Interop.Context2)(Contracts.Context)Gui.Main;
        ResourceLoader loader = Gui.Run(() => new ResourceLoader(main, 48) { AllowFallback = (Flag)true });
        queue = Field<ResourceLoader.RequestQueue>(typeof(ResourceLoader), loader, "queue");
        cache = Field<Interop.Accessor<Resource, Contracts.Converter>>(typeof(ResourceLoader), loader, "cache");
        return loader;
    }

    static Contracts.IHandler Row() => Gui.Run(() => new Contracts.IHandler((Interop.Context2)(Contracts.Context)Gui.Main));

    [Fact]
    public void ThumbnailWorkerTakesARequestMadeAsItTurnsToWaitAndGoesOnWhenOneIsWithdrawn()
    {
        string folder = NewFolder("pending");
        string first = Path.Combine(folder, "first.png"), second = Path.Combine(folder, "second.png");
        Picture(first, 200, 200);
        Picture(second, 200, 200);
        ResourceLoader.RequestQueue idleQueue, queue;
        Interop.Accessor<Resource, Contracts.Converter> idleCache, cache;
        ResourceLoader idle = Loader(out idleQueue, out idleCache), loader = Loader(out queue, out cache);
        Contracts.IHandler row = Row();
        try
        {
            // The running worker has found the stack empty and waits for its lock, to wait for a
            // push: the request pushed meanwhile is served.
            lock (idleQueue.Pending)
            {
                Field<Interop.Dispatcher2>(typeof(ResourceLoader), idle, "worker").x();
                Assert.True(Gui.WaitFor(() => Waits(WorkerThreadOf(idle))));
                idle.ProcessRequest(first, Row(), (Flag)true);
            }
            Assert.True(Gui.WaitFor(() => idleCache.b((Resource)first)));
            // Holding the stack's lock stops the worker just before it takes the row's request.
            lock (queue.Pending)
            {
                loader.ProcessRequest(first, row, (Flag)true);
                Assert.True(Gui.WaitFor(() => Waits(WorkerThreadOf(loader))));
                // A withdrawal on another thread waits for the lock too.
                var withdrawal = System.Threading.Tasks.Task.Run(() => queue.RemoveRequests(row));
                Assert.False(withdrawal.Wait(500));
                Assert.Equal(1, queue.Pending.Count());
                queue.RemoveRequests(row);
            }
            // The worker finds the stack empty and serves the next request.
            loader.ProcessRequest(second, Row(), (Flag)true);
            Assert.True(Gui.WaitFor(() => cache.b((Resource)second)));
            Assert.False(cache.b((Resource)first));
        }
        finally
        {
            idle.StopWorker();
            loader.StopWorker();
        }
    }

    [Fact]
    public void DecodingAPictureLeavesItsFileClosed()
    {
        string path = Path.Combine(NewFolder("closed"), "pic.png");
        Picture(path, 300, 200);
        Assert.Equal(150, ResourceLoader.BuildDocument(new Interop.AppOptions(path), 70).Width);
        // No reader is left open on the file: it opens for writing with no sharing.
        new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    [Fact]
    public void PicturesAreHalvedWhileBothSidesStayAtLeastTheMinimum()
    {
        string folder = NewFolder("scale");
        foreach (var size in new[] { new[] { 1000, 800, 125, 100 }, new[] { 280, 139, 280, 139 }, new[] { 141, 300, 70, 150 } })
        {
            string path = Path.Combine(folder, size[0] + "x" + size[1] + ".png");
            Picture(path, size[0], size[1]);
            Contracts.Converter picture = ResourceLoader.BuildDocument(new Interop.AppOptions(path), 70);
            Assert.Equal(size[2], picture.Width);
            Assert.Equal(size[3], picture.Height);
        }
    }

    [Fact]
    public void ServedPictureIsFetchedAndDecoded()
    {
        string folder = NewFolder("served");
        Picture(Path.Combine(folder, "pic.png"), 640, 480);
        KnowPictures();
        using (var server = new LocalServer().File("/pic.png", File.ReadAllBytes(Path.Combine(folder, "pic.png")), "image/png"))
        {
            var main = (Interop.Context2)(Contracts.Context)Gui.Main;
            ResourceLoader loader = Gui.Run(() => new ResourceLoader(main, 48));
            Contracts.Converter picture = loader.FetchDocument(server.Url("/pic.png"));
            Assert.Equal(new[] { "GET /pic.png " }, server.Requests);
            Assert.Equal(640, picture.Width);
            Assert.Equal(480, picture.Height);
        }
    }

    [Fact]
    public void PageHarvestStopsAtTheRequestSchemeCheck()
    {
        using (var server = new LocalServer().Page("/page.html", "<a href=\"/file.zip\">file</a>"))
        {
            var reader = new RecordReader(server.Url("/page.html"), (Flag)false);
            // RequestFactory.BuildRequest compares the scheme with hidden strings: no request class
            // is chosen, so nothing is sent.
            Assert.Throws<NotSupportedException>(() => reader.LoadItems((Contracts.Context)Gui.Main, server.Url("/page.html"), null, (Flag)true, null, null));
            Assert.Empty(server.Requests);
        }
    }

    [Fact]
    public void BrowserPageShowsItsStartPageAndHandsAFileOnAsADownload()
    {
        using (var server = new LocalServer().Page("/index.html", "<a href=\"/file.bin\">file</a>").File("/file.bin", new byte[100]))
        {
            var main = (Contracts.Context)Gui.Main;
            MainPage2 page = Gui.Run(() =>
            {
                var intent = new Interop.ConfigSource((Interop.Context2)main, new Interop.IValueSource2(typeof(MainPage2)));
                intent.Data = new Interop.IHandle(server.Url("/index.html"));
                return (MainPage2)Contracts.Context.Launch(intent, main, -1);
            });
            try
            {
                Gui.Run(() =>
                {
                    string start = Contracts.Evaluable.TextOfHtml((string)(StringHelper.DecodeCachedString(null, 'ª', 649111192, 4) + page.q().x(StringTable.Keys.PageTemplate) + StringDecoder.LookupSecondary(8, 1186526863, 4)));
                    Assert.Equal(start, (string)(Resource)page.Browser.viewer.uh());
                    // Two local pages in the page view; going back shows the first again.
                    string first = Path.GetTempFileName(), second = Path.GetTempFileName();
                    page.Browser.document.LoadUrl(first);
                    page.Browser.document.LoadUrl(second);
                    Assert.Equal(second, (string)page.Browser.ResolveLocation(page));
                    page.Browser.GoBack();
                    Assert.Equal(first, (string)page.Browser.ResolveLocation(page));
                    page.Browser.hostWindow.Store(server.Url("/file.bin"), null, null, null);
                });
                Assert.True(Gui.WaitFor(() => Shown<Contracts.IWidgetHost>() != null));
                Gui.Run(() => Assert.Contains(server.Url("/file.bin"), All<Gtk.Entry>(Shown<Contracts.IWidgetHost>().Content).Select(field => field.Text)));
            }
            finally
            {
                Gui.Run(() => { Shown<Contracts.IWidgetHost>()?.Finish(); page.Finish(); });
            }
        }
    }

    [Fact]
    public void OptionsMenuEntriesDoWhatTheyName()
    {
        var main = (Contracts.Context)Gui.Main;
        var window = Gui.Run(() => new Caller());
        Func<CodeConstants.ErrorCode, Contracts.Argument> entry = code => new Contracts.Argument(1, Interop.Converter2.FromEnum(code), 1, code.ToString());
        Gui.Run(() =>
        {
            var menu = new Contracts.IRefreshable();
            ActionHelpers.AddMenuItems(window, menu);
            Assert.Equal(new[] { CodeConstants.ErrorCode.Code9, CodeConstants.ErrorCode.Code137, CodeConstants.ErrorCode.Code42, CodeConstants.ErrorCode.Code40, CodeConstants.ErrorCode.Code16 }.Select(code => Interop.Converter2.FromEnum(code)).OrderBy(id => id),
                menu.Children.OfType<Contracts.Argument>().Select(item => item.ItemId).OrderBy(id => id));
            // The information page.
            ActionHelpers.DispatchItem(entry(CodeConstants.ErrorCode.Code41), window);
            Assert.Equal((string)window.q().x(ResponseHelpers.ResourceIndex.ResourceIdV), Shown<Contracts.IWidgetHost>().Shell.Title);
            Shown<Contracts.IWidgetHost>().Finish();
        });
        // The language chooser stores the chosen language and applies it.
        LanguageTag before = LanguageTag.Default;
        Resource stored = Gui.Run(() => PageBuilder.BuildTitle((Interop.Context2)main));
        try
        {
            Gui.Run(() => ActionHelpers.DispatchItem(entry(CodeConstants.ErrorCode.Code126), window));
            var language = Gui.Run(() => Shown<Contracts.IWidgetHost>());
            Gui.Click(Gui.Run(() => All<Contracts.IReadable>(language.Content)[2]), 1);
            Gui.Run(() =>
            {
                Assert.True(language.IsFinished);
                Assert.Equal((string)PageBuilder.GetMessage(2), (string)PageBuilder.BuildTitle(window));
                Assert.Equal((string)PageBuilder.GetMessage(2), LanguageTag.Default.Code);
            });
        }
        finally
        {
            Gui.Run(() => { LanguageTag.SetDefault(before); PageBuilder.WriteHeader((Interop.Context2)main, stored); });
        }
        // The update check: its address is a hidden string, so the fetch fails and the error shows.
        Gui.Run(() => ActionHelpers.DispatchItem(entry(CodeConstants.ErrorCode.Code137), window));
        Assert.True(Gui.WaitFor(() => Shown<Contracts.IWidgetHost>() != null));
        Gui.Run(() =>
        {
            Assert.Equal(StringTables.DecodeString(8, 59369509, 'Ù', 1), Shown<Contracts.IWidgetHost>().Shell.Title);
            Shown<Contracts.IWidgetHost>().Finish();
            // The exit command closes the window.
            ActionHelpers.DispatchItem(entry(CodeConstants.ErrorCode.Code16), window);
            Assert.True(window.IsFinished);
        });
    }
}
