using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using App.Core;

// Files, addresses and streams as the Java original used them (File, Uri, InputStream,
// OutputStream, FileInputStream, BufferedInputStream, RandomAccessFile), on the App.Core
// classes that play those roles.
namespace Interop
{
	/// <summary>
	/// A file or folder path (the Java File), on App.Core.PathInfo. Nothing is touched on disk
	/// until a member asks.
	/// </summary>
	public partial class AppOptions : PathInfo
	{
		public AppOptions(TextValue path) : base(path)
		{
		}

		public AppOptions(string path) : base(path)
		{
		}

		/// <summary>The entry named name in the folder dir.</summary>
		public AppOptions(TextValue dir, TextValue name) : base(Path.Combine((string)dir, (string)name))
		{
		}

		/// <summary>
		/// True when a file or a folder exists at the path (exists). App.Core.PathInfo.b answers
		/// for files only; a Java File answers for folders too.
		/// </summary>
		public new bool b()
		{
			return base.b() || Directory.Exists(GetPath());
		}

		/// <summary>True when a file or a folder exists at the path (exists).</summary>
		public bool Exists()
		{
			return b();
		}

		/// <summary>
		/// Creates the folder and every missing folder above it (mkdirs); true when it was created
		/// by this call.
		/// </summary>
		public bool l()
		{
			if (b())
			{
				return false;
			}
			Directory.CreateDirectory(GetPath());
			return Directory.Exists(GetPath());
		}

		/// <summary>Creates the folder and every missing folder above it (mkdirs); see l.</summary>
		public bool Mkdirs()
		{
			return l();
		}

		/// <summary>
		/// Deletes the file, or the folder when it is empty (delete); true when something was
		/// deleted. The cache clean-up of the pages goes through this name.
		/// </summary>
		public bool Validate()
		{
			return w();
		}

		/// <summary>
		/// Deletes the file, or the folder when it is empty (delete); true when something was
		/// deleted.
		/// </summary>
		public bool w()
		{
			string path = GetPath();
			try
			{
				if (File.Exists(path))
				{
					File.Delete(path);
					return true;
				}
				if (Directory.Exists(path))
				{
					Directory.Delete(path, false);
					return true;
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return false;
		}

		/// <summary>Deletes the file or the empty folder (delete); see w.</summary>
		public bool Delete()
		{
			return w();
		}

		/// <summary>The length of the file in bytes, 0 when there is no such file (length).</summary>
		public long h()
		{
			string path = GetPath();
			return File.Exists(path) ? new FileInfo(path).Length : 0L;
		}

		/// <summary>The length of the file in bytes, 0 when there is no such file (length).</summary>
		public long Length()
		{
			return h();
		}

		/// <summary>
		/// The local time of the last change (lastModified); for a path where nothing exists, the
		/// start of 1970 in UTC, which is Java's 0.
		/// </summary>
		public DateTime v()
		{
			string path = GetPath();
			if (File.Exists(path))
			{
				return File.GetLastWriteTime(path);
			}
			if (Directory.Exists(path))
			{
				return Directory.GetLastWriteTime(path);
			}
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();
		}

		/// <summary>
		/// Allows or forbids writing to the file or folder (setWritable) by clearing or setting its
		/// read-only mark; true when something exists at the path.
		/// </summary>
		public bool k(bool writable)
		{
			string path = GetPath();
			if (!File.Exists(path) && !Directory.Exists(path))
			{
				return false;
			}
			FileAttributes attributes = File.GetAttributes(path);
			attributes = writable ? attributes & ~FileAttributes.ReadOnly : attributes | FileAttributes.ReadOnly;
			File.SetAttributes(path, attributes);
			return true;
		}

		/// <summary>
		/// True when the program can write to the file, or create files in the folder (canWrite).
		/// A folder is tried by making and removing an empty file in it.
		/// </summary>
		public bool k()
		{
			string path = GetPath();
			try
			{
				if (Directory.Exists(path))
				{
					string probe = Path.Combine(path, ".write-probe-" + Guid.NewGuid().ToString("N"));
					using (new FileStream(probe, FileMode.CreateNew, FileAccess.Write))
					{
					}
					File.Delete(probe);
					return true;
				}
				if (File.Exists(path))
				{
					using (new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
					{
					}
					return true;
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return false;
		}

		/// <summary>The full path (getAbsolutePath).</summary>
		public string GetAbsolutePath()
		{
			return Path.GetFullPath(GetPath());
		}

		/// <summary>The last part of the path (getName).</summary>
		public string GetName()
		{
			return Path.GetFileName(GetPath().TrimEnd(Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// The entries of the folder (listFiles), or null when the path is not a folder or cannot
		/// be read.
		/// </summary>
		public AppOptions[] ListFiles()
		{
			string path = GetPath();
			if (!Directory.Exists(path))
			{
				return null;
			}
			try
			{
				string[] entries = Directory.GetFileSystemEntries(path);
				AppOptions[] files = new AppOptions[entries.Length];
				for (int index = 0; index < entries.Length; index++)
				{
					files[index] = new AppOptions(entries[index]);
				}
				return files;
			}
			catch (IOException)
			{
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				return null;
			}
		}

		public override string ToString()
		{
			return GetPath();
		}
	}

	/// <summary>
	/// An address (the Android Uri), on System.Uri. Unlike System.Uri it also takes a relative
	/// address; the parts of an absolute one are those of System.Uri.
	/// </summary>
	public partial class IHandle : Uri
	{
		public IHandle(TextValue address) : base((string)address, UriKind.RelativeOrAbsolute)
		{
		}

		public IHandle(string address) : base(address, UriKind.RelativeOrAbsolute)
		{
		}

		/// <summary>The address the text gives (Uri.parse).</summary>
		public static Uri h(TextValue address)
		{
			return new IHandle(address);
		}

		/// <summary>The file: address of a file (Uri.fromFile).</summary>
		public static object f(AppOptions file)
		{
			return new IHandle(new Uri(Uri.UriSchemeFile + "://" + file.GetAbsolutePath()).AbsoluteUri);
		}

		/// <summary>
		/// The port written in the address (getPort), or -1 when it gives none.
		/// </summary>
		public int GetSize()
		{
			Match port = Regex.Match(OriginalString, @"^[A-Za-z][A-Za-z0-9+.\-]*://[^/?#]*:(\d+)(?:[/?#]|$)");
			if (!port.Success)
			{
				return -1;
			}
			return int.Parse(port.Groups[1].Value);
		}

		/// <summary>
		/// The path of the address, decoded (getPath): for a file: address the local path; for a
		/// relative address the part before any query.
		/// </summary>
		public TextValue j()
		{
			if (IsAbsoluteUri)
			{
				return IsFile ? LocalPath : Uri.UnescapeDataString(AbsolutePath);
			}
			string text = OriginalString;
			int end = text.IndexOfAny(new char[] { '?', '#' });
			return Uri.UnescapeDataString(end < 0 ? text : text.Substring(0, end));
		}
	}

	/// <summary>
	/// A stream that is read (the Java InputStream), on App.Core.StreamWrapper. IsActive is true
	/// from when the stream is handed out until f closes it.
	/// </summary>
	public partial class ILengthSource : StreamWrapper
	{
		public ILengthSource(Stream stream) : base(stream)
		{
		}

		/// <summary>True while the stream is open for reading.</summary>
		public bool IsActive;

		/// <summary>Closes the stream and the stream it wraps (close).</summary>
		public void f()
		{
			IsActive = false;
			Close();
		}

		/// <summary>
		/// Reads up to buffer.Length bytes (read(byte[])): the count read, or -1 at the end of the
		/// stream, as in Java.
		/// </summary>
		public int Read(byte[] buffer)
		{
			return ReadBytes(buffer);
		}
	}

	/// <summary>
	/// A buffered stream that is read (the Java BufferedInputStream) over another one.
	/// </summary>
	public partial class IBlockReader : ILengthSource
	{
		public IBlockReader(ILengthSource source) : base(new BufferedStream(source))
		{
		}

		/// <summary>
		/// Reads up to count bytes into buffer at offset (read(byte[], int, int)): the count read,
		/// or -1 at the end of the stream, as in Java.
		/// </summary>
		public int f(byte[] buffer, int offset, int count)
		{
			int read = ReadBuffer(buffer, offset, count);
			return read <= 0 && count > 0 ? -1 : read;
		}
	}

	/// <summary>
	/// A file opened for reading (the Java FileInputStream). A file that is not there raises tf,
	/// as Java raises FileNotFoundException.
	/// </summary>
	public partial class IReader : ILengthSource
	{
		public IReader(AppOptions file) : base(Open(file))
		{
		}

		private static Stream Open(AppOptions file)
		{
			string path = file.GetPath();
			if (!File.Exists(path))
			{
				throw new tf(path + " (No such file)");
			}
			return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}
	}

	/// <summary>
	/// Reads a stream as lines of UTF-8 text (the Java BufferedReader over an InputStreamReader).
	/// </summary>
	public partial class LineReader : StreamReader
	{
		public LineReader(Stream source) : base(source, Encoding.UTF8)
		{
		}

		/// <summary>The next line without its line break, or null at the end (readLine).</summary>
		public TextValue d()
		{
			return ReadLine();
		}

		/// <summary>Closes the reader and the stream under it (close).</summary>
		public void c()
		{
			Close();
		}
	}

	/// <summary>
	/// A stream that is written (the Java OutputStream), on App.Core.StreamWrapper; x writes.
	/// </summary>
	public partial class IChannel : StreamWrapper
	{
		public IChannel(Stream stream) : base(stream)
		{
		}

		/// <summary>Writes count bytes of buffer from offset (write(byte[], int, int)).</summary>
		public void x(byte[] buffer, int offset, int count)
		{
			Write(buffer, offset, count);
		}
	}

	/// <summary>
	/// A stream that is written and that hands itself out as its own channel (the role the socket
	/// helpers of the pages ask for).
	/// </summary>
	public partial class IChannelSource : IChannel
	{
		public IChannelSource(Stream stream) : base(stream)
		{
		}
	}

	/// <summary>
	/// A file opened for reading and writing at any position (the Java RandomAccessFile), on
	/// App.Core.ReadWriteFileStream. The file is made when it is not there, unless the mode is
	/// "r"; a read-only mode on a missing file raises tf.
	/// </summary>
	public partial class IReader2 : ReadWriteFileStream
	{
		public IReader2(TextValue path, string mode) : base(Prepare((string)path, mode))
		{
		}

		public IReader2(AppOptions file, string mode) : base(Prepare(file.GetPath(), mode))
		{
		}

		private static string Prepare(string path, string mode)
		{
			if (!File.Exists(path))
			{
				if (mode == "r")
				{
					throw new tf(path + " (No such file)");
				}
				using (new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
				{
				}
			}
			return path;
		}

		/// <summary>Moves to the byte offset from the start of the file (seek).</summary>
		public void Seek(long offset)
		{
			Seek(offset, SeekOrigin.Begin);
		}

		/// <summary>Moves to the byte offset from the start of the file (seek).</summary>
		public void s(long offset)
		{
			Seek(offset, SeekOrigin.Begin);
		}

		/// <summary>Sets the length of the file, cutting or growing it (setLength).</summary>
		public void b(long length)
		{
			SetLength(length);
		}

		/// <summary>Writes count bytes of buffer from offset at the current position (write).</summary>
		public void x(byte[] buffer, int offset, int count)
		{
			Write(buffer, offset, count);
		}

		/// <summary>
		/// Writes what is buffered through to the disk (getFD().sync()). The file stays open: a
		/// RandomAccessFile has no flush that closes it.
		/// </summary>
		public new void Flush()
		{
			Flush(true);
		}

		/// <summary>Closes the file (close); closing again does nothing.</summary>
		public void a()
		{
			Close();
		}
	}

	/// <summary>
	/// A file that cannot be opened (the Java FileNotFoundException).
	/// </summary>
	public partial class tf : FileNotFoundException
	{
		public tf(string message) : base(message)
		{
		}

		/// <summary>Writes the failure with its stack to the error output (printStackTrace).</summary>
		public void x()
		{
			Console.Error.WriteLine(this);
		}
	}

	/// <summary>
	/// A text that cannot be converted, such as an address that does not decode (the Java
	/// UnsupportedEncodingException).
	/// </summary>
	public partial class ConversionException : Exception
	{
		public ConversionException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A text that does not read as what it should be (the Java ParseException of a path or
	/// address).
	/// </summary>
	public partial class ParseException : Exception
	{
		public ParseException(string message) : base(message)
		{
		}
	}
}

// RecordReader and RequestFactory name the line reader Handle, as their Java original named
// BufferedReader; inside them that name means the reader, not the window Contracts.Handle.
namespace App.Pages
{
	using Interop;

	internal sealed partial class RecordReader
	{
		/// <summary>The line reader of a fetched page (BufferedReader).</summary>
		internal sealed class Handle : LineReader
		{
			internal Handle(IBlockReader source) : base(source)
			{
			}
		}
	}

	internal sealed partial class RequestFactory
	{
		/// <summary>The line reader of a response (BufferedReader).</summary>
		internal class Handle : LineReader
		{
			internal Handle(ILengthSource source) : base(source)
			{
			}
		}
	}
}
