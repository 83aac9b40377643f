/*
 * Six settable properties, each backed by its own private field, sit next to generic static
 * helpers that each forward to a single call on their argument. The trailing short, char or int
 * key parameters are accepted but never read by any helper.
 */
using System;
using System.Net;
using Interop;

namespace App.Pages
{
	internal sealed partial class SettingHelpers
	{
		public int Index { get => index; set => index = value; }

        public int Count { get => count; set => count = value; }

        public long Offset { get => offset; set => offset = value; }

        public long Length { get => this.length; set => this.length = value; }

        public long Position { get => position; set => position = value; }

        public long Limit { get => limit; set => limit = value; }

        /// <summary>
        /// Returns the ResponseUri of the given web response. The two key arguments do not affect
        /// the result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
		internal static Uri ResolveUri<T0>(T0 response, short keyA, short keyB)
		where T0 : System.Net.WebResponse
		{
			return response.ResponseUri;
		}

		[System.Security.SecuritySafeCritical]
		internal static Resource GetSetting<T0>(T0 resource, short keyA, char keyB)
		where T0 : Resource
		{
			return (Resource)resource.g();
		}

		[System.Security.SecuritySafeCritical]
		internal static float ReadFloat<T0>(T0 item, short keyA, char keyB)
		where T0 : IApplicable
		{
			return item.j();
		}

		[System.Security.SecuritySafeCritical]
		internal static long ReadLong<T0>(T0 options, char keyA, int keyB)
		where T0 : AppOptions
		{
			return options.h();
		}

		[System.Security.SecuritySafeCritical]
		internal static IHandle ReadAs<T0>(T0 options, char keyA, int keyB)
		where T0 : AppOptions
		{
			// The result comes back as object and is cast with "as", so a value that is not an
			// IHandle yields null rather than throwing.
			object handle = IHandle.f((AppOptions)options);
			return handle as IHandle;
		}

		/// <summary>
		/// Plain backing fields for the properties above, with no validation or range checks on
		/// set.
		/// </summary>
		private int index;

		private int count;

		private long offset;

		private long length;

		private long position;

		private long limit;
	}
}
