using System;
using System.Net;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	/// <summary>
	/// Drawing, thread and request helpers. The type is also the target the downloads list names
	/// for its footer panel (StringTable2.LeftTypeRef).
	/// </summary>
	internal partial class NotebookHost
	{
		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.Graphics CreateGraphics<T0>(T0 image, int key, int seed) where T0 : System.Drawing.Image
		{
			return System.Drawing.Graphics.FromImage(image);
		}

		/// <summary>The placeholder picture of a thumbnail at the given size.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Converter LookupHandle<T0>(T0 resources, int size, int key, int seed) where T0 : Binding
		{
			return Gateway.i(resources, size);
		}

		/// <summary>Sets how the text view wraps its lines.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void NotifyChange<T0>(T0 view, int mode, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetWrapMode(mode);
		}

		/// <summary>The state of the thread (Thread.getState).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Dispatcher2.StateValue ReadState<T0>(T0 thread, int key, int seed) where T0 : Dispatcher2
		{
			return thread.GetState();
		}

		/// <summary>
		/// Sets the time the request may take, in milliseconds. The caller is named after the
		/// redirect limit, which a plain WebRequest does not have; the proxy's name decides.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetRequestTimeout<T0>(T0 request, int value, int key, int seed) where T0 : WebRequest
		{
			request.Timeout = value;
		}
	}
}
