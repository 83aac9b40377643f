using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>Posting helpers; everything that must run on the UI thread goes through Gtk.Application.Invoke.</summary>
	internal static partial class DispatchHelpers
	{
		/// <summary>A notice with the text for the given kind or duration (Toast.makeText).</summary>
		[System.Security.SecuritySafeCritical]
		internal static ListControl BuildWrapper<T0, T1>(T1 context, T0 text, int duration, int key, int seed) where T0 : Resource where T1 : Context2
		{
			return ListControl.MakeText(context, text, duration);
		}

		/// <summary>Draws the path with the paint (Canvas.drawPath).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void DispatchTo(IDispatcher2 canvas, IArgument path, IApplicable paint, int key, int seed)
		{
			canvas.DrawPath(path, paint);
		}

		/// <summary>Queues the work on the UI thread.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Enqueue<T0>(T0 action, int key, int seed) where T0 : class
		{
			Gtk.Application.Invoke(delegate { ((Action)(object)action)(); });
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatValue<T0>(T0 value, int key, int seed)
		{
			return ((object)value).ToString();
		}

		/// <summary>The default font face in the style (Typeface.defaultFromStyle).</summary>
		[System.Security.SecuritySafeCritical]
		internal static object LookupValue(int style, int key, int seed)
		{
			return Locator.t(style);
		}

		/// <summary>Posts the work to the UI thread (Handler.post on the main looper).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Post<T0>(T0 action, int key, int seed) where T0 : class
		{
			Gtk.Application.Invoke(delegate { ((Action)(object)action)(); });
		}

		/// <summary>Sets the text size of the view, in points (TextView.setTextSize).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessItem<T0>(T0 view, int size, int key, int seed) where T0 : IRequestSink
		{
			view.so(size);
		}

		/// <summary>The top-level window of the page.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Handle ResolveHandle<T0>(T0 context, int key, int seed) where T0 : Context
		{
			return context.Shell;
		}

		/// <summary>Runs the action now, on the calling thread.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunAction<T0>(T0 action, int key, int seed) where T0 : class
		{
			((Action)(object)action)();
		}

		/// <summary>Runs the work on the UI thread (Activity.runOnUiThread).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunOnMainThread<T0>(T0 action, int key, int seed) where T0 : class
		{
			Gtk.Application.Invoke(delegate { ((Action)(object)action)(); });
		}

		/// <summary>
		/// Queues the work on the UI thread: the list refresh and reset subscriptions and the
		/// start-up defaults of the downloads list, which all touch the list's widgets.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void v<T0>(T0 action, int key, int seed) where T0 : class
		{
			Gtk.Application.Invoke(delegate { ((Action)(object)action)(); });
		}
	}
}
