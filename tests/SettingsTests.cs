using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using App.Pages;
using Xunit;
using Resource = App.Core.TextValue;
using Flag = App.Core.Flag;

/// <summary>
/// The settings (category page, settings window, preferences) and the dialogs and toasts, run
/// in the program's own main window. Each test starts from a preferences file of its own.
/// </summary>
public class SettingsTests : IDisposable
{
    readonly string savedPath = App.Ui.RecordLoader.FilePath;

    public SettingsTests()
    {
        Assert.NotNull(Gui.Main);
        string folder = Path.Combine(Path.GetTempPath(), "app-tests");
        Directory.CreateDirectory(folder);
        App.Ui.RecordLoader.FilePath = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".json");
        RestartStore();
    }

    public void Dispose()
    {
        // The windows a test opened go; the main window stays.
        Gui.Run(() =>
        {
            foreach (Contracts.Handle shell in Gtk.Window.ListToplevels().OfType<Contracts.Handle>().Where(h => h.Visible).ToList())
                if (!ReferenceEquals(shell.Owner, Contracts.Context.Root)) shell.Owner.Finish();
        });
        App.Ui.RecordLoader.FilePath = savedPath;
        RestartStore();
    }

    /// <summary>The preferences are read from their file again, as at a new start of the program.</summary>
    static void RestartStore() => Gui.Run(() =>
    {
        typeof(Contracts.HandleSource).GetField("shared", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Latches.preferences = null;
    });

    static IEnumerable<T> Find<T>(Gtk.Widget widget) where T : Gtk.Widget
    {
        if (widget is T found) yield return found;
        if (widget is Gtk.Container box)
            foreach (Gtk.Widget child in box.Children)
                foreach (T inner in Find<T>(child)) yield return inner;
    }

    static List<T> Open<T>() where T : Contracts.Context => Gui.Run(() =>
        Gtk.Window.ListToplevels().OfType<Contracts.Handle>().Where(h => h.Visible).Select(h => h.Owner).OfType<T>().Where(w => !w.IsFinished).ToList());

    /// <summary>The settings, chosen from the options menu of the downloads list.</summary>
    static MainWindow OpenSettings()
    {
        TabbedWindow main = Gui.Main;
        Gui.Run(() => TabbedWindow.Pages.CurrentPage = 0);
        int settings = Interop.Converter2.FromEnum((Enum)CodeConstants.ErrorCode.Code22);
        Gui.Run(() => Find<Contracts.Argument>(((Contracts.Context)main).Shell).Single(a => a.ItemId == settings).Activate());
        Gui.Settle();
        return Open<MainWindow>().Single();
    }

    static List<Contracts.ITextTarget> Rows(Contracts.SettingsPageBase page)
    {
        var sections = (Interop.Accessor<string, List<Contracts.ITextTarget>>)typeof(Contracts.SettingsPageBase).GetField("sections", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        return sections.GetKeys().SelectMany(title => sections.Get(title)).ToList();
    }

    [Fact]
    public void ACategoryOfTheSettingsPageOpensTheSettingsWindowForIt()
    {
        Contracts.Context main = Gui.Main;
        Gui.Run(() => main.dd(new Interop.ConfigSource((Interop.Context2)main, new Interop.IValueSource2(typeof(SettingsPage)))));
        Gui.Settle();
        SettingsPage page = Open<SettingsPage>().Single();
        List<Contracts.ButtonControl> categories = Gui.Run(() => Find<Contracts.ButtonControl>(page.Shell).ToList());
        // Ten categories, each mapped to a settings page of its own.
        Assert.Equal(10, categories.Count);
        Assert.Equal(10, Gui.Run(() => Rows(page).Select(row => page.GetSettingId((Resource)row.Key)).Where(id => id != 0).Distinct().Count()));

        Gui.Click(categories[3], 1);
        MainWindow window = Open<MainWindow>().Single();
        Assert.Equal(StringTable.xml.settings_download, typeof(Latches).GetField("pageIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window));
        // Refresh gave the window its subtitle after the title.
        Assert.Contains(" - ", Gui.Run(() => window.Shell.Title));
    }

    [Fact]
    public void AChangedPreferenceIsStoredAndReadBackAfterARestart()
    {
        MainWindow window = OpenSettings();
        Contracts.ITextTarget list = Gui.Run(() => Rows(window).First(row => row.Kind == Contracts.cc.gv.List && row.Widget != null));
        Gui.Click(Gui.Run(() => Find<Contracts.CheckControl>(window.Shell).Single()), 1);
        Gui.Run(() => ((Contracts.SpeedSelector)list.Control).Active = 0);
        Assert.Equal(list.Items[0], (string)Gui.Run(() => Contracts.HandleSource.Shared.v(list.Key, null)));

        Gui.Run(() => window.Finish());
        RestartStore();
        MainWindow again = OpenSettings();
        Contracts.CheckControl check = Gui.Run(() => Find<Contracts.CheckControl>(again.Shell).Single());
        Assert.True(Gui.Run(() => check.Active));
        Assert.Equal(0, Gui.Run(() => ((Contracts.SpeedSelector)again.FindPreference(list.Key).Control).Active));

        // The typed accessor of the toggle reads the same key: off is not its default.
        Assert.True((bool)Gui.Run(() => Latches.IsRefreshEnabled(again)));
        Gui.Click(check, 1);
        RestartStore();
        Assert.False((bool)Gui.Run(() => Latches.IsRefreshEnabled(again)));
    }

    [Fact]
    public void ADialogAskedForOnAnotherThreadOpensOnTheGtkThreadAndRunsTheClickedButtonsHandler()
    {
        Contracts.Context main = Gui.Main;
        var ran = new List<string>();
        int gtk = Gui.LoopThread.ManagedThreadId;
        Contracts.IWidgetHost dialog = null;
        var worker = new Thread(() => dialog = PageBuilder.BuildButtonRow((Resource)"Title", new Interop.EventBinding("Text"), main,
            (Resource)"Yes", sender => ran.Add("yes " + (Thread.CurrentThread.ManagedThreadId == gtk)),
            (Resource)"No", sender => ran.Add("no " + (Thread.CurrentThread.ManagedThreadId == gtk)), (Flag)true));
        worker.Start();
        Assert.True(worker.Join(10000));
        Assert.Equal(new[] { "No", "Yes" }, Gui.Run(() => Find<Gtk.Button>(dialog.Shell).Select(b => b.Label).OrderBy(l => l).ToArray()));

        Gui.Click(Gui.Run(() => Find<Gtk.Button>(dialog.Shell).Single(b => b.Label == "No")), 1);
        Assert.Equal(new[] { "no True" }, ran);
        Assert.True(Gui.WaitFor(() => dialog.IsFinished && !dialog.Shell.Visible));
    }

    [Fact]
    public void AToastShowsItsTextWhileTheProgramIsActiveAndGoesAgain()
    {
        Contracts.Context main = Gui.Main;
        // The program's main window is the one whose focus lets toasts show.
        Gui.Run(() => { App.Core.AppContext.MainWindow = main.Shell; main.Shell.Present(); });
        Gui.Settle();
        string text = "toast " + Guid.NewGuid().ToString("N");
        Func<bool> shown = () => Gtk.Window.ListToplevels().Any(w => w.Visible && Find<Gtk.TextView>(w).Any(v => v.Buffer.Text == text));
        PageBuilder.ShowLegal((Interop.Context2)main, (Resource)text);
        Assert.True(Gui.WaitFor(shown, 5000));
        Assert.True(Gui.WaitFor(() => !shown(), 8000));
    }

    [Fact]
    public void TheRetryLimitIsClampedToTheLargestRetryCount()
    {
        MainWindow window = OpenSettings();
        int largest = StringTable2.MaxRetryCount;
        Gui.Run(() => Latches.SetRetryLimit(window, largest + 7));
        Assert.Equal(largest, Gui.Run(() => Latches.GetRetryLimit(window)));
        Gui.Run(() => Latches.SetRetryLimit(window, largest - 1));
        Assert.Equal(largest - 1, Gui.Run(() => Latches.GetRetryLimit(window)));
    }

    [Fact]
    public void TheOneTimeNoticeShowsUntilItIsDismissedAndItsFlagOutlivesARestart()
    {
        MainWindow window = OpenSettings();
        Gui.Run(() => Latches.SetNameMode(window, 3));
        Contracts.IWidgetHost notice = Open<Contracts.IWidgetHost>().Single();
        Gui.Click(Gui.Run(() => Find<Gtk.Button>(notice.Shell).Single()), 1);
        Assert.True(Gui.WaitFor(() => notice.IsFinished));

        Gui.Run(() => Latches.SetNameMode(window, 1));
        Gui.Run(() => Latches.SetNameMode(window, 3));
        Assert.Empty(Open<Contracts.IWidgetHost>());

        // The flags of the notices: ShowNotice clears one, ShowError sets one under a prefix.
        Gui.Run(() => PageBuilder.ShowNotice(window, (Resource)"seen"));
        Gui.Run(() => PageBuilder.ShowError(window, (Resource)"seen", (Resource)"refused."));
        RestartStore();
        Assert.False((bool)Gui.Run(() => PageBuilder.ResolveName(window, (Resource)"seen")));
        Assert.True((bool)Gui.Run(() => PageBuilder.ResolveName(window, (Resource)"unseen")));
        Assert.True((bool)Gui.Run(() => Contracts.HandleSource.Shared.l("refused.seen", (Flag)false)));
    }

    [Fact]
    public void TheUnusedPagesStayHiddenWhenTheirSectionIsShownAgain()
    {
        MainWindow window = OpenSettings();
        List<Contracts.ITextTarget> hidden = Gui.Run(() => Rows(window).Where(row => row.Hidden).ToList());
        Assert.Equal(2, hidden.Count);
        List<Gtk.Button> sections = Gui.Run(() => Find<Gtk.Button>(window.Shell).Where(b => !(b is Contracts.ButtonControl) && b.Parent is Gtk.VBox && b.Parent.Parent is Gtk.HBox).ToList());
        foreach (Gtk.Button section in sections.Concat(sections))
        {
            Gui.Click(section, 1);
            Gui.Run(() =>
            {
                foreach (Contracts.ITextTarget row in Rows(window).Where(r => r.Widget != null && r.Widget.Parent != null))
                    Assert.Equal(!row.Hidden, row.Widget.Visible);
            });
        }
        Assert.True(Gui.Run(() => hidden.All(row => row.Widget != null && !row.Widget.Visible)));
    }

    [Fact]
    public void TheAdapterChoiceIsStoredAsTheTickedIdsInAdapterOrderAndNamedInTheSummary()
    {
        MainWindow window = OpenSettings();
        // Network mode 3 opens the picker over this machine's adapters.
        Gui.Run(() => Latches.SetNetworkMode(window, 3));
        Contracts.IWidgetHost picker = Open<Contracts.IWidgetHost>().Single();
        var adapters = Gui.Run(() => AdapterScanner.GetAdapters());
        Assert.Equal(adapters.Count, Gui.Run(() => Find<Gtk.CheckButton>(picker.Shell).Count()));
        Gui.Run(() => picker.Finish());

        // Three adapters, the second and a gone one stored: the second is ticked.
        var three = new Interop.ItemList<AdapterScanner.AdapterInfo>();
        foreach (string id in new[] { "a0", "b1", "c2" }) three.Add(new AdapterScanner.AdapterInfo("10.0.0.1", id, id, AdapterScanner.InterfaceCategory.Wired));
        string separator = App.Pages.Dispatcher.StringTable.DecodeName(6, 450917333, null, null);
        Gui.Run(() => Latches.SetAdapterSelection(window, (Resource)("b1" + separator + "gone")));
        Gui.Run(() => Latches.ShowAdapterDialog(window, three));
        picker = Open<Contracts.IWidgetHost>().Single();
        List<Gtk.CheckButton> ticks = Gui.Run(() => Find<Gtk.CheckButton>(picker.Shell).ToList());
        Assert.Equal(new[] { false, true, false }, Gui.Run(() => ticks.Select(t => t.Active).ToArray()));
        Gui.Click(ticks[2], 1);
        Gui.Click(ticks[0], 1);
        Gui.Click(Gui.Run(() => Find<Gtk.Button>(picker.Shell).Single(b => !(b is Gtk.CheckButton))), 1);
        // The ids in adapter order, a separator between them, after the "nothing picked" value.
        string nothing = StringDecoder.LookupPrimary(2, null, 1138035177);
        Assert.Equal(nothing + "a0" + separator + "b1" + separator + "c2", (string)Gui.Run(() => Latches.GetAdapterSelection(window)));

        // The summary names the stored adapters of this machine.
        Assert.NotEmpty(adapters);
        Gui.Run(() => Latches.SetAdapterSelection(window, (Resource)adapters[0].Id));
        Gui.Run(() => window.UpdateAdapterSummary());
        Contracts.ITextTarget networkRow = Gui.Run(() => Rows(window).Single(row => row.Location != null && row.Location.EndsWith(adapters[0].Description)));
        Assert.StartsWith((string)Gui.Run(() => ((Interop.Context2)window).q().x(ResponseHelpers.ResourceIndex.ResourceIdYn)), networkRow.Location);
    }
}
