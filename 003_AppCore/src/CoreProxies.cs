using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace App.Core
{
	public class StreamAdapter
	{
		private readonly Stream stream;

		public StreamAdapter(Stream stream)
		{
			this.stream = stream;
		}

		[SecuritySafeCritical]
		internal static int MeasureLength<T0>(T0 text, int key, int check) where T0 : class
		{
			return ((string)(object)text).Length;
		}

		[SecuritySafeCritical]
		internal static FileStream OpenFileStream<T0>(T0 path, int key, int check) where T0 : class
		{
			return File.OpenRead((string)(object)path);
		}

		[SecuritySafeCritical]
		internal static void StartThread<T0>(T0 thread, int key, int check) where T0 : class
		{
			((Thread)(object)thread).Start();
		}

		[SecuritySafeCritical]
		internal static void WriteBlock<T0>(T0 stream, byte[] buffer, int offset, int count, int key, int check) where T0 : Stream
		{
			stream.Write(buffer, offset, count);
		}
	}

	public class CallbackHost
	{
		[SecuritySafeCritical]
		internal static void TruncateStream<T0>(T0 stream, long length, int key, int check) where T0 : Stream
		{
			stream.SetLength(length);
		}

		[SecuritySafeCritical]
		internal static string FormatValue<T0>(ref int value, T0 format, int key, int check) where T0 : class
		{
			return value.ToString((string)(object)format);
		}
	}

	public class SyncHelper
	{
		[SecuritySafeCritical]
		internal static void EnterLock<T0>(T0 target, ref bool lockTaken, int key, int check)
		{
			Monitor.Enter((object)target, ref lockTaken);
		}

		[SecuritySafeCritical]
		internal static string GetCultureName<T0>(T0 culture, int key, int check) where T0 : CultureInfo
		{
			return culture.Name;
		}

		[SecuritySafeCritical]
		internal static void RunTask<T0>(T0 task, int key, int check) where T0 : System.Threading.Tasks.Task
		{
			task.Start();
		}
	}

	public class Timestamp
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeText(Type type, Assembly assembly, int id, int offset)
		{
			return string.Join("_", "DecodeText", id ^ offset);
		}
	}

	public class TextHelpers
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeString(int offset, string text, int id)
		{
			return string.Join("_", "DecodeString", offset ^ id);
		}

		[SecuritySafeCritical]
		internal static bool StreamReadable<T0>(T0 stream, int key, int check) where T0 : Stream
		{
			return stream.CanRead;
		}

		[SecuritySafeCritical]
		internal static string GetXmlAttribute<T0, T1>(T1 reader, T0 name, int key, int check) where T0 : class where T1 : XmlReader
		{
			return reader.GetAttribute((string)(object)name);
		}

		[SecuritySafeCritical]
		internal static bool ContainsText<T0, T1>(T0 text, T1 value, int key, int check) where T0 : class where T1 : class
		{
			return ((string)(object)text).Contains((string)(object)value);
		}
	}

	public class Helpers
	{
		[SecuritySafeCritical]
		internal static XmlReader CreateXmlReader<T0>(T0 reader, int key, int check) where T0 : TextReader
		{
			return XmlReader.Create(reader);
		}

		[SecuritySafeCritical]
		internal static Match GetMatchAt<T0>(T0 matches, int index, int key, int check) where T0 : MatchCollection
		{
			return matches[index];
		}

		[SecuritySafeCritical]
		internal static int IndexOfString<T0, T1>(T0 text, T1 value, int startIndex, int key, int check) where T0 : class where T1 : class
		{
			return ((string)(object)text).IndexOf((string)(object)value, startIndex);
		}
	}

	public class MemoryBuffer
	{
		[SecuritySafeCritical]
		internal static CultureInfo GetCulture(int key, int check)
		{
			return CultureInfo.CurrentCulture;
		}

		[SecuritySafeCritical]
		internal static string GetDirectory<T0>(T0 path, int key, int check) where T0 : class
		{
			return Path.GetDirectoryName((string)(object)path);
		}
	}

	public class AssemblyLocator
	{
		[SecuritySafeCritical]
		internal static string GetAssemblyLocation<T0>(T0 assembly, int key, int check) where T0 : Assembly
		{
			return assembly.Location;
		}
	}

	public class StringUtil
	{
		[SecuritySafeCritical]
		internal static bool AreEqual<T0, T1>(T0 first, T1 second, int key, int check)
		{
			return first.Equals(second);
		}

		[SecuritySafeCritical]
		internal static string JoinPair<T0, T1>(T0 first, T1 second, int key, int check)
		{
			return string.Concat(first, second);
		}
	}

	public class BufferWriter
	{
		[SecuritySafeCritical]
		internal static string ToText<T0>(T0 value, int key, int check)
		{
			return value.ToString();
		}

		[SecuritySafeCritical]
		internal static bool EndsWithText<T0, T1>(T0 text, T1 value, int key, int check) where T0 : class where T1 : class
		{
			return ((string)(object)text).EndsWith((string)(object)value);
		}

		[SecuritySafeCritical]
		internal static Exception GetInnerException<T0>(T0 error, int key, int check) where T0 : Exception
		{
			return error.InnerException;
		}

		[SecuritySafeCritical]
		internal static Type GetExceptionType<T0>(T0 error, int key, int check) where T0 : Exception
		{
			return error.GetType();
		}
	}

	public static class ObjectExtensions
	{
		[SecuritySafeCritical]
		internal static string JoinThree<T0, T1, T2>(T0 first, T1 second, T2 third, int key, int check) where T0 : class where T1 : class where T2 : class
		{
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
		}

		/// <summary>
		/// The error is dropped on purpose; it goes to the trace sink, which keeps nothing.
		/// </summary>
		internal static void Swallow(Exception error)
		{
			Helpers2.Trace(error);
		}
	}

	public class SocketErrorHelper
	{
		[SecuritySafeCritical]
		internal static System.Net.Sockets.SocketError GetErrorCode<T0>(T0 error, int key, int check) where T0 : System.Net.Sockets.SocketException
		{
			return error.SocketErrorCode;
		}

		[SecuritySafeCritical]
		internal static void c<T0>(T0 settings, bool value, int key, int check) where T0 : class
		{
			((XmlWriterSettings)(object)settings).Indent = value;
		}
	}

	public class UriHelpers
	{
		[SecuritySafeCritical]
		internal static string ConcatText<T0, T1>(T0 first, T1 second, int key, int check) where T0 : class where T1 : class
		{
			return string.Concat((string)(object)first, (string)(object)second);
		}
	}

	public class HashHelper
	{
		[SecuritySafeCritical]
		internal static int ComputeHash<T0>(T0 value, int key, int check)
		{
			return value.GetHashCode();
		}
	}

	public class DigestHelper
	{
		[SecuritySafeCritical]
		internal static byte[] ComputeDigest<T0, T1>(T0 algorithm, T1 stream, int key, int check) where T0 : System.Security.Cryptography.HashAlgorithm where T1 : Stream
		{
			return algorithm.ComputeHash(stream);
		}
	}

	public class ResolverStub
	{
		[SecuritySafeCritical]
		internal static string NormalizeText<T0>(T0 text, int key, int check) where T0 : class
		{
			return ((string)(object)text).Normalize();
		}
	}

	public class ValueProvider
	{
		[SecuritySafeCritical]
		internal static int FindLastIndex<T0, T1>(T0 text, T1 value, int key, int check) where T0 : class where T1 : class
		{
			return ((string)(object)text).LastIndexOf((string)(object)value);
		}
	}

	/// <summary>
	/// The App.Core helpers of this name; App.Ui.SettingsStore is another class.
	/// </summary>
	public class SettingsStore
	{
		[SecuritySafeCritical]
		internal static int ParseCount<T0>(T0 text, int key, int check) where T0 : class
		{
			return int.Parse((string)(object)text);
		}

		[SecuritySafeCritical]
		internal static void DisposeStream<T0>(T0 stream, int key, int check) where T0 : Stream
		{
			stream.Dispose();
		}

		public class TextEntry
		{
			/// <summary>
			/// Stand-in for the missing decoder: a stable token built from the two arguments that
			/// pick the entry (the decoders present index their table by such a pair), never the
			/// hidden text.
			/// </summary>
			internal static string DecodeText(long offset, int id, int length, Type type)
			{
				return string.Join("_", "TextEntry", id ^ length);
			}

			[SecuritySafeCritical]
			internal static bool AreSameType<T0, T1>(T0 first, T1 second, int key, int check) where T0 : Type where T1 : Type
			{
				return first == second;
			}
		}
	}

	public class ValueReader
	{
		[SecuritySafeCritical]
		internal static long ParseLong<T0>(T0 text, int key, int check) where T0 : class
		{
			return long.Parse((string)(object)text);
		}

		[SecuritySafeCritical]
		internal static XmlNodeType ReadNodeType<T0>(T0 reader, int key, int check) where T0 : XmlReader
		{
			return reader.NodeType;
		}
	}

	public class ValueWriter
	{
		[SecuritySafeCritical]
		internal static bool IsSeekable<T0>(T0 stream, int key, int check) where T0 : Stream
		{
			return stream.CanSeek;
		}
	}
}
