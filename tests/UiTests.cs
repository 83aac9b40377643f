using System;
using System.Drawing;
using System.IO;
using System.Linq;
using App.Core;
using App.Ui;
using Xunit;
using SettingsStore = App.Ui.SettingsStore;

public class UiTests : IDisposable
{
    public void Dispose() => Gui.HideAll();

    static T[] Of<T>(Gtk.Container container) => container.Children.OfType<T>().ToArray();

    [Fact]
    public void ProgressWindowIsUndecoratedCentredWithTitlePulsingBarAndMessage()
    {
        var window = Gui.Run(() => App.Ui.MainWindow.CreateWindow(null, "Loading", "Please wait", true));
        bool closed = false;
        Gui.Run(() =>
        {
            Assert.False(window.Decorated);
            Assert.Equal(Gtk.WindowPosition.Center, window.WindowPosition);
            Assert.Equal("Loading", window.Title);
            Gtk.Widget[] parts = ((Gtk.VBox)window.Child).Children;
            Assert.Equal("Loading", ((CustomTextView)parts[0]).Buffer.Text);
            Assert.Equal(0.1, ((LoadProgressBar)parts[1]).PulseStep, 3);
            Assert.Equal("Please wait", ((CustomTextView)parts[2]).Buffer.Text);
            window.Destroyed += delegate { closed = true; };
            window.Setup();
        });
        Assert.True(closed);
    }

    [Fact]
    public void LockedNoticeShowsMessageAndIconAtTheBottomRightUntilClicked()
    {
        var host = Gui.Run(() => new HostContainer());
        App.Core.AppContext.MainWindow = host.MainPane;
        Gui.Run(() => new PageWindow(host).Show(2, new PageInfo { Number = 2, Content = "Two done" }));
        Assert.True(Gui.WaitFor(() => MainWindow2.MainPopup != null && MainWindow2.MainPopup.Visible));
        Gui.Settle();
        Gui.Run(() =>
        {
            var popup = MainWindow2.MainPopup;
            int x, y;
            popup.GetPosition(out x, out y);
            Assert.Equal(popup.Screen.Width - 370, x);
            Assert.Equal(popup.Screen.Height - 150, y);
            var row = (Gtk.HBox)popup.Child;
            Assert.Equal(32, ((Gtk.Image)row.Children[0]).Pixbuf.Width);
            Assert.Equal("Two done", ((CustomTextView)((Gtk.VBox)row.Children[1]).Children[0]).Buffer.Text);
        });
        Gui.Click(MainWindow2.MainPopup, 1);
        Assert.True(Gui.WaitFor(() => !MainWindow2.MainPopup.Visible));
    }

    [Fact]
    public void LockedNoticeWithoutIconShowsItsMessageInTheSharedPopup()
    {
        var host = Gui.Run(() => new HostContainer());
        Gui.Run(() =>
        {
            MainWindow2 notice = MainWindow2.Create(host, "Plain", MainWindow2.StateOpening);
            notice.IsLocked = true;
            notice.Initialize();
        });
        Gui.Run(() =>
        {
            Assert.True(MainWindow2.MainPopup.Visible);
            Assert.Equal("Plain", ((CustomTextView)((Gtk.VBox)MainWindow2.MainPopup.Child).Children[0]).Buffer.Text);
        });
        Gui.Click(MainWindow2.MainPopup, 1);
        Assert.True(Gui.WaitFor(() => !MainWindow2.MainPopup.Visible));
    }

    [Fact]
    public void TimedNoticeShowsWhileTheProgramIsActiveAndClosesAfterItsDelay()
    {
        var host = Gui.Run(() => { var h = new HostContainer(); h.ShowContents(); return h; });
        Func<Gtk.Window> notice = () => Gtk.Window.ListToplevels().FirstOrDefault(w => w.Type == Gtk.WindowType.Popup && w.Visible && w.Child is Gtk.VBox);
        Gui.Run(() => host.MainPane.Present());
        Assert.True(Gui.WaitFor(() => host.MainPane.IsActive));
        Gui.Run(() => MainWindow2.Create(host, "Saved", MainWindow2.StateClosed).Start());
        Assert.True(Gui.WaitFor(() => notice() != null));
        Assert.Equal("Saved", Gui.Run(() => ((CustomTextView)((Gtk.VBox)notice().Child).Children[0]).Buffer.Text));
        Assert.True(Gui.WaitFor(() => notice() == null, 5000));
    }

    [Fact]
    public void AlertDialogWritesChoicesBackRunsItsButtonsAndClosesOnEscape()
    {
        var host = Gui.Run(() => new HostContainer());
        Flag[] states = { true, false };
        int checks = 0, confirms = 0;
        object picked = null;
        bool closed = false;
        ConfigWindow many = Gui.Run(() =>
        {
            var builder = new ConfigWindow.WindowBuilder(host);
            builder.SetCaption("Choose");
            builder.BuildRows(new TextValue[] { "a", "b" }, states, new EditorHelpers.ScreenCallbackHolder(s => checks++));
            var dialog = builder.Create();
            dialog.BindConfirm("OK", new EditorHelpers.ButtonCallbackHolder(s => confirms++));
            dialog.BindCancel("Cancel", null);
            dialog.ShowContents();
            dialog.MainPane.Destroyed += delegate { closed = true; };
            return dialog;
        });
        Assert.Equal("Choose", Gui.Run(() => many.MainPane.Title));
        var boxes = Gui.Run(() => Of<CheckButtonView>((Gtk.Table)Of<Gtk.Table>(many.contentTable)[0]));
        Gui.Click(boxes.Single(b => b.Label == "b"), 1);
        Assert.Equal(1, checks);
        Assert.True((bool)states[0] && (bool)states[1]);
        Gui.Click(many.buttons[0], 1);
        Assert.Equal(1, confirms);
        Assert.True(closed);

        ConfigWindow one = Gui.Run(() =>
        {
            var builder = new ConfigWindow.WindowBuilder(host);
            builder.BuildButtons(new TextValue[] { "x", "y", "z" }, 0, new EditorHelpers.ButtonCallbackHolder(s => picked = s));
            var dialog = builder.Create();
            dialog.ShowContents();
            return dialog;
        });
        var radios = Gui.Run(() => Of<RadioItem>((Gtk.Table)Of<Gtk.Table>(one.contentTable)[0]).OrderBy(r => r.GetValue()).ToArray());
        Assert.Equal(new[] { "x", "y", "z" }, radios.Select(r => r.Label));
        Assert.True(Gui.Run(() => radios[0].Active));
        Gui.Click(radios[2], 1);
        Assert.Equal(2, ((RadioItem)picked).GetValue());
        Assert.False(Gui.Run(() => radios[0].Active));
        closed = false;
        Gui.Run(() => one.MainPane.Destroyed += delegate { closed = true; });
        Gui.Key(one.MainPane, Gdk.Key.Escape);
        Assert.True(Gui.WaitFor(() => closed));
    }

    [Fact]
    public void SingleChoiceDialogPreselectsALaterItemWithoutCallingBackUntilAClick()
    {
        var host = Gui.Run(() => new HostContainer());
        var picked = new System.Collections.Generic.List<int>();
        ConfigWindow dialog = Gui.Run(() =>
        {
            var builder = new ConfigWindow.WindowBuilder(host);
            builder.BuildButtons(new TextValue[] { "x", "y", "z" }, 2, new EditorHelpers.ButtonCallbackHolder(s => picked.Add(((RadioItem)s).GetValue())));
            var d = builder.Create();
            d.ShowContents();
            return d;
        });
        var radios = Gui.Run(() => Of<RadioItem>((Gtk.Table)Of<Gtk.Table>(dialog.contentTable)[0]).OrderBy(r => r.GetValue()).ToArray());
        Assert.True(Gui.Run(() => radios[2].Active && !radios[0].Active));
        Assert.Empty(picked);
        Gui.Click(radios[1], 1);
        Assert.Equal(1, picked.Last());
    }

    [Fact]
    public void ConfirmWaitsForAScrollOfTheTextWhenScrollingIsHooked()
    {
        var host = Gui.Run(() => new HostContainer());
        ScrollHost scroll = null;
        ConfigWindow dialog = Gui.Run(() =>
        {
            var d = new ConfigWindow.WindowBuilder(host).Create();
            d.BindConfirm("Accept", new EditorHelpers.ButtonCallbackHolder(s => { }));
            scroll = new ScrollHost(host);
            var text = new CustomTextView(host);
            text.SetText(string.Join("\n", Enumerable.Range(1, 200)));
            scroll.Add(text);
            scroll.SetSizeRequest(200, 100);
            d.AddWidget(scroll);
            d.buttons[0].Sensitive = false;
            d.HookScrolling(true);
            d.ShowContents();
            return d;
        });
        Assert.False(Gui.Run(() => dialog.buttons[0].Sensitive));
        Gui.ClickAt(() => ((Gtk.TextView)scroll.Child).GetWindow(Gtk.TextWindowType.Text), 5, 5, 5);
        Assert.True(Gui.Run(() => dialog.buttons[0].Sensitive));
    }
}

public class UiTests2 : IDisposable
{
    public UiTests2() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "app-tests"));

    public void Dispose() => Gui.HideAll();

    static string Records()
    {
        string file = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N") + ".xml");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "<records>" +
            "<record page='Display' kind='Choice' id='theme' title='Theme' summary='Colours' default='light' entries='Light&#10;Dark' values='light&#10;dark'/>" +
            "<record page='Display' kind='Category' id='sound' title='Sound' summary='Beep' default='no'/>" +
            "<record page='Network' kind='Gist' id='reset' title='Reset' summary='Forget'/>" +
            "<record page='Network' kind='Choice' id='expert' title='Expert' level='2' entries='A' values='a'/></records>");
        return file;
    }

    static PageEditorWindow Editor(string records) => Gui.Run(() =>
    {
        var editor = new PageEditorWindow();
        editor.AddPage(0, records, null);
        editor.SelectPage(0);
        editor.ShowContents();
        return editor;
    });

    [Fact]
    public void SettingsEditorSavesAChangeAndShowsItAtTheNextStart()
    {
        RecordLoader.FilePath = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N") + ".json");
        string records = Records();
        PageEditorWindow editor = Editor(records);
        Gui.Run(() =>
        {
            // One button per page; records above the level stay out.
            Assert.Equal(new[] { "Display", "Network" }, editor.Pages.EntrySet().Select(p => p.Key).OrderBy(k => k));
            Assert.Null(editor.FindPage("expert"));
            Assert.IsType<CustomComboBox>(editor.FindPage("theme").Data);
            Assert.Equal(0, ((CustomComboBox)editor.FindPage("theme").Data).SelectedIndex);
        });
        Gui.Run(() => ((CustomComboBox)editor.FindPage("theme").Data).SelectedIndex = 1);
        Gui.Click((CheckButtonView)editor.FindPage("sound").Data, 1);
        Assert.True(File.Exists(RecordLoader.FilePath));

        PageEditorWindow again = Editor(records);
        Gui.Run(() =>
        {
            Assert.Equal(1, ((CustomComboBox)again.FindPage("theme").Data).SelectedIndex);
            Assert.True(((CheckButtonView)again.FindPage("sound").Data).IsActive());
            Assert.Equal("dark", (string)RecordLoader.GetSettingsStore(again).GetText("theme", "light"));
        });
        Gui.Run(() => again.ShowPage("Network"));
        Assert.IsType<ValueButton>(Gui.Run(() => again.FindPage("reset").Data));
    }

    [Fact]
    public void SettingsStoreStartsFromTheDefaultsAndKeepsItsValuesOnABadFile()
    {
        RecordLoader.FilePath = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N") + ".json");
        SettingsStore store = RecordLoader.GetSettingsStore(null);
        Assert.Equal(File.ReadAllText(RecordLoader.ResourceName), File.ReadAllText(RecordLoader.FilePath));
        Assert.Equal("fallback", (string)store.GetText("missing", "fallback"));
        Assert.False((bool)store.GetFlag("missing", false));
        Assert.ThrowsAny<Exception>(() => { store.GetText(null, "x"); });

        SettingsStore.SettingsSnapshot snapshot = store.CreateSnapshot();
        snapshot.StoreText("speed", "fast");
        snapshot.StoreFlag("wifi", true);
        Assert.Equal("fast", (string)store.GetText("speed", null));
        snapshot.SaveToStorage();
        SettingsStore reread = RecordLoader.GetSettingsStore(null);
        Assert.True((bool)reread.GetFlag("wifi", false));

        File.WriteAllText(RecordLoader.FilePath, "not json");
        reread.LoadFromStorage();
        Assert.Equal("fast", (string)reread.GetText("speed", null));
    }

    [Fact]
    public void EntryLinesPairWithTheirValuesAndPreselectTheStoredOne()
    {
        RecordLoader.FilePath = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N") + ".json");
        var item = new PageItem(RecordLoader.RecordKind.Choice, "size", "Size", "Part size", "m", "Small\nMedium\nLarge", "s\nm\nl", "page", "");
        Assert.Equal(new[] { "Small", "Medium", "Large" }, item.Lines);
        Assert.Equal(new[] { "s", "m", "l" }, item.Items);
        Gui.Run(() =>
        {
            var combo = new CustomComboBox(null, item.Lines.ToArray());
            item.Data = combo;
            item.Resolve();
            Assert.Equal(1, combo.SelectedIndex);
            RecordLoader.GetSettingsStore(null).CreateSnapshot().StoreText("size", "x");
            item.Resolve();
            Assert.Equal(1, combo.SelectedIndex);
        });
    }
}

public class TableTests : IDisposable
{
    public void Dispose() => Gui.HideAll();

    class Model : RowBinding
    {
        public readonly System.Collections.Generic.List<string> Applied = new System.Collections.Generic.List<string>();
        public Model(AppContext2 context, ItemList<ItemRecord> items) : base(context, items, 0, new TextValue[] { "Name" }, new[] { 0 }) { }
        public override void Apply(int row, Flag value) => Applied.Add(row + "=" + (bool)value);
    }

    static ItemRecord Part(int start, int end)
    {
        var part = new ItemRecord();
        part.Put(WidgetUtilities.ReadCachedString(null, 4, 752660887), start);
        part.Put(TreeModelBuilder.LookupString(null, 601967248, 3), end);
        return part;
    }

    [Fact]
    public void TableShowsTextPictureToggleAndPartsAndReportsToggles()
    {
        var screen = Gui.Run(() => new HostContainer());
        var first = new ItemRecord();
        var second = new ItemRecord();
        var items = new ItemList<ItemRecord>(new[] { first, second });
        Model model = null;
        ImageTreeView tree = Gui.Run(() =>
        {
            // The kinds of column are hidden strings, so the program sees these names for them.
            var view = new ImageTreeView(screen);
            view.AddColumn("Name", typeof(string), WidgetUtilities.ReadCachedString(null, 8, 752660909), null, 120);
            view.AddColumn("Icon", typeof(ImageView2), ConfigWindow.WindowBuilder.LookupString(620635999, 1, 3), null, 40);
            view.AddColumn("On", typeof(CheckButtonView), SettingsStore.WidgetHelpers.DecodeEntry(null, 1, 1417214697), null, 40);
            view.AddColumn("Parts", typeof(LoadProgressBar), TreeModelBuilder.LookupString(null, 601967271, 5), null, 160);
            Assert.ThrowsAny<Exception>(() => view.AddColumn("Bad", typeof(int), "text", null, 10));
            model = new Model(screen, items);
            view.AttachModel(model);
            var parts = new ColumnMap<int, ItemRecord>();
            parts.Add(0, Part(0, 40));
            // The first value of a row is skipped.
            view.AppendRow(first, "skipped", (TextValue)"a.iso", new Bitmap(8, 8), false, parts);
            view.AppendRow(second, "skipped", (TextValue)"b.zip", new Bitmap(8, 8), true, parts);
            view.DrawCell(1, "Parts", parts);
            screen.Layout.PackStart(view, true, true, 0);
            screen.ShowContents();
            return view;
        });
        Gui.Run(() =>
        {
            Gtk.TreeIter iter;
            tree.store.GetIterFromString(out iter, "1");
            Assert.Equal("b.zip", tree.store.GetValue(iter, 0));
            Assert.Equal(8, ((Gdk.Pixbuf)tree.store.GetValue(iter, 1)).Width);
            Assert.Equal(160, ((Gdk.Pixbuf)tree.store.GetValue(iter, 3)).Width);
            Assert.Same(second, tree.GetRowItem(iter));
        });

        Gdk.Rectangle cell = Gui.Run(() => tree.GetCellArea(new Gtk.TreePath("0"), tree.Columns[2]));
        Gui.ClickAt(() => tree.BinWindow, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 1);
        Assert.Equal(new[] { "0=True" }, model.Applied);
        Assert.Equal(0, Gui.Run(() => tree.GetSelectedIndex()));

        bool menuShown = false;
        Gui.Run(() => tree.SubscribeActivated(new CustomWidget.ClickHandlerHolder((s, e) => menuShown = true)));
        Gui.ClickAt(() => tree.BinWindow, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 3);
        Assert.True(menuShown);
        Assert.Equal(0, Gui.Run(() => tree.Selection.Style.Index));

        // A record that left the list takes its row with it.
        items.Remove(first);
        Gui.Run(() => model.Refresh());
        Gui.Run(() =>
        {
            Assert.Equal(1, tree.store.IterNChildren());
            Gtk.TreeIter iter;
            tree.store.GetIterFirst(out iter);
            Assert.Same(second, tree.GetRowItem(iter));
            tree.RemoveRow(0);
            Assert.Equal(0, tree.store.IterNChildren());
        });
    }
}

public class ScreenTests : IDisposable
{
    public void Dispose() => Gui.HideAll();

    class Screen : MainWindow4
    {
        public int FocusIns;
        public Screen() : base(new ViewOptions()) { }

        protected override void CreateToolbar()
        {
            base.CreateToolbar();
            var file = new MenuEntry("File");
            file.Submenu = new Gtk.Menu();
            ((Gtk.Menu)file.Submenu).Append(new MenuEntry("Open"));
            Toolbar.Append(file);
            Toolbar.Append(new MenuEntry("Help"));
        }

        public override void OnFocusIn() => FocusIns++;
    }

    [Fact]
    public void ScreenBuildsItsMenuBarKeepsItsWidgetsAndClosesOnEscape()
    {
        var screen = Gui.Run(() => { var s = new Screen(); s.ShowContents(); return s; });
        Gui.Run(() =>
        {
            Assert.Equal(new[] { "File", "Help" }, screen.Menu.Children.Cast<MenuEntry>().Select(e => ((Gtk.Label)e.Child).Text));
            Assert.Empty(screen.Toolbar.Children);
            // Building again replaces the bar instead of stacking a second one.
            screen.Load();
            Assert.Single(((Gtk.Container)screen.Layout.Children[0]).Children);
            Assert.Equal(2, screen.Menu.Children.Length);
            var button = new ValueButton(screen);
            button.NotifyChanged(42);
            Assert.Same(button, screen.FindWidget(42));
            Assert.Null(screen.FindWidget(43));
        });
        bool closed = false;
        Gui.Run(() => screen.MainPane.Destroyed += delegate { closed = true; });
        Gui.Key(screen.MainPane, Gdk.Key.Escape);
        Assert.True(Gui.WaitFor(() => closed));
        Assert.True(screen.FocusIns > 0);
    }

    [Fact]
    public void SearchBarRaisesChangedOnEnter()
    {
        var screen = Gui.Run(() => { var s = new Screen(); s.ShowContents(); return s; });
        SearchBar bar = Gui.Run(() =>
        {
            var b = new SearchBar((ContentModel)screen);
            screen.Layout.PackStart(b, false, false, 0);
            screen.ShowContents();
            b.SetQuery("iso");
            return b;
        });
        object raised = null;
        bar.Changed += s => raised = s;
        Gui.Key(bar.Controller.NameEntry, Gdk.Key.a);
        Assert.Null(raised);
        Gui.Key(bar.Controller.NameEntry, Gdk.Key.Return);
        Assert.Same(bar, raised);
        Assert.Equal("a", Gui.Run(() => bar.Controller.NameEntry.Text));
    }

    [Fact]
    public void ImagesComeFromTheImageFolderByNameOrDrawableId()
    {
        ImageHolder.ResetCache();
        // A relative name resolves against the program folder and is cached under that path.
        ImageHolder first = ImageHolder.Resolve("images/icon.png");
        Assert.Equal(16, first.Bitmap.Width);
        Assert.Equal(16, ImageHolder.Cache.Get(ResourceItem.BasePath + "images/icon.png").Bitmap.Height);
        Assert.Throws<FileNotFoundException>(() => ImageHolder.Resolve("images/none.png"));
        var screen = Gui.Run(() => new HostContainer());
        Gui.Run(() =>
        {
            var button = new ValueButton(screen);
            button.SetImage(WidgetHelpers.drawable.search_light);
            Assert.Equal(16, ((Gtk.Image)button.Image).Pixbuf.Width);
            var image = new ImageView2(screen);
            image.ShowImage(WidgetHelpers.drawable.search_light);
            image.SetIndex(7);
            Assert.Same(image, screen.FindWidget(7));
            Assert.Throws<GLib.GException>(() => image.ShowImage(WidgetHelpers.drawable.add));
        });
    }
}
