using System;
using System.Diagnostics;
using System.IO;
using App.Pages;
using Xunit;

public class ProgramTests
{
    static bool Resumed(Contracts.Context page) =>
        (bool)typeof(Contracts.Context).GetField("resumed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);

    static Contracts.Context Page(string field) =>
        (Contracts.Context)typeof(TabbedWindow).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Gui.Main);

    [Fact]
    public void StartOpensTheMainWindowWithTheDownloadsHistoryAndToolTabs()
    {
        TabbedWindow window = Gui.Main;
        Gui.Run(() =>
        {
            Assert.Same(window, TabbedWindow.Instance);
            Assert.True(((Gtk.Window)((Contracts.Context)window).Shell).Visible);
            Assert.Equal((string)ResourceTable.AlternateLabel, ((Gtk.Window)((Contracts.Context)window).Shell).Title);
            Assert.Equal(3, TabbedWindow.Pages.NPages);
            Assert.IsType<ContentPage>(Page("contentPage"));
            Assert.IsType<MainPage>(Page("mainPage"));
            Assert.Same(Page("contentPage").Content, TabbedWindow.Pages.GetNthPage(0));
            Assert.Same(Page("mainPage").Content, TabbedWindow.Pages.GetNthPage(1));
            Assert.Same(((Contracts.Context)TabbedWindow.ToolPane).Content, TabbedWindow.Pages.GetNthPage(2));
        });
    }

    [Fact]
    public void SwitchingTabsShowsTheChosenPageAndHidesTheOthers()
    {
        Contracts.Context downloads = Page("contentPage"), history = Page("mainPage"), tools = TabbedWindow.ToolPane;
        foreach (int tab in new[] { 1, 2, 0 })
        {
            Gui.Run(() => TabbedWindow.Pages.CurrentPage = tab);
            Gui.Run(() =>
            {
                Assert.Equal(tab == 0, Resumed(downloads));
                Assert.Equal(tab == 1, Resumed(history));
                Assert.Equal(tab == 2, Resumed(tools));
            });
        }
    }

    [Fact]
    public void FocusWindowBringsTheMainWindowToTheFront()
    {
        Gtk.Window shell = (Gtk.Window)((Contracts.Context)Gui.Main).Shell;
        Gtk.Window other = Gui.Run(() => { var window = new Gtk.Window("other"); window.ShowAll(); window.Present(); return window; });
        try
        {
            Assert.True(Gui.WaitFor(() => other.IsActive));
            Gui.Run(() => Gui.Main.FocusWindow());
            Assert.True(Gui.WaitFor(() => shell.IsActive && shell.Visible && !other.IsActive));
        }
        finally
        {
            Gui.Run(() => other.Destroy());
        }
    }

    [Fact]
    public void EscapeInTheMainWindowEndsTheProgram()
    {
        string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "App.exe") + "\"") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
        using (Process program = Process.Start(start))
        {
            program.OutputDataReceived += delegate { };
            program.ErrorDataReceived += delegate { };
            program.BeginOutputReadLine();
            program.BeginErrorReadLine();
            // The main window is found by its title, focused and sent Escape as a user presses it.
            TabbedWindow main = Gui.Main;
            string title = Gui.Run(() => ((Gtk.Window)((Contracts.Context)main).Shell).Title), id = null;
            for (DateTime end = DateTime.Now.AddSeconds(30); id == null && DateTime.Now < end; System.Threading.Thread.Sleep(500))
            {
                var find = Process.Start(new ProcessStartInfo("xdotool", "search --all --onlyvisible --pid " + program.Id + " --name " + title) { UseShellExecute = false, RedirectStandardOutput = true });
                id = find.StandardOutput.ReadLine();
                find.WaitForExit();
            }
            Assert.NotNull(id);
            Process.Start("xdotool", "windowfocus " + id + " sleep 0.5 key --window " + id + " Escape").WaitForExit();
            Assert.True(program.WaitForExit(20000));
            Assert.Equal(0, program.ExitCode);
        }
    }
}
