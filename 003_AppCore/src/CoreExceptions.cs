using System;
using System.Security;
using System.Text.RegularExpressions;

namespace App.Core
{
	internal sealed class StreamException : Exception
	{
		public StreamException()
		{
		}

		public StreamException(string message) : base(message)
		{
		}

		[SecuritySafeCritical]
		internal static int ReadStream<T0>(T0 stream, byte[] buffer, int offset, int count, int key, int check) where T0 : System.IO.Stream
		{
			return stream.Read(buffer, offset, count);
		}

		[SecuritySafeCritical]
		internal static int GetWriteTimeout<T0>(T0 stream, int key, int check) where T0 : System.IO.Stream
		{
			return stream.WriteTimeout;
		}

		[SecuritySafeCritical]
		internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldText, T2 newText, int key, int check) where T0 : class where T1 : class where T2 : class
		{
			return ((string)(object)text).Replace((string)(object)oldText, (string)(object)newText);
		}

		[SecuritySafeCritical]
		internal static string GetSubstring<T0>(T0 text, int start, int key, int check) where T0 : class
		{
			return ((string)(object)text).Substring(start);
		}
	}

	internal sealed class CompareException : Exception
	{
		public CompareException()
		{
		}

		public CompareException(string message) : base(message)
		{
		}

		[SecuritySafeCritical]
		internal static bool CompareStrings<T0, T1>(T0 first, T1 second, int key, int check) where T0 : class where T1 : class
		{
			return string.Equals((string)(object)first, (string)(object)second);
		}
	}

	internal sealed class ScheduleException : Exception
	{
		public ScheduleException()
		{
		}

		public ScheduleException(string message) : base(message)
		{
		}
	}

	internal sealed class MessageException : Exception
	{
		public MessageException()
		{
		}

		public MessageException(string message, Exception innerException) : base(message, innerException)
		{
		}

		[SecuritySafeCritical]
		internal static string GetMessage<T0>(T0 error, int key, int check) where T0 : Exception
		{
			return error.Message;
		}
	}

	internal sealed class MissingFileException : Exception
	{
		public MissingFileException()
		{
		}

		[SecuritySafeCritical]
		internal static int CountMatches<T0>(T0 matches, int key, char check) where T0 : MatchCollection
		{
			return matches.Count;
		}
	}
}
