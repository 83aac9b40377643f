using System;
using System.Net;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class IoHelpers
	{
		/// <summary>True when the text contains the part (String.contains).</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool ContainsName<T0, T1>(T1 text, T0 part, int key, int seed) where T0 : class where T1 : Resource
		{
			return text.ContainsText((string)(object)part);
		}

		/// <summary>
		/// A new cookie store for the program (the role of CookieHandler.setDefault(new
		/// CookieManager())); InitializeSettings keeps it in ResourceTable.PoolFourteen.
		/// </summary>
		internal static CookieContainer CreateDefault()
		{
			return new CookieContainer();
		}

		/// <summary>
		/// Sends the intent as a broadcast of the service (Context.sendBroadcast): the reset,
		/// start and stop notices of the download service.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void Disconnect<T0, T1>(T0 service, T1 intent, int key, int seed) where T0 : ControlBase where T1 : ConfigSource
		{
			service.v(intent);
		}

		/// <summary>The row whose key is the text, or -1 when the table has none.</summary>
		[System.Security.SecuritySafeCritical]
		internal static int GetIdByName<T0, T1>(T1 table, T0 name, int key, int seed) where T0 : class where T1 : Dialog2
		{
			return table.FindRow((string)(object)name);
		}

		/// <summary>Puts a switch under a key of the bundle (Bundle.putBoolean).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetItem<T0, T1>(T0 bundle, T1 name, Flag value, int key, int seed) where T0 : ActionParams where T1 : Resource
		{
			bundle.i(name, value);
		}
	}
}
