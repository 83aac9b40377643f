using System;
using System.Net;
using Contracts;
using Interop;

// Proxies that the callers reach through classes declared elsewhere (the first commit's
// ControlHost, ItemViewer, Worker, Scheduler, InteropUtilities, StringTable and the window
// classes ContentPage and PageWindow). The Flag proxies are in Proxies.Flags.cs.
namespace App.Pages
{
	partial class ControlHost
	{
		/// <summary>Shows a progress dialog with a title and a message (ProgressDialog.show).</summary>
		[System.Security.SecuritySafeCritical]
		internal static IFlushable CreateWindowView<T0, T1, T2>(T2 context, T0 title, T1 message, bool indeterminate, int key, int seed) where T0 : class where T1 : class where T2 : Context2
		{
			return IFlushable.Show(context, (string)(object)title, (string)(object)message, indeterminate);
		}

		/// <summary>Sets the text of the check box.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void DispatchEvent<T0, T1>(T1 check, T0 text, int key, int seed) where T0 : Resource where T1 : CheckControl
		{
			check.SetText(text);
		}

		/// <summary>Sets the visibility of the view (EventData.i shows it).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void FlushBuffer<T0>(T0 view, int visibility, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetVisibility(visibility);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ProcessItem<T0>(T0 view, int left, int top, int right, int bottom, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetPadding(left, top, right, bottom);
		}

		/// <summary>Puts an extra value into the intent (Intent.putExtra).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void WriteMessage<T0, T1, T2>(T2 intent, T1 name, T0 value, int key, int seed) where T1 : class where T2 : ConfigSource
		{
			intent.PutExtra((string)(object)name, (object)value);
		}
	}

	partial class ItemViewer
	{
		/// <summary>Sets the title of the dialog.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void AddItem<T0, T1>(T0 dialog, T1 title, int key, int seed) where T0 : DialogWindow where T1 : Resource
		{
			dialog.SetTitle(title);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetCount<T0>(T0 text, int key, int seed) where T0 : Resource
		{
			return text.Length();
		}

		/// <summary>The full path of the file (File.getAbsolutePath).</summary>
		[System.Security.SecuritySafeCritical]
		internal static string GetStringValue<T0>(T0 file, int key, int seed) where T0 : AppOptions
		{
			return file.GetAbsolutePath();
		}

		/// <summary>Writes a line to the program's log under the tag (Log.d).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void LinkItems<T0, T1>(T0 tag, T1 message, int key, int seed) where T0 : Resource where T1 : Resource
		{
			Logger.Write(tag, message);
		}

		/// <summary>The text of the view as a spanned text (TextView.getText).</summary>
		[System.Security.SecuritySafeCritical]
		internal static EventBinding ReadValue<T0>(T0 view, int key, int seed) where T0 : IRequestSink
		{
			return view.GetText();
		}

		/// <summary>Sets the look of the progress bar (EventData.Normal or Highlighted).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SendMessage<T0>(T0 bar, int state, int key, int seed) where T0 : IStyle
		{
			bar.SetState(state);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SubscribeSwitchPage<T0, T1>(T0 notebook, T1 handler, int key, int seed) where T0 : Gtk.Notebook where T1 : class
		{
			notebook.SwitchPage += (Gtk.SwitchPageHandler)(object)handler;
		}

		[System.Security.SecuritySafeCritical]
		internal static void WriteBytes<T0>(T0 output, byte[] buffer, int offset, int count, int key, int seed) where T0 : IReader2
		{
			output.Write(buffer, offset, count);
		}

		partial class ItemComparer
		{
			/// <summary>Sets the padding of the view.</summary>
			[System.Security.SecuritySafeCritical]
			internal static void ConfigureItem<T0>(T0 view, int left, int top, int right, int bottom, int key, int seed) where T0 : IRequestSink
			{
				view.SetPadding(left, top, right, bottom);
			}

			/// <summary>
			/// The target of the update timer, the same object CodeEmitter.CreateTimerSource names,
			/// so a rebuilt intent compares equal to the scheduled one.
			/// </summary>
			[System.Security.SecuritySafeCritical]
			internal static IValueSource2 FindOwner(int key, int seed)
			{
				return StringTable2.HandlerTypeFour;
			}

			[System.Security.SecuritySafeCritical]
			internal static WebHeaderCollection GetResponseHeaders<T0>(T0 response, int key, int seed) where T0 : WebResponse
			{
				return response.Headers;
			}

			/// <summary>
			/// The program-wide context (Context.getApplicationContext): one for the whole
			/// program, whatever context asks.
			/// </summary>
			[System.Security.SecuritySafeCritical]
			internal static Context2 ResolveOwner<T0>(T0 context, int key, int seed) where T0 : Context2
			{
				return context.GetApplicationContext();
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetWidgetEvents<T0>(T0 widget, Gdk.EventMask mask, int key, int seed) where T0 : Gtk.Widget
			{
				widget.Events = mask;
			}
		}
	}

	/// <summary>
	/// The proxies MainPage reaches as ItemComparer (they are not those of
	/// ItemViewer.ItemComparer, which MainPage cannot see by that name).
	/// </summary>
	internal static partial class ItemComparer
	{
		/// <summary>Sets the size of the window (Window.setLayout; a negative size fits the content).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyTextOptions<T0>(T0 window, int width, int height, int key, int seed) where T0 : Handle
		{
			window.SetLayout(width, height);
		}

		/// <summary>Asks the window to build its options menu again (invalidateOptionsMenu).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessItems<T0>(T0 context, int key, int seed) where T0 : Context
		{
			context.ResetView();
		}
	}

	partial class PageWindow
	{
		[System.Security.SecuritySafeCritical]
		internal static Gtk.Widget GetParent<T0>(T0 widget, int key, int seed) where T0 : Gtk.Widget
		{
			return widget.Parent;
		}

		/// <summary>
		/// The package manager (Context.getPackageManager); the program has one, whatever context
		/// asks.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Options GetResult<T0>(T0 context, int key, int seed) where T0 : Context2
		{
			return context.GetPackageManager();
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime GetTimestamp(int key, int seed)
		{
			return DateTime.Now;
		}

		/// <summary>The top-level window of the page.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Gtk.Window GetWindow<T0>(T0 page, int key, int seed) where T0 : Context
		{
			return page.Shell;
		}

		/// <summary>Cancels the alarm of the handle (AlarmManager.cancel).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Process<T0, T1>(T1 scheduler, T0 handle, int key, int seed) where T0 : ResultHandle where T1 : AlarmScheduler
		{
			scheduler.Cancel(handle);
		}

		/// <summary>The description of the fetch state.</summary>
		[System.Security.SecuritySafeCritical]
		internal static ItemKey ReadValue(App.Pages.u.ErrorInfo info, int key, int seed)
		{
			return info.GetText();
		}

		/// <summary>Sets how the paint aligns text (Paint.setTextAlign).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Send<T0, T1>(T1 paint, T0 value, int key, int seed) where T1 : IApplicable
		{
			paint.SetTextAlign((object)value);
		}

		/// <summary>The service as the context its work runs in (a service is a context).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Context2 ToHost<T0>(T0 service, int key, int seed) where T0 : ControlBase
		{
			return service;
		}
	}

	partial class ContentPage
	{
		/// <summary>Removes every registration of the receiver (Context.unregisterReceiver).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Bind<T0, T1>(T1 context, T0 receiver, int key, int seed) where T0 : IChild where T1 : Context2
		{
			context.UnregisterReceiver(receiver);
		}

		/// <summary>A handle that broadcasts the intent (PendingIntent.getBroadcast).</summary>
		[System.Security.SecuritySafeCritical]
		internal static ResultHandle BuildHandle<T0, T1>(T1 context, int requestCode, T0 intent, int flags, int key, int seed) where T0 : ConfigSource where T1 : Context2
		{
			return ResultHandle.Create(context, requestCode, intent, flags);
		}

		/// <summary>The text of the whole last match (Matcher.group()).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource Fetch<T0>(T0 matcher, int key, int seed) where T0 : Cursor2
		{
			return matcher.CurrentMatch();
		}

		/// <summary>
		/// The text before the first occurrence of the part (substring up to indexOf); a text
		/// without the part throws, which the caller catches.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource FindItem<T0, T1>(T0 text, T1 part, int key, int seed) where T0 : Resource where T1 : class
		{
			return text.Substring(0, text.FindIndex((string)(object)part));
		}

		/// <summary>
		/// A new wake lock of the power service with the tag (PowerManager.newWakeLock); the power
		/// service here has one kind of lock, so the level is not used.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Factory QueryValue<T0, T1, T2>(T2 manager, T1 level, T0 tag, int key, int seed) where T0 : class where T1 : class where T2 : Factory
		{
			return manager.NewLock((string)(object)tag);
		}

		/// <summary>Reads up to count bytes (InputStream.read); -1 at the end of the stream.</summary>
		[System.Security.SecuritySafeCritical]
		internal static int WriteChunk<T0>(T0 stream, byte[] buffer, int offset, int count, int key, int seed) where T0 : ILengthSource
		{
			return stream.ReadChunk(buffer, offset, count);
		}
	}

	partial class Worker
	{
		/// <summary>Asks for the bytes from the offset on (Range header).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void AppendRange<T0>(T0 request, long from, int key, int seed) where T0 : HttpWebRequest
		{
			request.AddRange(from);
		}

		/// <summary>Sets the hint text of the field (EditText.setHint).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Apply<T0, T1>(T0 view, T1 text, int key, int seed) where T0 : ChangeNotifiable where T1 : Codec
		{
			view.SetHint(text);
		}

		/// <summary>A system service of the service by name (Context.getSystemService).</summary>
		[System.Security.SecuritySafeCritical]
		internal static object Core<T0, T1>(T0 service, T1 name, int key, int seed) where T0 : ControlBase where T1 : Resource
		{
			return service.FindService(name);
		}

		/// <summary>Sets the orientation of the box (LinearLayout.setOrientation).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Dispatch<T0>(T0 box, int orientation, int key, int seed) where T0 : IBufferSink
		{
			box.SetOrientation(orientation);
		}

		/// <summary>Compiles the regular expression (Pattern.compile).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Interop.Converter Lookup<T0>(T0 pattern, int key, int seed) where T0 : class
		{
			return Interop.Converter.g((string)(object)pattern);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool ReadFlag<T0>(T0 check, int key, int seed) where T0 : CheckControl
		{
			return check.IsChecked();
		}

		/// <summary>The stored switch of the preference, or fallback when none is stored (getBoolean).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Flag Resolve<T0, T1>(T0 preferences, T1 name, Flag fallback, int key, int seed) where T0 : HandleSource where T1 : class
		{
			return preferences.l((string)(object)name, fallback);
		}
	}

	partial class Scheduler
	{
		/// <summary>Opens the window the intent names (Context.startActivity).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Dispatch<T0, T1>(T1 context, T0 intent, int key, int seed) where T0 : ConfigSource where T1 : Context
		{
			context.v(intent);
		}

		/// <summary>A new message of the handler (Handler.obtainMessage).</summary>
		[System.Security.SecuritySafeCritical]
		internal static IProvider Extract<T0>(T0 handler, int key, int seed) where T0 : Interop.Dispatcher
		{
			return handler.CreateItem();
		}

		/// <summary>Opens the window for a result (Activity.startActivityForResult).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Register<T0, T1>(T1 context, T0 intent, int requestCode, int key, int seed) where T0 : ConfigSource where T1 : Context
		{
			context.StartForResult(intent, requestCode);
		}

		[System.Security.SecuritySafeCritical]
		internal static Resource Resolve(long value, int key, int seed)
		{
			return (Resource)value.ToString();
		}
	}

	partial class InteropUtilities
	{
		/// <summary>Copies a range of one array into another (System.arraycopy).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void q<T0, T1>(T0 source, int sourceIndex, T1 target, int targetIndex, int length, int key, int seed) where T0 : class where T1 : class
		{
			Array.Copy((Array)(object)source, sourceIndex, (Array)(object)target, targetIndex, length);
		}
	}

	partial class StringTable
	{
		/// <summary>The number as a scale factor.</summary>
		[System.Security.SecuritySafeCritical]
		internal static float ComputeScale(IResult value, int key, int seed)
		{
			return value.Value;
		}
	}
}
