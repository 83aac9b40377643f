using Contracts;
using Interop;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security;
using Converter = Interop.Converter;

#pragma warning disable 1591

namespace App.Pages
{
	internal sealed partial class RequestFactory
	{
		private Resource target;
		internal Resource OpenUriHandle()
		{
			// Every call wraps the current target in a fresh IHandle; nothing is cached between
			// calls.
			return (Resource)StringHelper.GetHost<Uri>(new IHandle(target), 409, 505);
		}
		internal Resource OpenFallbackHandle()
		{
			return (Resource)EndpointParser.GetScheme<Uri>(new IHandle(target), 'ƹ', 503);
		}
		internal AdapterScanner BuildRequest(Flag flags)
		{
			AdapterScanner request = null;
			// The first check takes precedence, so EndpointParser is built only when the first
			// query is false.
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(this.OpenFallbackHandle(), StringHelper.DecodeCachedString(null, 'd', 649111030, 4), 645, 684), 'ȉ', 513))
			{
				// Both branches build from the text form of the same target, so they differ only
				// in request type.
				request = new AdapterScanner(StringHelper.ToText<Resource>(target, 74, '\t'));
			}
			else if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(this.OpenFallbackHandle(), StringDecoder2.DecodeString(1479466830, 2, typeof(FolderView.MessagePoster)), 263, 302), '˕', 733))
			{
				request = new EndpointParser(StringHelper.ToText<Resource>(target, 300, 'ů'));
			}
			else
			{
				throw new NotSupportedException("No request class for the scheme of " + (string)target);
			}
			// Flag converts to bool here; flags that test true are kept as given, otherwise they
			// are combined with AppSettings.c.
			Flag combined = flags ? flags : flags | (Flag)AppSettings.c;
			((WebFetcher)request).IsLoaded = combined;
			// Reset runs only after IsLoaded has been assigned.
			request.Reset();
			return request;
		}
		internal RequestFactory(Resource paramContUri)
		{
			target = paramContUri;
		}
		[SecuritySafeCritical]
		internal static AddressFamily ResolveAddressFamily<T0>(T0 address, int b, short d)
			where T0 : IPAddress
		{
			return address.AddressFamily;
		}
		[SecuritySafeCritical]
		internal static void ApplyStatusCode<T0>(T0 response, HttpStatusCode statusCode, int d, char f)
			where T0 : HttpResponseMessage
		{
			// HttpResponseMessage rejects codes outside 0 to 999 with ArgumentOutOfRangeException.
			response.StatusCode = statusCode;
		}
		[SecuritySafeCritical]
		internal static EventData InvokeHandler<T0, T1, T2>(T1 calculator, int index, T2 data, T0 source, char h, short i)
			where T0 : hk
			where T1 : ICalculator
			where T2 : EventData
		{
			// The 'as' cast gives null, not an exception, when the result is not EventData.
			return calculator.g(index, data, source) as EventData;
		}
		[SecuritySafeCritical]
		internal static Converter ParseValue<T0>(T0 text, int b, int d, int f)
			where T0 : class
		{
			// The cast through object throws InvalidCastException unless text is a string or null.
			return (Converter)Converter.c((string)(object)text, b);
		}
		[SecuritySafeCritical]
		internal static void AttachWidget<T0, T1>(T0 container, T1 widget, short d, char f)
			where T0 : ScrollContainer
			where T1 : Gtk.Widget
		{
			container.ae(widget);
		}
		[SecuritySafeCritical]
		internal static void NotifyFlag<T0>(T0 dialog, bool seedInputStream, char d, int f)
			where T0 : Dialog2
		{
			dialog.uo(seedInputStream);
		}
		[SecuritySafeCritical]
		internal static DefaultValue FetchResult<T0>(T0 context, char b, short d)
			where T0 : Context2
		{
			return (DefaultValue)context.f();
		}
		[SecuritySafeCritical]
		internal static void SubmitText<T0, T1>(T1 writer, T0 text, int d, char f)
			where T0 : class
			where T1 : ResponseWriter
		{
			writer.xg((string)(object)text);
		}
		[SecuritySafeCritical]
		internal static Resource LookupTarget<T0, T1, T2>(T1 binding, T0 key, T2 fallback, int f, short h)
			where T0 : class
			where T1 : Binding
			where T2 : Resource
		{
			return (Resource)binding.r((string)(object)key, fallback);
		}
		[SecuritySafeCritical]
		internal static void FinishOperation<T0>(T0 handle, short b, int d)
			where T0 : Handle
		{
			handle.c();
		}
	}
}
