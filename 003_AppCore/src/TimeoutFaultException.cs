/*
 * Declares an exception type that also carries static helpers for thread priority, the current
 * time and stream read timeouts; the time and timeout helpers act only when their key pair XORs to
 * a fixed value.
 */
using System;
using System.IO;
using System.Security;

namespace App.Core
{
	internal sealed class TimeoutFaultException : Exception
	{
		/// <summary>
		/// Unlike the other helpers, the key arguments are ignored and the priority is always set.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetThreadPriority<TThread>(TThread thread, System.Threading.ThreadPriority priority, int keyA, int keyB) where TThread : class
		{
			((System.Threading.Thread)(object)thread).Priority = priority;
		}

		public TimeoutFaultException()
		{
		}

		public TimeoutFaultException(string message) : base(message)
		{
		}

		public TimeoutFaultException(string message, Exception innerException) : base(message, innerException)
		{
		}

		[SecuritySafeCritical]
		internal static DateTime ReadTimestamp(char keyA, short keyB)
		{
            if ((keyB ^ keyA) - 52 == 0)
            {
                return DateTime.Now;
            }
            // A wrong pair yields default(DateTime), which is DateTime.MinValue, not the current
            // time.
            return default(DateTime);
		}

		[SecuritySafeCritical]
		internal static void SetReadTimeout<TStream>(TStream stream, int timeout, char keyA, short keyB) where TStream : Stream
		{
			// Otherwise the stream's timeout is left as it is; a stream without timeout support
			// throws InvalidOperationException from this setter.
			if ((keyB ^ keyA) - 65 == 0)
			{
				stream.ReadTimeout = timeout;
			}
		}
	}
}
