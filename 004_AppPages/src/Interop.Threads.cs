using System;
using System.Threading;
using System.Threading.Tasks;
using App.Core;

// Threads as the Java original used them (Thread and Runnable), on App.Core.WorkerThread and
// App.Core.ActionRunner.
namespace Interop
{
	/// <summary>
	/// Something whose priority can be set with o (the role the thread helpers of the pages ask
	/// for); every Dispatcher2 is one.
	/// </summary>
	public partial interface ITextSink
	{
		/// <summary>Sets the priority (setPriority).</summary>
		void o(int priority);
	}

	/// <summary>
	/// A unit of work (the Java Runnable), on App.Core.ActionRunner: the work is the action given
	/// to the constructor, or, for a subclass made with the parameterless constructor, its
	/// override of NotifyCompleted. Callback and ThreadBody both run it, so handlers
	/// (Interop.Dispatcher.r) and threads (Dispatcher2) run the same work.
	/// </summary>
	public partial class ActionWrapper : ActionRunner
	{
		private readonly Action work;

		public ActionWrapper(Action action) : base(action)
		{
			work = action;
		}

		public ActionWrapper()
		{
			Callback = NotifyCompleted;
			ThreadBody = NotifyCompleted;
		}

		/// <summary>
		/// The work (Runnable.run): runs the action given to the constructor. A subclass made
		/// without an action overrides it.
		/// </summary>
		internal virtual void NotifyCompleted()
		{
			if (work == null)
			{
				throw new InvalidOperationException(GetType().Name + " was made without an action and does not override NotifyCompleted.");
			}
			work();
		}
	}

	/// <summary>
	/// A thread (the Java Thread), on App.Core.WorkerThread. Its body is the work of the
	/// ActionWrapper it was made with, or Execute, which a subclass overrides. y() interrupts it:
	/// a wait or sleep on it then ends with RunException (or ThreadInterruptedException), and
	/// k() on the thread itself reports it.
	/// </summary>
	public partial class Dispatcher2 : WorkerThread, ITextSink
	{
		/// <summary>The state of a thread, as getState gives it.</summary>
		public enum StateValue
		{
			Unstarted,
			Runnable,
			Terminated
		}

		/// <summary>The normal priority (NORM_PRIORITY).</summary>
		public static int DefaultPriority = MediumLevel;

		/// <summary>The priority of work in the background (MIN_PRIORITY).</summary>
		public static int BackgroundPriority = LowLevel;

		/// <summary>The priority of work in the background (MIN_PRIORITY).</summary>
		public static int Background = LowLevel;

		/// <summary>The lowest priority (MIN_PRIORITY).</summary>
		public static int c = LowLevel;

		/// <summary>
		/// The normal priority (NORM_PRIORITY); s - 1 is the priority below it.
		/// </summary>
		public static int s = MediumLevel;

		private readonly ActionWrapper target;
		private readonly object stateLock = new object();
		private StateValue state = StateValue.Unstarted;
		private Thread running;
		private bool interruptRequested;

		/// <summary>A thread whose body is Execute.</summary>
		public Dispatcher2()
		{
		}

		/// <summary>A thread whose body is the work of the wrapper.</summary>
		public Dispatcher2(ActionWrapper target)
		{
			this.target = target;
		}

		/// <summary>
		/// The body of the thread (run): the work of the wrapper given to the constructor. A
		/// thread made without one ends at once, unless a subclass overrides this.
		/// </summary>
		public virtual void Execute()
		{
			if (target != null)
			{
				target.Callback();
			}
			else
			{
				base.Run();
			}
		}

		/// <summary>
		/// Runs on the thread: notes it, then runs Execute. A failure that Execute lets out ends the
		/// thread and is written to the error output, as Java's default handler does; it does not
		/// end the program.
		/// </summary>
		public override void Run()
		{
			lock (stateLock)
			{
				running = Thread.CurrentThread;
				if (interruptRequested)
				{
					running.Interrupt();
				}
			}
			try
			{
				Execute();
			}
			catch (Exception error)
			{
				LogWriterHost.ReportFailure(error, "Uncaught failure in thread " + Thread.CurrentThread.Name);
			}
			finally
			{
				lock (stateLock)
				{
					state = StateValue.Terminated;
					running = null;
				}
			}
		}

		/// <summary>Starts the thread (start); a thread starts once.</summary>
		public new void Start()
		{
			lock (stateLock)
			{
				if (state != StateValue.Unstarted)
				{
					throw new ThreadStateException("The thread was already started.");
				}
				state = StateValue.Runnable;
			}
			base.Start();
		}

		/// <summary>Starts the thread (start).</summary>
		public void x()
		{
			Start();
		}

		/// <summary>The state of the thread (getState).</summary>
		public new StateValue GetState()
		{
			lock (stateLock)
			{
				return state;
			}
		}

		/// <summary>Sets the priority: one of c, s, DefaultPriority, BackgroundPriority (setPriority).</summary>
		public void o(int priority)
		{
			SetPriority(priority);
		}

		/// <summary>Names the thread (setName).</summary>
		public void f(string name)
		{
			SetName(name);
		}

		/// <summary>Names the thread (setName).</summary>
		public string Name
		{
			set
			{
				SetName(value);
			}
		}

		/// <summary>
		/// Interrupts the thread (interrupt): a wait or sleep on it ends with an interruption, at
		/// once or as soon as it starts to wait. A thread not yet running is interrupted when it
		/// starts.
		/// </summary>
		public void y()
		{
			lock (stateLock)
			{
				interruptRequested = true;
				if (running != null)
				{
					running.Interrupt();
				}
			}
		}

		/// <summary>Pauses the calling thread for the milliseconds (Thread.sleep).</summary>
		public static void w(long milliseconds)
		{
			Sleep(milliseconds);
		}

		/// <summary>Pauses the calling thread for the milliseconds (Thread.sleep).</summary>
		public static void Wait(long milliseconds)
		{
			Sleep(milliseconds);
		}

		/// <summary>
		/// True when the calling thread was interrupted, which clears the interruption
		/// (Thread.interrupted).
		/// </summary>
		public static bool k()
		{
			return WasInterrupted();
		}

		/// <summary>Runs the action on the GTK main loop, from any thread.</summary>
		public static void Post(Action action)
		{
			InvokeOnMainThread(action);
		}

		/// <summary>Runs the action on the GTK main loop, from any thread.</summary>
		public static void RunOnMainThread(Action action)
		{
			InvokeOnMainThread(action);
		}

		/// <summary>Runs the function on a pool thread; Result waits for its value.</summary>
		public static Task<T> Run<T>(Func<T> function)
		{
			return CreateTask<T>(function);
		}
	}

	/// <summary>
	/// The interruption of a thread that waits (the Java InterruptedException): a wait on an
	/// ItemStack ends with it when the thread is interrupted.
	/// </summary>
	public partial class RunException : Exception
	{
		public RunException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
