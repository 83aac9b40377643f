using System;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;

namespace App.Core
{
	/// <summary>
	/// Named values of a descriptor.
	/// </summary>
	public class ValueStore : KeyedStore<TextValue, object>
	{
		public void WriteObject(TextValue key, object value)
		{
			Set(key, value);
		}

		/// <summary>
		/// The Flush methods of the file streams and writers end here: the stream is closed.
		/// </summary>
		[SecuritySafeCritical]
		internal static void CloseStream<T0>(T0 stream, int key, int check) where T0 : System.IO.Stream
		{
			stream.Close();
		}

		[SecuritySafeCritical]
		internal static Assembly LoadEntryAssembly(int key, int check)
		{
			return Assembly.GetEntryAssembly();
		}
	}

	/// <summary>
	/// Failure log and the hand-over to the GTK main loop.
	/// </summary>
	public static class LogWriterHost
	{
		/// <summary>
		/// Languages with their own entries; nothing registers one yet.
		/// </summary>
		public static readonly KeyedStore<string, TextValue> Cache = new KeyedStore<string, TextValue>();

		/// <summary>
		/// Posts an action to the GTK main loop, from any thread.
		/// </summary>
		public static readonly Action<Action> Dispatcher = action => Gtk.Application.Invoke(delegate { action(); });

		public static void ReportFailure(Exception error, string message)
		{
			Console.Error.WriteLine(message + ": " + error);
		}
	}

	public class Marker
	{
		[SecuritySafeCritical]
		internal static XmlWriter a<T0, T1>(T1 output, T0 settings, int key, int check) where T0 : class where T1 : class
		{
			return XmlWriter.Create((StringBuilder)(object)output, (XmlWriterSettings)(object)settings);
		}
	}

	public class TaskState
	{
		public int Level;
		public TextValue Target;

		public TaskState(int level, TextValue target)
		{
			Level = level;
			Target = target;
		}

		[SecuritySafeCritical]
		internal static char[] ReadChars<T0>(T0 text, int key, int check) where T0 : class
		{
			return ((string)(object)text).ToCharArray();
		}
	}

	public class RegionProvider
	{
		[SecuritySafeCritical]
		internal static RegionInfo GetCurrentRegion(int key, int check)
		{
			return RegionInfo.CurrentRegion;
		}
	}

	/// <summary>
	/// A raw string, as the wrapped arrays of TextValue and ItemList hold it.
	/// </summary>
	public class CharBuffer
	{
		public readonly string Value;

		public CharBuffer(string value)
		{
			Value = value;
		}

		public static explicit operator CharBuffer(string value)
		{
			return new CharBuffer(value);
		}

		public override string ToString()
		{
			return Value;
		}
	}

	public class TypeRegistry
	{
		public class SyncWorker
		{
		}
	}

	public class TypeHandle
	{
		public Type TargetType;
	}

	public class WrappedUri
	{
	}

	public class ValueBase
	{
	}

	public class ProcessTarget
	{
	}

	public class TypedAdapter
	{
	}

	public class Palette
	{
	}

	public class AppState
	{
	}

	public class PlaceholderRenderer
	{
	}

	public class vj
	{
	}
}
