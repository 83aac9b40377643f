using System;
using System.Net;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	internal static partial class DnsHelper
	{
		/// <summary>Sets how the paint draws shapes: filled or stroked (Paint.setStyle).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void AttachEntry(IApplicable paint, IApplicable.BufferUsage style, int key, int seed)
		{
			paint.SetStyle(style);
		}

		/// <summary>Puts a text under a key of the bundle (Bundle.putString).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ConnectPair<T0, T1, T2>(T0 bundle, T1 name, T2 value, int key, int seed) where T0 : ActionParams where T1 : Resource where T2 : Resource
		{
			bundle.Put(name, value);
		}

		/// <summary>The language code of the locale (Locale.getLanguage).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource FetchItem<T0>(T0 locale, int key, int seed) where T0 : App.Core.LanguageTag
		{
			return locale.ToHandle();
		}

		/// <summary>Sends the request and waits for its response.</summary>
		[System.Security.SecuritySafeCritical]
		internal static WebResponse FetchResponse<T0>(T0 request, int key, int seed) where T0 : WebRequest
		{
			return request.GetResponse();
		}

		[System.Security.SecuritySafeCritical]
		internal static void FlushResource<T0>(T0 stream, int key, int seed) where T0 : ILengthSource
		{
			stream.Close();
		}

		/// <summary>Writes a line to the program's log (android.util.Log).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void LogMessage<T0>(T0 message, int key, int seed) where T0 : class
		{
			Console.Error.WriteLine((string)(object)message);
		}

		/// <summary>Sets how the box places its children (RelativeLayout.setGravity).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessEntry<T0>(T0 box, int gravity, int key, int seed) where T0 : Box2
		{
			box.SetGravity(gravity);
		}

		/// <summary>Sets the picture of the button (ImageButton.setImageResource).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ProcessItems(ButtonControl button, int imageId, int key, int seed)
		{
			button.SetImageResource(imageId);
		}

		/// <summary>Decodes a picture from the stream (BitmapFactory.decodeStream).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Converter QueryResult<T0>(T0 stream, int key, int seed) where T0 : ILengthSource
		{
			return Gateway.DecodeStream(stream);
		}

		/// <summary>
		/// Runs the calling thread at background priority (Process.setThreadPriority with
		/// THREAD_PRIORITY_BACKGROUND), as the transfer and harvest work start.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ReadLong(int key, int seed)
		{
			System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
		}
	}
}
