/*
 * Schedules work either on the main thread through WorkerThread.InvokeOnMainThread or on a newly
 * started WorkerThread. RunScheduled and ScheduleWork choose per call from the optional flag: a
 * non-null flag whose Enabled is true means the main thread, anything else means a worker thread.
 * Each scheduling method stores its arguments in a small private closure object whose method runs
 * later. Callbacks are invoked through AttributeReader.InvokeAction with a fixed key pair. Enqueue
 * always posts to the main thread and calls whatever ProcessHandler holds when it runs.
 */
using System;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;

namespace App.Core
{
	public class TaskRunner
	{
		/// <summary>
		/// Null when built with the parameterless constructor, which sends RunScheduled and
		/// ScheduleWork to worker threads.
		/// </summary>
		private Flag2 flag;

		public TaskRunner()
		{
		}

		public TaskRunner(Flag2 flag)
		{
			this.flag = flag;
		}

		public static void Process(TaskRunner runner, ProcessTarget target)
		{
            Type type = typeof(TaskRunner);
            bool lockTaken = false;
            try
            {
                // lockTaken starts false, and the finally releases the monitor on
                // typeof(TaskRunner) only if EnterLock set it, so a failure during entry never
                // exits a lock that was not acquired.
                SyncHelper.EnterLock<object>(type, ref lockTaken, 'ǥ', 408);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(type);
                }
            }
		}

		public void Enqueue(ProcessTarget target)
		{
			WorkerThread.InvokeOnMainThread(new Action(new TaskRunner.ProcessClosure
			{
				owner = this,
				item = target
			}.InvokeProcess));
		}

		public ProcessTarget CreateItem()
		{
            return new ProcessTarget();
		}

		/// <summary>
		/// Default handler for Enqueue; replacing it changes what already queued items do if they
		/// have not yet run, because the closure reads this field when it is invoked.
		/// </summary>
		public Action<TaskRunner, ProcessTarget> ProcessHandler = new Action<TaskRunner, ProcessTarget>(TaskRunner.Process);

		public void RunScheduled(ActionRunner runner)
		{
			TaskRunner.ActionClosure closure = new TaskRunner.ActionClosure();
			closure.target = runner;
			if (this.flag != null && this.flag.Enabled)
			{
				WorkerThread.InvokeOnMainThread(new Action(closure.InvokeFirst));
				return;
			}
			new WorkerThread(new ActionRunner(new Action(closure.InvokeSecond))).Start();
		}

		/// <summary>
		/// Always starts a worker thread, even when the flag is enabled; the flag is read after the
		/// sleep, so a change during the wait decides where the work runs.
		/// </summary>
		public void ScheduleDelayed(Action work, long delay)
		{
			new WorkerThread(new ActionRunner(new Action(new TaskRunner.DelayClosure
			{
				owner = this,
				delay = delay,
				work = work
			}.RunDelayed))).Start();
		}

		public void ScheduleWork(Action work)
		{
			TaskRunner.WorkClosure closure = new TaskRunner.WorkClosure();
			closure.action = work;
			if (this.flag != null && this.flag.Enabled)
			{
				WorkerThread.InvokeOnMainThread(new Action(closure.RunAction));
				return;
			}
			new WorkerThread(new ActionRunner(new Action(closure.RunDeferred))).Start();
		}

		[SecuritySafeCritical]
		internal static MatchCollection MatchAll<TPattern, TInput>(TInput input, TPattern pattern, RegexOptions options, char keyA, int keyB) where TPattern : class where TInput : class
		{
			if ((keyA ^ keyB) - 90 != 0)
			{
				return null;
			}
			// Regex.Matches runs only for a pair XORing to 90; any other pair returns null.
			return Regex.Matches((string)(object)input, (string)(object)pattern, options);
		}

		[SecuritySafeCritical]
		internal static string[] GetFilePaths<TPath, TPattern>(TPath path, TPattern searchPattern, char keyA, short keyB) where TPath : class where TPattern : class
		{
			if ((keyB ^ keyA) - 46 != 0)
			{
				return null;
			}
			// Directory.GetFiles throws if the directory does not exist; a pair not XORing to 46
			// returns null instead.
			return Directory.GetFiles((string)(object)path, (string)(object)searchPattern);
		}

		private sealed class ProcessClosure
		{
			public ProcessTarget item;

			public TaskRunner owner;

			internal void InvokeProcess()
			{
                this.owner.ProcessHandler(this.owner, this.item);
			}
		}

		private sealed class ActionClosure
		{
			public ActionRunner target;

			internal void InvokeFirst()
			{
				AttributeReader.InvokeAction<Action>(this.target.Callback, '\\', 62);
			}

			internal void InvokeSecond()
			{
				AttributeReader.InvokeAction<Action>(this.target.Callback, 'ʹ', 790);
			}
		}

		private sealed class DelayClosure
		{
			public long delay;

			public Action work;

			public TaskRunner owner;

			public Action cachedAction;

			internal void RunDelayed()
			{
				// Blocks this worker thread, not the thread that called ScheduleDelayed.
				WorkerThread.Sleep(this.delay);
				if (this.owner.flag != null && this.owner.flag.Enabled)
				{
					if (this.cachedAction == null)
					{
						this.cachedAction = new Action(this.ExecuteWork);
					}
					WorkerThread.InvokeOnMainThread(this.cachedAction);
					return;
				}
				AttributeReader.InvokeAction<Action>(this.work, 'ˌ', 686);
			}

			internal void ExecuteWork()
			{
				AttributeReader.InvokeAction<Action>(this.work, '\u0096', 244);
			}
		}

		private sealed class WorkClosure
		{
			public Action action;

			internal void RunAction()
			{
				AttributeReader.InvokeAction<Action>(this.action, 'Ϥ', 902);
			}

			internal void RunDeferred()
			{
				AttributeReader.InvokeAction<Action>(this.action, 'Ǒ', 435);
			}
		}
	}
}
