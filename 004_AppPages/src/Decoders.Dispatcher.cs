using System;
using System.Globalization;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

// The helper members of App.Pages.Dispatcher and of its nested classes besides the decoders.
namespace App.Pages
{
	partial class Dispatcher
	{
		/// <summary>Makes the field a single line, or not (TextView.setSingleLine).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Apply<T0>(T0 view, bool value, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetSingleLine(value);
		}

		/// <summary>
		/// The boxed number as an int (Integer.intValue); 0 when the bundle held none, the
		/// default Bundle.getInt gives for a missing key.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static int ComputeIndex<T0>(T0 value, int key, int seed) where T0 : IResult
		{
			return (object)value == null ? 0 : value.Value;
		}

		/// <summary>Gives the check box an id, which layout rules refer to (View.setId).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Notify<T0>(T0 view, int id, int key, int seed) where T0 : CheckControl
		{
			view.SetId(id);
		}

		/// <summary>The files shipped with the program (Context.getAssets); there is one set.</summary>
		[System.Security.SecuritySafeCritical]
		internal static oh ResolveItem<T0>(T0 context, int key, int seed) where T0 : Context2
		{
			return new oh();
		}

		/// <summary>Draws the picture at (x, y) with the paint (Canvas.drawBitmap).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunCommand(IDispatcher2 canvas, Resource image, int x, int y, IApplicable paint, int key, int seed)
		{
			canvas.DrawBitmap(image, x, y, paint);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool UriEquals<T0, T1>(T0 first, T1 second, int key, int seed) where T0 : Uri where T1 : Uri
		{
			return first == second;
		}

		partial class StringTable
		{
			[System.Security.SecuritySafeCritical]
			internal static string[] SplitStrings<T0>(T0 text, string[] separators, StringSplitOptions options, int key, int seed) where T0 : class
			{
				return ((string)(object)text).Split(separators, options);
			}

			/// <summary>Shows the text on several lines, or on one.</summary>
			[System.Security.SecuritySafeCritical]
			internal static void Toggle<T0>(T0 view, bool multiLine, int key, int seed) where T0 : ChangeNotifiable
			{
				view.SetMultiLine(multiLine);
			}
		}

		partial class EndpointComparer
		{
			/// <summary>The service as the context the settings are written with (a service is a context).</summary>
			[System.Security.SecuritySafeCritical]
			internal static Context2 CastTarget<T0>(T0 service, int key, int seed) where T0 : ControlBase
			{
				return service;
			}

			[System.Security.SecuritySafeCritical]
			internal static bool EndsWithText<T0, T1>(T0 text, T1 suffix, int key, int seed) where T0 : class where T1 : class
			{
				return ((string)(object)text).EndsWith((string)(object)suffix, StringComparison.Ordinal);
			}

			/// <summary>The display the window is on (WindowManager.getDefaultDisplay).</summary>
			[System.Security.SecuritySafeCritical]
			internal static Viewport GetValue<T0>(T0 context, int key, int seed) where T0 : Context
			{
				return new Viewport(context.Shell.Screen);
			}

			/// <summary>The text of a string resource (Resources.getString).</summary>
			[System.Security.SecuritySafeCritical]
			internal static Resource ResolveValue<T0>(T0 resources, int id, int key, int seed) where T0 : Binding
			{
				return resources.GetString(id);
			}
		}

		partial class ObjectComparer
		{
			/// <summary>Sets the (spanned) text of the view.</summary>
			[System.Security.SecuritySafeCritical]
			internal static void Attach<T0, T1>(T1 view, T0 text, int key, int seed) where T0 : EventBinding where T1 : IRequestSink
			{
				view.SetText(text);
			}

			/// <summary>Creates the folder and the missing folders above it (File.mkdirs).</summary>
			[System.Security.SecuritySafeCritical]
			internal static void EvaluateCondition<T0>(T0 folder, int key, int seed) where T0 : AppOptions
			{
				folder.Mkdirs();
			}

			/// <summary>The number of the enum value, which is also its position (Enum.ordinal).</summary>
			[System.Security.SecuritySafeCritical]
			internal static int ExtractEnumValue<T0>(T0 value, int key, int seed) where T0 : Enum
			{
				return Converter2.FromEnum(value);
			}

			/// <summary>Shows the page data in the view (WebView.loadData).</summary>
			[System.Security.SecuritySafeCritical]
			internal static void Invoke<T0, T1, T2, T3>(T2 view, T3 data, T0 mimeType, T1 encoding, int key, int seed) where T0 : class where T1 : class where T2 : Evaluable where T3 : Resource
			{
				view.LoadData(data, (string)(object)mimeType, (string)(object)encoding);
			}

			/// <summary>The text as a number ("1.25"), read the same way in every culture (Double.parseDouble).</summary>
			[System.Security.SecuritySafeCritical]
			internal static double ParseDouble<T0>(T0 text, int key, int seed) where T0 : class
			{
				return double.Parse((string)(object)text, CultureInfo.InvariantCulture);
			}

			/// <summary>The font style of a loading row's text (Typeface.ITALIC).</summary>
			[System.Security.SecuritySafeCritical]
			internal static int ReadCount(int key, int seed)
			{
				return Locator.Italic;
			}

			/// <summary>The picture of the stored thumbnail.</summary>
			[System.Security.SecuritySafeCritical]
			internal static Converter ResolveKey<T0>(T0 entry, int key, int seed) where T0 : hy
			{
				return entry.GetImage();
			}

			/// <summary>
			/// The position no real file reaches (Long.MAX_VALUE), which marks a length that is
			/// not known.
			/// </summary>
			[System.Security.SecuritySafeCritical]
			internal static long Subtract(int key, int seed)
			{
				return BoxedValue.j();
			}
		}

		partial class RequestComparer
		{
			/// <summary>The value as two hexadecimal digits ("0A"): one byte of a hex dump.</summary>
			[System.Security.SecuritySafeCritical]
			internal static Resource CreateItem(int value, int key, int seed)
			{
				return (Resource)value.ToString("X2", CultureInfo.InvariantCulture);
			}

			/// <summary>What the package manager knows of the package of that name (getPackageInfo).</summary>
			[System.Security.SecuritySafeCritical]
			internal static Response Evaluate<T0, T1, T2>(T1 manager, T0 name, T2 flags, int key, int seed) where T0 : Resource where T1 : Options
			{
				return manager.GetPackageInfo(name, (object)flags);
			}

			[System.Security.SecuritySafeCritical]
			internal static Gtk.Widget GetCurrentPage<T0>(T0 notebook, int key, int seed) where T0 : Gtk.Notebook
			{
				return notebook.CurrentPageWidget;
			}

			/// <summary>
			/// The level of the download service's wake lock: the tag of the last lock the power
			/// service made (the power service here has one kind of lock).
			/// </summary>
			[System.Security.SecuritySafeCritical]
			internal static string GetLabel(int key, int seed)
			{
				return Factory.k() as string;
			}

			/// <summary>The full path of the file (File.getAbsolutePath), handed back as the picked file.</summary>
			[System.Security.SecuritySafeCritical]
			internal static string GetName<T0>(T0 file, int key, int seed) where T0 : AppOptions
			{
				return file.GetAbsolutePath();
			}

			[System.Security.SecuritySafeCritical]
			internal static string GetTitle<T0>(T0 window, int key, int seed) where T0 : Gtk.Window
			{
				return window.Title;
			}

			/// <summary>The size class of an ordinary screen (Configuration.SCREENLAYOUT_SIZE_NORMAL).</summary>
			[System.Security.SecuritySafeCritical]
			internal static int Measure(int key, int seed)
			{
				return Sizes.Medium();
			}

			/// <summary>Sets a cell of the table: the column of the row.</summary>
			[System.Security.SecuritySafeCritical]
			internal static void Register<T0, T1, T2>(T0 table, int row, T2 column, T1 value, int key, int seed) where T0 : Dialog2 where T2 : class
			{
				table.SetValue(row, (string)(object)column, (object)value);
			}

			/// <summary>The text stored under the key (Bundle.getString); null when it holds none.</summary>
			[System.Security.SecuritySafeCritical]
			internal static Resource SelectItem<T0, T1>(T0 bundle, T1 name, int key, int seed) where T0 : ActionParams where T1 : Resource
			{
				return bundle.p((string)name) as Resource;
			}

			[System.Security.SecuritySafeCritical]
			internal static bool UrisDiffer<T0, T1>(T0 first, T1 second, int key, int seed) where T0 : Uri where T1 : Uri
			{
				return first != second;
			}

			/// <summary>The message of the failure, appended to the download's label.</summary>
			[System.Security.SecuritySafeCritical]
			internal static ItemKey WrapError<T0>(T0 error, int key, int seed) where T0 : Exception
			{
				return error.Message;
			}
		}
	}
}
