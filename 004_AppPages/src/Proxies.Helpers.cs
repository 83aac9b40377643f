using System;
using System.Collections.Specialized;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class Helpers
	{
		/// <summary>Sets the scroll direction of a page view (Limits.Horizontal or Limits.Vertical).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Apply<T0>(T0 view, int direction, int key, int seed) where T0 : Evaluable
		{
			view.SetScrollDirection(direction);
		}

		/// <summary>Sets the text of the view with a buffer type (TextView.setText(text, type)).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Bind<T0, T1, T2>(T2 sink, T0 text, T1 mode, int key, int seed) where T0 : Codec where T1 : IRequestSink.IBindingTarget where T2 : IRequestSink
		{
			sink.SetText(text, mode);
		}

		/// <summary>A calendar set to the current time (Calendar.getInstance).</summary>
		[System.Security.SecuritySafeCritical]
		internal static IDispatcher CreateRecord(int key, int seed)
		{
			return IDispatcher.GetInstance();
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatValue<T0>(T0 value, int key, int seed)
		{
			return ((object)value).ToString();
		}

		[System.Security.SecuritySafeCritical]
		internal static Gdk.EventMask GetEventMask<T0>(T0 widget, int key, int seed) where T0 : Gtk.Widget
		{
			return widget.Events;
		}

		[System.Security.SecuritySafeCritical]
		internal static string[] GetKeys<T0>(T0 headers, int key, int seed) where T0 : NameValueCollection
		{
			return headers.AllKeys;
		}

		/// <summary>
		/// Closes the window (Activity.finish): the exit command of the menu and the first button
		/// of a row prompt.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void Initialize<T0>(T0 context, int key, int seed) where T0 : Context
		{
			context.Finish();
		}

		/// <summary>Appends the text to the buffer (StringBuilder.append).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Lookup<T0, T1>(T1 line, T0 text, int key, int seed) where T0 : class where T1 : Buffer2
		{
			line.Append((string)(object)text);
		}

		/// <summary>
		/// True when the text starts with the given name: the scheme, type and name tests of the
		/// callers compare a leading part (String.startsWith).
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool MatchesName<T0, T1>(T1 value, T0 name, int key, int seed) where T0 : class where T1 : Resource
		{
			return value.c((string)(object)name);
		}

		/// <summary>Posts the work to the handler's thread (Handler.post).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Post<T0, T1>(T1 handler, T0 action, int key, int seed) where T0 : class where T1 : Interop.Dispatcher
		{
			handler.Post((Action)(object)action);
		}

		/// <summary>Loads the page of the view again (WebView.reload).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Refresh<T0>(T0 document, int key, int seed) where T0 : Evaluable
		{
			document.Reload();
		}

		/// <summary>Starts the thread (Thread.start).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Release<T0>(T0 thread, int key, int seed) where T0 : Dispatcher2
		{
			thread.Start();
		}

		/// <summary>
		/// The picture of the file scaled to fit size pixels (the first literal is a real
		/// argument: 256), or null when the file is not a picture.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static object Resolve<T0>(T0 file, int size, int key, int seed) where T0 : AppOptions
		{
			return WebFetcher2.LoadScaled(file, size);
		}

		/// <summary>Short-named twin of Post.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void b<T0, T1>(T1 handler, T0 action, int key, int seed) where T0 : class where T1 : Interop.Dispatcher
		{
			handler.Post((Action)(object)action);
		}
	}
}
