using System;
using System.Net;
using System.Net.Http;
using Contracts;
using Interop;

// The non-decoder members of the decoder classes (proxies, the resource table bindings and the
// state holders). The stand-in decoders are in Decoders.cs.
namespace App.Pages
{
	partial class StringDecoder
	{
		/// <summary>
		/// Maps the static int fields of a resource table to the names prefix + field + suffix,
		/// which the resource loader (App.Core.ConfigLoader) resolves ids through.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyBinding<T0, T1, T2>(T2 table, T0 prefix, T1 suffix, int key, int seed) where T0 : Resource where T1 : Resource where T2 : Type
		{
			App.Core.ConfigLoader.MapFields(table, prefix, suffix);
		}

		/// <summary>The resources of the service (getResources).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Binding ResolveProvider<T0>(T0 service, int key, int seed) where T0 : ControlBase
		{
			return service.GetResources();
		}
	}

	partial class StringDecoder2
	{
		/// <summary>The text with every oldText replaced by newText (String.replace).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource LookupHandle<T0, T1, T2>(T2 text, T0 oldText, T1 newText, int key, int seed) where T0 : class where T1 : class where T2 : Resource
		{
			return text.ReplaceText((string)(object)oldText, (string)(object)newText);
		}

		/// <summary>What the menu item was opened on, for a context menu (MenuItem.getMenuInfo).</summary>
		[System.Security.SecuritySafeCritical]
		internal static kl.Accessor ResolveAccessor<T0>(T0 item, int key, int seed) where T0 : Argument
		{
			return item.GetMenuInfo();
		}
	}

	partial class StringDecoder3
	{
		/// <summary>The program-wide context (Context.getApplicationContext).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Context2 AcquireValue<T0>(T0 context, int key, int seed) where T0 : Context
		{
			return context.GetApplicationContext();
		}

		[System.Security.SecuritySafeCritical]
		internal static string ConcatStrings<T0, T1, T2, T3>(T0 first, T1 second, T2 third, T3 fourth, int key, int seed) where T0 : class where T1 : class where T2 : class where T3 : class
		{
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
		}

		/// <summary>Sets whether the client keeps and sends cookies.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ConfigureHandler(HttpClientHandler handler, bool value, int key, int seed)
		{
			handler.UseCookies = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void Finish<T0>(T0 channel, int key, int seed) where T0 : IChannel
		{
			channel.Close();
		}

		/// <summary>Builds the window's content from the layout id (Activity.setContentView).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessHandler<T0>(T0 context, int layoutId, int key, int seed) where T0 : Context
		{
			context.dg(layoutId);
		}

		/// <summary>The id of the view, which layout rules refer to (View.getId).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int ReadInt<T0>(T0 view, int key, int seed) where T0 : IRequestSink
		{
			return view.GetId();
		}

		/// <summary>The stream of the stored entry under the key; null when none is stored.</summary>
		[System.Security.SecuritySafeCritical]
		internal static ILengthSource ResolveItem<T0, T1>(T0 store, T1 name, int key, int seed) where T0 : oh where T1 : Resource
		{
			return store.Get(name);
		}

		/// <summary>Sets the progress of the bar, in percent.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void WriteItem<T0>(T0 bar, int percent, int key, int seed) where T0 : IStyle
		{
			bar.SetProgress(percent);
		}
	}

	partial class StringHelper
	{
		/// <summary>
		/// The state the foreground notice of the download service starts from: the number it
		/// shows (no downloads counted yet).
		/// </summary>
		internal static partial class StateHolder
		{
			public static int Current;
		}

		/// <summary>Decoder tag, and a resource table with no ids of its own.</summary>
		internal static partial class Constants
		{
		}

		/// <summary>Sets the scroll direction of the text view (Limits.Horizontal or Limits.Vertical).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyChange<T0>(T0 view, int direction, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetScrollDirection(direction);
		}

		/// <summary>The font style of an idle row's text (Typeface.NORMAL).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int ComputeDelta(int key, int seed)
		{
			return Locator.Normal;
		}

		/// <summary>Sets the text size of the field, in points.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ForwardCall<T0>(T0 view, int size, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetTextSize(size);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetHost<T0>(T0 uri, int key, int seed) where T0 : Uri
		{
			return uri.Host;
		}

		/// <summary>The text followed by the other text.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource JoinValues<T0, T1>(T0 left, T1 right, int key, int seed) where T0 : class where T1 : Resource
		{
			return (string)(object)left + right;
		}

		/// <summary>The position of the first occurrence of the part, or -1 (String.indexOf).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int LookupIndex<T0, T1>(T1 text, T0 part, int key, int seed) where T0 : class where T1 : Resource
		{
			return text.FindIndex((string)(object)part);
		}

		/// <summary>
		/// Maps the ids of a resource table to names under the prefix, for the ids the resource
		/// loader already knows by name.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void RegisterType<T0, T1>(T0 table, T1 prefix, int key, int seed) where T0 : Type where T1 : Resource
		{
			App.Core.ConfigLoader.ReleaseFields(table, prefix);
		}

		/// <summary>Writes a line to the program's log.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ReportMessage<T0>(T0 message, int key, int seed) where T0 : class
		{
			Console.Error.WriteLine((string)(object)message);
		}

		/// <summary>The text as a decimal number (Integer.parseInt).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int ResolveKey<T0>(T0 text, int key, int seed) where T0 : Resource
		{
			return int.Parse((string)text);
		}

		/// <summary>The text as a string (null for a null text).</summary>
		[System.Security.SecuritySafeCritical]
		internal static string ToText<T0>(T0 value, int key, int seed) where T0 : Resource
		{
			return (string)(Resource)value;
		}
	}

	partial class StringTables
	{
		/// <summary>Sets the second button of the dialog (AlertDialog.setNegativeButton).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Apply<T0, T1, T2>(T0 dialog, T2 label, T1 action, int key, int seed) where T0 : IWidgetHost where T1 : class where T2 : Resource
		{
			dialog.SetSecondaryAction(label, (EventRouter.Action2)(object)action);
		}

		/// <summary>Sets the result the window hands back to its caller (Activity.setResult).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Dispatch<T0, T1>(T0 context, int resultCode, T1 data, int key, int seed) where T0 : Context where T1 : ConfigSource
		{
			context.SetResult(resultCode, data);
		}

		/// <summary>Makes the field a single line (TextView.setSingleLine()).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void FlushBuffer<T0>(T0 view, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetSingleLine();
		}

		/// <summary>Draws a line with the paint (Canvas.drawLine).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Invoke(IDispatcher2 canvas, int x1, int y1, int x2, int y2, IApplicable paint, int key, int seed)
		{
			canvas.DrawLine(x1, y1, x2, y2, paint);
		}

		/// <summary>True while the lock is held (WifiLock.isHeld).</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsReady<T0>(T0 lockObject, int key, int seed) where T0 : Collection
		{
			return lockObject.IsHeld();
		}
	}

	partial class NativeBridge
	{
		/// <summary>Sends the intent: opens its window or starts its service (startActivity/startService).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Configure<T0, T1>(T0 context, T1 intent, int key, int seed) where T0 : Context2 where T1 : ConfigSource
		{
			context.v(intent);
		}

		[System.Security.SecuritySafeCritical]
		internal static WebRequest CreateWebRequest<T0>(T0 url, int key, int seed) where T0 : class
		{
			return WebRequest.Create((string)(object)url);
		}

		/// <summary>
		/// The position of the last occurrence of the part, or -1 (String.lastIndexOf): the
		/// extension dot of a file name, the last separator of a path.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static int LookupIndex<T0, T1>(T0 text, T1 part, int key, int seed) where T0 : Resource where T1 : class
		{
			return ((string)text).LastIndexOf((string)(object)part, StringComparison.Ordinal);
		}

		/// <summary>The number of processors the program may use (Runtime.availableProcessors).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int MeasureLength<T0>(T0 runtime, int key, int seed) where T0 : HandleFactory
		{
			return runtime.AvailableProcessors();
		}

		/// <summary>Logs the exception (Throwable.printStackTrace).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ReportException<T0>(T0 error, int key, int seed) where T0 : Exception
		{
			Interop.Converter2.q(error);
		}

		/// <summary>An editor of the preferences (SharedPreferences.edit).</summary>
		[System.Security.SecuritySafeCritical]
		internal static HandleSource.Handle ResolveHandle<T0>(T0 preferences, int key, int seed) where T0 : HandleSource
		{
			return preferences.Edit();
		}

		/// <summary>Points the iterator at the row of the path ("0", "1", ...); false when there is none.</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool TryFindIter<T0, T1>(T1 store, ref Gtk.TreeIter iter, T0 path, int key, int seed) where T0 : class where T1 : Gtk.TreeStore
		{
			return store.GetIterFromString(out iter, (string)(object)path);
		}
	}

	partial class EndpointParser
	{
		/// <summary>The row at the position of the adapter (Adapter.getItem).</summary>
		[System.Security.SecuritySafeCritical]
		internal static object ComputeResult<T0>(T0 adapter, int position, int key, int seed) where T0 : ICalculator
		{
			return adapter.GetItem(position);
		}

		/// <summary>The text as a Resource.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ConvertFromString<T0>(T0 text, int key, int seed) where T0 : class
		{
			return (Resource)(string)(object)text;
		}

		/// <summary>The scheme of the address (Uri.getScheme).</summary>
		[System.Security.SecuritySafeCritical]
		internal static string GetScheme<T0>(T0 uri, int key, int seed) where T0 : Uri
		{
			return uri.Scheme;
		}
	}
}
