using System;
using System.Net;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	partial class ImageHelpers
	{
		/// <summary>Hands the loaded picture to the image view that asked for it.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void AttachHandler<T0, T1>(T1 handler, T0 image, int key, int seed) where T0 : Converter where T1 : IHandler
		{
			handler.SetImageBitmap(image);
		}

		/// <summary>Sets the calendar to the date (Calendar.setTime).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Dispatch<T0, T1>(T1 calendar, T0 date, int key, int seed) where T0 : Counter2 where T1 : IDispatcher
		{
			calendar.SetTime(date);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetImageHeight<T0>(T0 image, int key, int seed) where T0 : System.Drawing.Image
		{
			return image.Height;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetStringLength<T0>(T0 text, int key, int seed) where T0 : class
		{
			return ((string)(object)text).Length;
		}

		/// <summary>
		/// The value stored under the key (Bundle.get), as the boxed number the callers read; null
		/// when the key holds something else or nothing.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static IResult ResolveAs<T0, T1>(T1 extras, T0 name, int key, int seed) where T0 : Resource where T1 : ActionParams
		{
			return extras.p((string)name) as IResult;
		}

		/// <summary>Formats the number with the format (NumberFormat.format).</summary>
		[System.Security.SecuritySafeCritical]
		internal static string ResolveText<T0, T1>(T1 format, T0 value, int key, int seed) where T1 : ITextSource
		{
			return format.Format((object)value);
		}

		/// <summary>The page is no longer the one the user works with (onPause).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunSequence<T0>(T0 page, int key, int seed) where T0 : Context
		{
			page.OnHide();
		}

		/// <summary>
		/// Sets whether the request follows redirects by itself. The caller is named after
		/// write-stream buffering, which HttpWebRequest also has; the proxy's name decides.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetAutoRedirect<T0>(T0 request, bool value, int key, int seed) where T0 : HttpWebRequest
		{
			request.AllowAutoRedirect = value;
		}
	}
}
