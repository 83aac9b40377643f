using System;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One GTK main loop for all tests, on its own thread; Run hands work to it and waits.
/// </summary>
static class Gui
{
    static Thread loop;

    public static readonly System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

    public static Thread LoopThread
    {
        get { Start(); return loop; }
    }

    static void Start()
    {
        lock (typeof(Gui))
        {
            if (loop != null) return;
            var ready = new ManualResetEventSlim();
            // The program's own GTK life cycle: the UI invoker and GTK init, then the main loop.
            loop = new Thread(() => { App.Ui.AppBootstrap.HookCloseHandler(); ready.Set(); App.Ui.AppBootstrap.InitializeHost(); }) { IsBackground = true };
            // An exception in a GTK callback is kept for the test instead of ending the run.
            GLib.ExceptionManager.UnhandledException += args => { args.ExitApplication = false; Errors.Add(args.ExceptionObject.ToString()); };
            loop.Start();
            ready.Wait();
            // A loop still running in native code keeps Mono from exiting.
            AppDomain.CurrentDomain.ProcessExit += delegate
            {
                Gtk.Application.Invoke(delegate { Gtk.Application.Quit(); });
                loop.Join(5000);
            };
        }
    }

    public static T Run<T>(Func<T> work)
    {
        Start();
        T result = default(T);
        Exception error = null;
        var done = new ManualResetEventSlim();
        Gtk.Application.Invoke(delegate
        {
            try { result = work(); }
            catch (Exception e) { error = e; }
            finally { done.Set(); }
        });
        if (!done.Wait(30000)) throw new TimeoutException("GTK loop did not answer");
        if (error != null) throw new Exception("on the GTK thread", error);
        return result;
    }

    public static void Run(Action work)
    {
        Run(() => { work(); return 0; });
    }

    /// <summary>
    /// Lets the loop handle what is queued, then waits until the condition holds.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
    {
        var end = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < end)
        {
            if (Run(condition)) return true;
            Thread.Sleep(20);
        }
        return false;
    }

    [System.Runtime.InteropServices.DllImport("libgtk-x11-2.0.so.0")]
    static extern bool gtk_test_widget_send_key(IntPtr widget, uint keyval, int modifiers);

    [System.Runtime.InteropServices.DllImport("libgtk-x11-2.0.so.0")]
    static extern bool gtk_test_widget_click(IntPtr widget, uint button, int modifiers);

    /// <summary>
    /// Lets X deliver what is pending to the shown widgets.
    /// </summary>
    public static void Settle()
    {
        Thread.Sleep(150);
        Run(() => { while (Gtk.Application.EventsPending()) Gtk.Application.RunIteration(); });
    }

    /// <summary>
    /// A real key press and release sent through X to the widget, as a user types it.
    /// </summary>
    public static void Key(Gtk.Widget widget, Gdk.Key key)
    {
        // A user types into the focused widget of the window that has the focus.
        Run(() => { ((Gtk.Window)widget.Toplevel).Present(); if (widget.CanFocus) widget.GrabFocus(); });
        Settle();
        Run(() => gtk_test_widget_send_key(widget.Handle, (uint)key, 0));
        Settle();
    }

    /// <summary>
    /// A real click (button 1 left, 3 right, 4 wheel up) sent through X to the widget.
    /// </summary>
    public static void Click(Gtk.Widget widget, uint button)
    {
        Settle();
        Run(() => gtk_test_widget_click(widget.Handle, button, 0));
        Settle();
    }

    [System.Runtime.InteropServices.DllImport("libgdk-x11-2.0.so.0")]
    static extern bool gdk_test_simulate_button(IntPtr window, int x, int y, uint button, int modifiers, int type);

    /// <summary>
    /// A real press and release of a mouse button at a point of a GDK window.
    /// </summary>
    public static void ClickAt(Func<Gdk.Window> window, int x, int y, uint button)
    {
        Settle();
        Run(() => { var w = window(); gdk_test_simulate_button(w.Handle, x, y, button, 0, 4); gdk_test_simulate_button(w.Handle, x, y, button, 0, 7); });
        Settle();
    }

    /// <summary>
    /// Hides every window that an earlier test left on the screen; the program's main window
    /// (Main) stays.
    /// </summary>
    public static void HideAll()
    {
        Run(() => { foreach (Gtk.Window window in Gtk.Window.ListToplevels()) if (window.Visible && (main == null || window != ((Contracts.Context)main).Shell)) window.Hide(); });
        Settle();
    }

    static App.Pages.TabbedWindow main;

    /// <summary>
    /// The program's main window and service, opened once as Program.Main opens them; no test may
    /// close it, since closing it ends the process.
    /// </summary>
    public static App.Pages.TabbedWindow Main
    {
        get
        {
            if (main == null) main = Run(() => App.Pages.Program.Open());
            return main;
        }
    }
}
