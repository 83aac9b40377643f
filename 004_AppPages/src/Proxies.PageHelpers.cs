using System;
using System.Net;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// Page and request helpers. An instance is also the HTTP client of the thumbnail loader
	/// (IItemFactory, the role of OkHttpClient): it runs one request and hands back its response.
	/// </summary>
	internal partial class PageHelpers
	{
		/// <summary>Sets the user agent the request announces (User-Agent header).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyRequestHeaders<T0, T1>(T0 request, T1 value, int key, int seed) where T0 : HttpWebRequest where T1 : class
		{
			request.UserAgent = (string)(object)value;
		}

		/// <summary>Sets the first button of the dialog (AlertDialog.setButton).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void DispatchArguments<T0, T1, T2>(T2 dialog, T1 label, T0 action, int key, int seed) where T0 : class where T1 : Resource where T2 : IWidgetHost
		{
			dialog.SetPrimaryAction(label, (EventRouter.Action2)(object)action);
		}

		/// <summary>Closes the window once its result is set (Activity.finish).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ExecuteOperation<T0>(T0 context, int key, int seed) where T0 : Context
		{
			context.Finish();
		}

		/// <summary>Releases the held lock (WakeLock.release).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void InvokeVisitor<T0>(T0 collection, int key, int seed) where T0 : Collection
		{
			collection.Release();
		}

		/// <summary>The page becomes the one the user works with (onResume).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessHandler<T0>(T0 page, int key, int seed) where T0 : Context
		{
			page.OnShow();
		}

		/// <summary>The hash of the key's text, which names its cache file.</summary>
		[System.Security.SecuritySafeCritical]
		internal static int ReadCount<T0>(T0 text, int key, int seed) where T0 : Resource
		{
			return text.ComputeHash();
		}

		/// <summary>Sets the text of the view (TextView.setText).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RegisterHandler<T0, T1>(T1 view, T0 text, int key, int seed) where T0 : Resource where T1 : IRequestSink
		{
			view.SetText(text);
		}

		/// <summary>Sounds the display's bell.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunTask(int key, int seed)
		{
			Gdk.Display.Default.Beep();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetWidgetName<T0, T1>(T1 widget, T0 name, int key, int seed) where T0 : class where T1 : Gtk.Widget
		{
			widget.Name = (string)(object)name;
		}
	}
}
