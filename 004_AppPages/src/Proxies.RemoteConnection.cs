using System;
using System.Net;
using System.Net.Sockets;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class RemoteConnection
	{
		/// <summary>Adds the child as a new tab with the label (Notebook.AppendPage).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void AppendTab<T0, T1, T2>(T2 notebook, T0 child, T1 label, int key, int seed) where T0 : Gtk.Widget where T1 : Gtk.Widget where T2 : Gtk.Notebook
		{
			notebook.AppendPage(child, label);
		}

		/// <summary>
		/// The context the downloads list works with: the window itself (an Activity is its own
		/// context), which the list keeps as its active context.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Context AsConnection<T0>(T0 context, int key, int seed) where T0 : Context
		{
			return context;
		}

		[System.Security.SecuritySafeCritical]
		internal static AddressFamily GetAddressFamily<T0>(T0 endPoint, int key, int seed) where T0 : EndPoint
		{
			return endPoint.AddressFamily;
		}

		/// <summary>The id of the check box, which layout rules refer to (View.getId).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int GetPendingCount<T0>(T0 view, int key, int seed) where T0 : CheckControl
		{
			return view.GetId();
		}

		/// <summary>The id of the text view, which layout rules refer to (View.getId).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int GetStatusCode<T0>(T0 view, int key, int seed) where T0 : ChangeNotifiable
		{
			return view.GetId();
		}

		/// <summary>The text followed by the other text.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource JoinText<T0, T1>(T0 left, T1 right, int key, int seed) where T0 : Resource where T1 : class
		{
			return left + (string)(object)right;
		}

		/// <summary>The text without leading and trailing white space (String.trim).</summary>
		[System.Security.SecuritySafeCritical]
		internal static string NormalizeText<T0>(T0 text, int key, int seed) where T0 : class
		{
			return ((string)(object)text).Trim();
		}
	}
}
