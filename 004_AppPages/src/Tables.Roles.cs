using System;
using App.Core;

// Constant holders of the Android framework roles (R, Gravity, View, Configuration and
// BuildConfig-like statics) that the pages read through the Contracts and Interop names.
namespace Contracts
{
	/// <summary>
	/// Program-wide settings of the window side: the text mode of labels, the build label and
	/// the end of the program.
	/// </summary>
	public static partial class ConfigurationSettings
	{
		/// <summary>
		/// Build label; InitializeSettings appends the first AlternateLabel to it. It starts
		/// empty.
		/// </summary>
		public static string o = string.Empty;

		/// <summary>
		/// Text mode given to labels through IOperationTarget.se: wrap long lines at word
		/// boundaries (the value of Gtk.WrapMode.Word).
		/// </summary>
		public static int WordWrap = (int)Gtk.WrapMode.Word;

		/// <summary>
		/// Ends the program (Android System.exit after the last page is gone): stops the GTK main
		/// loop on the main thread.
		/// </summary>
		public static void Shutdown()
		{
			WorkerThread.InvokeOnMainThread(Gtk.Application.Quit);
		}
	}

	/// <summary>
	/// View constants: scroll directions and orientation (LinearLayout HORIZONTAL/VERTICAL),
	/// visibility (View.VISIBLE/GONE) and the full alpha of a paint.
	/// </summary>
	public static partial class Limits
	{
		public static int Horizontal = 0;
		public static int Vertical = 1;
		public static int Visible = 0;
		public static int Hidden = 8;

		/// <summary>Fully opaque alpha (255).</summary>
		public static int e = 255;
	}

	/// <summary>Resource ids of the menu icons (R.drawable).</summary>
	public static partial class AppResources
	{
		/// <summary>
		/// The ids of App.Ui.WidgetHelpers.drawable, which holds the same eight icons under the
		/// same names (rule 1: one set of ids).
		/// </summary>
		public static partial class drawable
		{
			public static int questionmark = App.Ui.WidgetHelpers.drawable.questionmark;
			public static int message = App.Ui.WidgetHelpers.drawable.message;
			public static int favs = App.Ui.WidgetHelpers.drawable.favs;
			public static int check = App.Ui.WidgetHelpers.drawable.check;
			public static int phone = App.Ui.WidgetHelpers.drawable.phone;
			public static int information = App.Ui.WidgetHelpers.drawable.information;
			public static int information2 = App.Ui.WidgetHelpers.drawable.information2;
			public static int outlet = App.Ui.WidgetHelpers.drawable.outlet;
		}
	}

	/// <summary>How a text view wraps its lines (the values of Gtk.WrapMode).</summary>
	public static partial class TextWrap
	{
		public static int Word = (int)Gtk.WrapMode.Word;
	}

	/// <summary>Alignment values of a label (Android Gravity), for the vertical axis.</summary>
	public static partial class ScrollMode
	{
		/// <summary>Centred vertically (Gravity.CENTER_VERTICAL).</summary>
		public static int Vertical = 0x10;
	}
}

namespace Interop
{
	/// <summary>
	/// Program-wide settings of the platform side (the role of Android's System properties and
	/// Build statics).
	/// </summary>
	public static partial class AppSettings
	{
		/// <summary>Arguments handed to the platform on Windows (set by AppBootstrap).</summary>
		public static string[] o;

		/// <summary>Whether the lookup feature is on; AppBootstrap computes it.</summary>
		public static bool n;

		/// <summary>
		/// Hands the platform arguments (o) to GTK, which takes the options it knows from them
		/// (gtk_init with arguments). The first commit called this <c>n()</c>, the name of the
		/// bool above; C# cannot give a field and a method one name.
		/// </summary>
		public static void ApplyArguments()
		{
			string[] arguments = o ?? new string[0];
			Gtk.Application.Init(typeof(AppSettings).Assembly.GetName().Name, ref arguments);
			o = arguments;
		}

		/// <summary>Whether requests send their origin; InitializeSettings sets it.</summary>
		public static bool c;

		/// <summary>Extended file list: off until something turns it on.</summary>
		public static bool Extended;

		/// <summary>
		/// True when the program runs on a Mac (the callers name it <c>mac</c>): Mono reports
		/// macOS as Unix, so a Mac is recognised by its system folders.
		/// </summary>
		public static Flag PlatformFlag = (Flag)(Environment.OSVersion.Platform == PlatformID.MacOSX
			|| (Environment.OSVersion.Platform == PlatformID.Unix && System.IO.Directory.Exists("/System/Library/CoreServices")));

		/// <summary>
		/// Program-wide properties (System.setProperty): AppBootstrap registers name/value pairs
		/// here before any request is made.
		/// </summary>
		public static readonly PropertyTable i = new PropertyTable();

		/// <summary>Logs an error with a message (the role of android.util.Log.e).</summary>
		public static void ReportError(Exception error, Resource message)
		{
			LogWriterHost.ReportFailure(error, (string)message);
		}

		/// <summary>Short-named twin of ReportError.</summary>
		public static void f(Exception error, Resource message)
		{
			LogWriterHost.ReportFailure(error, (string)message);
		}

		/// <summary>
		/// The storage root (Environment.getExternalStorageDirectory): the user's home folder.
		/// </summary>
		public static AppOptions h()
		{
			return new AppOptions((Resource)Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		}

		/// <summary>Name/value properties of the program (java.util.Properties).</summary>
		public sealed partial class PropertyTable
		{
			private readonly KeyedStore<string, string> values = new KeyedStore<string, string>();

			/// <summary>Sets a property (setProperty); a later value replaces an earlier one.</summary>
			public void b(string name, string value)
			{
				lock (values)
				{
					if (values.ContainsKey(name))
					{
						values.Remove(name);
					}
					values.Add(name, value);
				}
			}
		}
	}

	/// <summary>Theme attribute ids (R.attr) of the dialog texts.</summary>
	public static partial class StyleKeys
	{
		public static partial class Dialog
		{
			public static partial class Body
			{
				/// <summary>Attribute of the body text appearance of a dialog.</summary>
				public static int Font = 0x7F010001;
			}
		}
	}

	/// <summary>Theme attribute and dimension ids with the short names of the original.</summary>
	public static partial class ot
	{
		public static partial class yk
		{
			public static partial class yi
			{
				/// <summary>Attribute of the list text appearance (resolved by ClientRouter).</summary>
				public static int f = 0x7F010002;
			}

			public static partial class ye
			{
				/// <summary>Default size of a thumbnail, in pixels.</summary>
				public static int h = 96;
			}
		}
	}

	/// <summary>Screen constants with the short names of the original.</summary>
	public static partial class qm
	{
		public static partial class yx
		{
			public static partial class yu
			{
				/// <summary>
				/// "No orientation chosen" (Configuration.ORIENTATION_UNDEFINED), the value
				/// ResourceLoader.Limit starts from.
				/// </summary>
				public static int n = 0;
			}
		}
	}

	/// <summary>Layout sizes (ViewGroup.LayoutParams).</summary>
	public static partial class TextLayout
	{
		public static partial class Wrap
		{
			/// <summary>As large as the content (WRAP_CONTENT).</summary>
			public static int Default = -2;
		}
	}

	/// <summary>
	/// Placement of a pop-up or of a text (the values of Android Gravity): Start is the leading
	/// edge, Middle the centre of both axes, Last the bottom edge; they are combined with |.
	/// </summary>
	public static partial class Placement
	{
		public static int Start = 0x00800003;
		public static int Middle = 0x11;
		public static int Last = 0x50;
	}

	/// <summary>Screen information (Android Configuration).</summary>
	public static partial class DisplayInfo
	{
		public static partial class Metrics
		{
			/// <summary>Screen orientations (Configuration.ORIENTATION_PORTRAIT/LANDSCAPE).</summary>
			public static partial class Orientation
			{
				public static int Portrait = 1;
				public static int Landscape = 2;
			}
		}
	}

	/// <summary>
	/// Screen size classes (Configuration.SCREENLAYOUT_SIZE_SMALL/NORMAL/LARGE), as methods.
	/// </summary>
	public static partial class Sizes
	{
		public static int Small()
		{
			return SmallSize;
		}

		public static int Medium()
		{
			return MediumSize;
		}

		public static int Large()
		{
			return LargeSize;
		}

		private const int SmallSize = 1;
		private const int MediumSize = 2;
		private const int LargeSize = 3;
	}
}
