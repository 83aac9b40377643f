using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using App.Core;

// System services (power and wifi locks, the package manager, assets), base64, and the markers of
// the Android original that nothing reads.
namespace Interop
{
	/// <summary>
	/// The system services that a context hands out by name (getSystemService) besides those the
	/// context makes itself: the power service (Factory), the wifi service (CollectionSource) and
	/// the layout inflater (qt). Any other name gives null, as on Android.
	/// </summary>
	public static partial class SystemServices
	{
		public static object Create(string name)
		{
			if (name == Context2.StoreName || name == Context2.b)
			{
				return new Factory();
			}
			if (name == Context2.CollectionName || name == Context2.g)
			{
				return new CollectionSource();
			}
			if (name == Context2.L)
			{
				return new qt();
			}
			return null;
		}
	}

	/// <summary>
	/// The power service (the Android PowerManager) and its wake locks: b makes a wake lock
	/// (Store). Each Factory holds one lock of its own; on a Store that lock is the wake lock
	/// itself, on the service it is the service's own (h). g or Open takes a lock, w or Close gives
	/// it back, r or IsOpen tells whether it is held, q(false) or SetEnabled(false) makes one w end
	/// any number of g. The device part is the stand-in Stubs.PowerService.
	/// </summary>
	public partial class Factory : Stubs.PowerService
	{
		/// <summary>The tag of the last lock made by any power service.</summary>
		private static TextValue lastTag;

		private readonly Stubs.DeviceLock handle;

		/// <summary>A wake lock (PowerManager.WakeLock) made by b.</summary>
		public partial class Store : Factory
		{
			public Store(string tag) : base(tag)
			{
			}
		}

		public Factory() : this(typeof(Factory).Name)
		{
		}

		protected Factory(string tag)
		{
			handle = Track(new Stubs.DeviceLock(tag));
		}

		/// <summary>Makes a wake lock with the tag (newWakeLock); the service sees it in d().</summary>
		public Store b(string tag)
		{
			lastTag = tag;
			Store made = new Store(tag);
			Track(made.handle);
			return made;
		}

		/// <summary>Makes a wake lock with the tag (newWakeLock); see b.</summary>
		public Store NewLock(string tag)
		{
			return b(tag);
		}

		/// <summary>True while this lock or a lock made by this service is held.</summary>
		public bool d()
		{
			return IsKeptAwake();
		}

		/// <summary>
		/// Takes (true) or gives back (false) the service's own lock, which keeps the machine awake
		/// for the service as a whole; it is not counted.
		/// </summary>
		public void h(bool awake)
		{
			handle.SetReferenceCounted(false);
			if (awake)
			{
				handle.Acquire();
			}
			else if (handle.IsHeld())
			{
				handle.Release();
			}
		}

		/// <summary>Counted or not (setReferenceCounted).</summary>
		public void q(bool counted)
		{
			handle.SetReferenceCounted(counted);
		}

		/// <summary>Counted or not (setReferenceCounted).</summary>
		public void SetEnabled(bool counted)
		{
			handle.SetReferenceCounted(counted);
		}

		/// <summary>True while held (isHeld).</summary>
		public bool r()
		{
			return handle.IsHeld();
		}

		/// <summary>True while held (isHeld).</summary>
		public bool IsOpen()
		{
			return handle.IsHeld();
		}

		/// <summary>Takes the lock (acquire).</summary>
		public void g()
		{
			handle.Acquire();
		}

		/// <summary>Takes the lock (acquire).</summary>
		public void Open()
		{
			handle.Acquire();
		}

		/// <summary>Gives the lock back (release).</summary>
		public void w()
		{
			handle.Release();
		}

		/// <summary>Gives the lock back (release).</summary>
		public void Close()
		{
			handle.Release();
		}

		/// <summary>The tag of the last wake lock made by any power service, or null.</summary>
		public static object k()
		{
			return lastTag;
		}
	}

	/// <summary>
	/// The wifi service (the Android WifiManager): d makes a wifi lock (Collection) of a mode with
	/// a tag. The device part is the stand-in Stubs.WifiService.
	/// </summary>
	public partial class ResourceHost : Stubs.WifiService
	{
		/// <summary>Makes a wifi lock of the mode with the tag (createWifiLock).</summary>
		public object d(int mode, TextValue tag)
		{
			return new Collection(mode, (string)tag);
		}
	}

	/// <summary>
	/// The wifi service as the session code asks for it; b is the mode of a full lock.
	/// </summary>
	public partial class hl : ResourceHost
	{
		/// <summary>The mode that keeps the network fully on (WIFI_MODE_FULL).</summary>
		public static int b = FullMode;
	}

	/// <summary>
	/// The wifi service as the download service asks for it; Default is the mode of its lock.
	/// </summary>
	public partial class CollectionSource : hl
	{
		/// <summary>The mode for low latency (WIFI_MODE_FULL_HIGH_PERF).</summary>
		public static int Default = HighPerformanceMode;
	}

	/// <summary>
	/// A wifi lock (WifiManager.WifiLock): a or Open takes it, Clear gives it back, j tells
	/// whether it is held.
	/// </summary>
	public partial class Collection : Stubs.DeviceLock
	{
		/// <summary>The mode the lock was made with.</summary>
		public readonly int Mode;

		public Collection(int mode, string tag) : base(tag)
		{
			Mode = mode;
		}

		/// <summary>True while held (isHeld).</summary>
		public bool j()
		{
			return IsHeld();
		}

		/// <summary>Takes the lock (acquire).</summary>
		public void a()
		{
			Acquire();
		}

		/// <summary>Takes the lock (acquire).</summary>
		public void Open()
		{
			Acquire();
		}

		/// <summary>Gives the lock back (release).</summary>
		public void Clear()
		{
			Release();
		}
	}

	/// <summary>
	/// The layout inflater service: the windows of this port are built in code, so it is only
	/// handed out.
	/// </summary>
	public partial class qt
	{
	}

	/// <summary>The toolkit binding of the ad banner stand-ins (RequestHandlers); nothing reads it.</summary>
	public partial class od
	{
	}

	/// <summary>The source of the ad banner stand-ins (RequestHandlers); nothing reads it.</summary>
	public partial class os
	{
	}

	/// <summary>The output of the ad banner stand-ins (RequestHandlers); nothing reads it.</summary>
	public partial class ox
	{
	}

	/// <summary>
	/// A channel over a stream (the Java nio Channel, as a stream hands it out).
	/// </summary>
	public partial class ChannelBase
	{
		protected readonly Stream Stream;

		public ChannelBase(Stream stream)
		{
			Stream = stream;
		}
	}

	/// <summary>
	/// A channel that can say whether it is still open (Channel.isOpen).
	/// </summary>
	public partial class Channel : ChannelBase
	{
		public Channel(Stream stream) : base(stream)
		{
		}

		/// <summary>True while the stream can still be read or written (isOpen).</summary>
		public bool IsReady()
		{
			return Stream.CanRead || Stream.CanWrite;
		}
	}

	/// <summary>
	/// A stream that hands out its channel (getChannel).
	/// </summary>
	public partial class ChannelProvider
	{
		private readonly Stream stream;

		public ChannelProvider(Stream stream)
		{
			this.stream = stream;
		}

		public ChannelBase GetChannel()
		{
			return new Channel(stream);
		}
	}

	/// <summary>
	/// The package manager (the Android PackageManager) of this program: the one package it knows
	/// is the program itself, under the name of its assembly; any other name raises
	/// OptionException (NameNotFoundException).
	/// </summary>
	public partial class Options
	{
		/// <summary>No extra flags (0).</summary>
		public static object Default = 0;

		/// <summary>A name that is not a package of this program (PackageManager.NameNotFoundException).</summary>
		public partial class OptionException : ServiceException
		{
			public OptionException(string name) : base(name)
			{
			}
		}

		public Options()
		{
		}

		/// <summary>The package of the program (getPackageInfo): its name and version.</summary>
		public Response GetPackageInfo(TextValue name, object flags)
		{
			Assembly program = typeof(Options).Assembly;
			if ((object)name == null || (string)name != program.GetName().Name)
			{
				throw new OptionException((string)name);
			}
			return new Response(program);
		}

		/// <summary>The package of that name (getPackageInfo); the same as GetPackageInfo.</summary>
		public Response Query(TextValue name, object flags)
		{
			return GetPackageInfo(name, flags);
		}
	}

	/// <summary>
	/// What the package manager knows of a package (PackageInfo): Content is its version text
	/// (versionName).
	/// </summary>
	public partial class Response
	{
		public readonly TextValue Name;
		public readonly TextValue Content;

		public Response(Assembly program)
		{
			AssemblyName name = program.GetName();
			Name = name.Name;
			Content = name.Version.ToString();
		}
	}

	/// <summary>
	/// A package that is not there (the Android NameNotFoundException).
	/// </summary>
	public partial class ServiceException : Exception
	{
		public ServiceException(string name) : base(name)
		{
		}
	}

	/// <summary>
	/// A source of random numbers (the Java Random), on App.Core.RandomSource.
	/// </summary>
	public partial class ICountProvider : RandomSource
	{
		/// <summary>A random int from 0 up to, not including, bound (nextInt(bound)).</summary>
		public int GetCount(int bound)
		{
			return NextBounded(bound);
		}
	}

	/// <summary>
	/// A picture made for a file (a media thumbnail): GetImage gives it.
	/// </summary>
	public partial class hy
	{
		private readonly Contracts.Converter image;

		public hy(Contracts.Converter image)
		{
			this.image = image;
		}

		public Contracts.Converter GetImage()
		{
			return image;
		}
	}

	/// <summary>
	/// The stored thumbnail of a file: the file and its picture.
	/// </summary>
	public partial class te : hy
	{
		public readonly AppOptions File;

		public te(AppOptions file, Contracts.Converter image) : base(image)
		{
			File = file;
		}
	}

	/// <summary>
	/// The files shipped with the program (the Android AssetManager): the folder "assets" beside
	/// the program.
	/// </summary>
	public partial class oh
	{
		/// <summary>The folder of the assets.</summary>
		public static readonly string Folder = Path.Combine(App.Core.ResourceItem.BasePath, "assets");

		/// <summary>Opens the asset of that name for reading (open); a missing one raises tf.</summary>
		public ILengthSource Open(TextValue name)
		{
			string path = Path.Combine(Folder, (string)name);
			if (!System.IO.File.Exists(path))
			{
				throw new tf(path + " (No such asset)");
			}
			return new ILengthSource(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read));
		}

		/// <summary>Opens the asset of that name for reading (open); see Open.</summary>
		public ILengthSource Get(TextValue name)
		{
			return Open(name);
		}
	}

	/// <summary>
	/// A writer of response text (the Java PrintWriter): xg writes a text. Its nested ItemEntry
	/// is the position of the row a context menu was opened on (AdapterContextMenuInfo).
	/// </summary>
	public partial class ResponseWriter
	{
		private readonly TextWriter output;

		public ResponseWriter(TextWriter output)
		{
			this.output = output;
		}

		/// <summary>The position of the row a context menu belongs to; i is the row index.</summary>
		public partial class ItemEntry : Contracts.kl.Accessor
		{
			public int i;
		}

		/// <summary>Writes the text and flushes it (write).</summary>
		public void xg(string text)
		{
			output.Write(text);
			output.Flush();
		}
	}

	/// <summary>
	/// The texts of a notice's views by view id (the Android RemoteViews): q sets the text of a
	/// view, Text reads it back.
	/// </summary>
	public partial class Cache2
	{
		private readonly Dictionary<int, Codec> texts = new Dictionary<int, Codec>();

		/// <summary>Sets the text of the view (setTextViewText).</summary>
		public void q(int viewId, Codec text)
		{
			lock (texts)
			{
				texts[viewId] = text;
			}
		}

		/// <summary>The text set for the view, or null.</summary>
		public Codec Text(int viewId)
		{
			lock (texts)
			{
				Codec text;
				return texts.TryGetValue(viewId, out text) ? text : null;
			}
		}
	}

	/// <summary>
	/// The values of a download's transfer option (ArchiveReader.TransferOptions.a); r is the one
	/// a download starts again with: no option set.
	/// </summary>
	public static partial class vh
	{
		public static int r = 0;
	}

	/// <summary>
	/// Base64 (the Android Base64): d encodes bytes as text; the flag s leaves out line breaks.
	/// </summary>
	public static partial class vl
	{
		/// <summary>Lines of 76 characters with a line feed after each (DEFAULT).</summary>
		public static int Default = 0;

		/// <summary>No line breaks (NO_WRAP).</summary>
		public static int s = 2;

		/// <summary>The bytes in base64 (encodeToString); the flags choose line breaks.</summary>
		public static string d(byte[] data, int flags)
		{
			if ((flags & s) != 0)
			{
				return Convert.ToBase64String(data);
			}
			string text = Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks).Replace("\r\n", "\n");
			return text.Length == 0 ? text : text + "\n";
		}
	}
}

namespace o
{
	/// <summary>
	/// A list of texts handed out by position (the source the ad and socket helpers of the pages ask
	/// for): f gives the text at a position, b moves on to the next one.
	/// </summary>
	public partial class IFactory
	{
		private readonly List<TextValue> items = new List<TextValue>();
		private int current;

		public IFactory(IEnumerable<TextValue> items)
		{
			this.items.AddRange(items);
		}

		/// <summary>The text at the position.</summary>
		public TextValue f(int index)
		{
			return items[index];
		}

		/// <summary>Moves to the next text, back to the first after the last one.</summary>
		public void b()
		{
			current = items.Count == 0 ? 0 : (current + 1) % items.Count;
		}

		/// <summary>The text at the current position.</summary>
		public TextValue Current()
		{
			return items[current];
		}
	}

	/// <summary>
	/// A database that rows are deleted from (the Android SQLiteDatabase), on
	/// App.Data.QueryRunner2: w deletes the rows of a table that meet a condition.
	/// </summary>
	public partial class IReleasable : App.Data.QueryRunner2
	{
		public IReleasable(TextValue source) : base(source)
		{
		}

		/// <summary>Deletes the rows of the table that meet the condition (delete); the count deleted.</summary>
		public int w(TextValue table, TextValue condition, TextValue[] parameters)
		{
			return RunScalar(table, condition, parameters);
		}
	}
}

namespace App.Pages
{
	/// <summary>
	/// A source of random numbers (the Java Random) under the name the pages use for it; it is the
	/// Interop.ICountProvider, on App.Core.RandomSource.
	/// </summary>
	public partial class RandomSource : Interop.ICountProvider
	{
		public RandomSource()
		{
		}
	}
}
