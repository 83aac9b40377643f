using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class StartupForm
	{
		/// <summary>Creates the folder and the missing folders above it (File.mkdirs).</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool AcquireRecord<T0>(T0 folder, int key, int seed) where T0 : AppOptions
		{
			return folder.Mkdirs();
		}

		[System.Security.SecuritySafeCritical]
		internal static string ConcatText<T0, T1>(T0 first, T1 second, int key, int seed)
		{
			return string.Concat((object)first, (object)second);
		}

		/// <summary>The label of a row title: the text without surrounding white space.</summary>
		[System.Security.SecuritySafeCritical]
		internal static string DescribeObject<T0>(T0 text, int key, int seed) where T0 : class
		{
			return ((string)(object)text).Trim();
		}

		[System.Security.SecuritySafeCritical]
		internal static HttpMethod GetHttpMethod(int key, int seed)
		{
			return HttpMethod.Get;
		}

		[System.Security.SecuritySafeCritical]
		internal static string JoinPair<T0, T1>(T0 first, T1 second, int key, int seed) where T0 : class where T1 : class
		{
			return string.Concat((string)(object)first, (string)(object)second);
		}

		[System.Security.SecuritySafeCritical]
		internal static Stream OpenResponseStream<T0>(T0 response, int key, int seed) where T0 : WebResponse
		{
			return response.GetResponseStream();
		}

		/// <summary>Gives the list an id (View.setId).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessItem<T0>(T0 list, int id, int key, int seed) where T0 : Dialog2
		{
			list.SetId(id);
		}

		/// <summary>A handle that starts the service with the intent (PendingIntent.getService).</summary>
		[System.Security.SecuritySafeCritical]
		internal static ResultHandle ResolveHandle<T0, T1>(T0 context, int requestCode, T1 intent, int flags, int key, int seed) where T0 : Context2 where T1 : ConfigSource
		{
			return ResultHandle.Create(context, requestCode, intent, flags);
		}
	}
}
