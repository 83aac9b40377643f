using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace App.Pages
{
	/// <summary>
	/// The thread rule of PageBuilder's dialogs: GTK is not thread-safe, so a dialog asked for on
	/// another thread (the update check runs on a thread of its own) is built on the GTK main
	/// loop instead.
	/// </summary>
	sealed partial class PageBuilder
	{
		[DllImport("libglib-2.0.so.0")]
		private static extern IntPtr g_main_context_default();

		[DllImport("libglib-2.0.so.0")]
		private static extern int g_main_context_acquire(IntPtr context);

		[DllImport("libglib-2.0.so.0")]
		private static extern void g_main_context_release(IntPtr context);

		/// <summary>
		/// True when this thread may build widgets now: it is the thread that runs the GTK main
		/// loop, or no thread runs the loop yet (the start of the program).
		/// </summary>
		private static bool OnGtkThread()
		{
			IntPtr context = g_main_context_default();
			if (g_main_context_acquire(context) == 0)
			{
				return false;
			}
			g_main_context_release(context);
			return true;
		}

		/// <summary>Builds the dialog on the GTK main loop; the caller goes on at once.</summary>
		private static void PostToGtkThread(Action build)
		{
			App.Core.WorkerThread.InvokeOnMainThread(build);
		}

		/// <summary>
		/// Builds the dialog on the GTK main loop and waits for it, so that the caller gets the
		/// dialog back; a failure of the build is thrown to the caller.
		/// </summary>
		private static T BuildOnGtkThread<T>(Func<T> build)
		{
			T result = default(T);
			Exception failure = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				App.Core.WorkerThread.InvokeOnMainThread(() =>
				{
					try
					{
						result = build();
					}
					catch (Exception error)
					{
						failure = error;
					}
					finally
					{
						done.Set();
					}
				});
				done.Wait();
			}
			if (failure != null)
			{
				throw new InvalidOperationException("The dialog could not be built on the GTK main loop.", failure);
			}
			return result;
		}
	}
}
