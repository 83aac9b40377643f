using Contracts;
using Interop;
using o;
using System;
using System.Net;
using System.Security;

#pragma warning disable 1591

namespace App.Pages
{
	internal sealed partial class ResourceLocator
	{
		private Resource target;
		public ResourceLocator(string s)
		{
			// The constructor sets the value through the property setter rather than the field.
			Target = EndpointParser.ConvertFromString<string>(s, 96, '1');
		}
		public Resource Target
		{
			get
			{
				return target;
			}
			internal set
			{
				target = value;
			}
		}
		[SecuritySafeCritical]
		internal static int GetHandleValue(ref IntPtr ip, char b, short c)
		{
			// The row key of a tree row's pointer, as Dialog2 and ImageTreeView take it (ToInt32
			// overflows on a 64-bit process).
			return (int)ip.ToInt64();
		}
		[SecuritySafeCritical]
		internal static object LookupValue<T0, T1>(T1 parameters, T0 key, char c, char f)
			where T0 : class
			where T1 : ActionParams
		{
			// The key must be a string or null, or the cast throws.
			return parameters.p((string)(object)key);
		}
		[SecuritySafeCritical]
		internal static void ApplyTimeout<T0>(T0 request, int timeout, char c, char f)
			where T0 : HttpWebRequest
		{
			// The value is in milliseconds; -1 means no timeout, and other negative values throw
			// ArgumentOutOfRangeException.
			request.ReadWriteTimeout = timeout;
		}
		[SecuritySafeCritical]
		internal static void FinishSession<T0>(T0 argument, short b, int c)
			where T0 : IArgument
		{
			argument.d();
		}
		[SecuritySafeCritical]
		internal static AppOptions CreateContext(short a, char b)
		{
			return (AppOptions)AppSettings.h();
		}
		[SecuritySafeCritical]
		internal static int ComputeResult<T0, T1, T2>(T2 releasable, T0 first, T1 second, Resource[] items, short g, char i)
			where T0 : Resource
			where T1 : Resource
			where T2 : IReleasable
		{
			return releasable.w(first, second, items);
		}
	}
}
