using System;
using System.Collections.Specialized;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// Small conversions, header and drawing-path helpers. The type is also the target the update
	/// timer names (StringTable2.HandlerTypeFour); it is only compared by type there.
	/// </summary>
	internal partial class MiscUtilities
	{
		[System.Security.SecuritySafeCritical]
		internal static string LookupValue<T0, T1>(T1 headers, T0 name, int key, int seed) where T0 : class where T1 : NameValueCollection
		{
			// Null when the response has no header of that name.
			return headers[(string)(object)name];
		}

		/// <summary>
		/// Minimizes the window (Android moveTaskToBack): the back action of the history page of
		/// the main window leaves the program running in the background.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void MinimizeWindow<T0>(T0 window, int key, int seed) where T0 : Gtk.Window
		{
			window.Iconify();
		}

		/// <summary>Starts a new contour of the path at (x, y) (Path.moveTo).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunEntry(IArgument path, int x, int y, int key, int seed)
		{
			path.MoveTo(x, y);
		}

		/// <summary>Adds a line from the last point of the path to (x, y) (Path.lineTo).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunEntryLoop(IArgument path, int x, int y, int key, int seed)
		{
			path.LineTo(x, y);
		}

		[System.Security.SecuritySafeCritical]
		internal static string ToText<T0>(T0 value, int key, int seed)
		{
			return ((object)value).ToString();
		}
	}
}
