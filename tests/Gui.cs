using System;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One GTK main loop for all tests, on its own thread; Run hands work to it and waits.
/// </summary>
static class Gui
{
    static Thread loop;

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
            loop = new Thread(() => { Gtk.Application.Init(); ready.Set(); Gtk.Application.Run(); }) { IsBackground = true };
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
}
