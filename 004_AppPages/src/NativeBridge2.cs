/*
 * Each static generic wrapper forwards exactly one operation to its first argument: a property
 * read, a method call, a cast, a close or a dispose. The generic constraint fixes which type the
 * call reaches. Results converted with `as` come back null on a type mismatch, while direct casts
 * throw InvalidCastException instead. The nested comparer orders two Downloader instances by their
 * Mark values alone. Its static helpers cover HTTP method names, string joining and GDK atom
 * interning.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace App.Pages
{
	internal sealed partial class NativeBridge2
	{
		/// <summary>
		/// For an X509Chain, ChainStatus holds per-chain problems, and the array is empty when no
		/// problem was recorded.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static X509ChainStatus[] ChainStatusOf<T0>(T0 chain, char key, char seed) where T0 : X509Chain
		{
			return chain.ChainStatus;
		}

		[System.Security.SecuritySafeCritical]
		internal static SocketError SocketErrorOf<T0>(T0 error, int key, short seed) where T0 : SocketException
		{
			return error.SocketErrorCode;
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseResponse<T0>(T0 response, char key, short seed) where T0 : WebResponse
		{
			response.Close();
		}

		[System.Security.SecuritySafeCritical]
		internal static global::Interop.ConfigSource ReadPayload<T0>(T0 source, short key, char seed) where T0 : Contracts.Context
		{
			// The `as` conversion yields null, not an exception, when the result of pv is not a
			// ConfigSource.
			return (object)((Contracts.Context)source).pv() as global::Interop.ConfigSource;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::Interop.Binding Resolve<T0>(T0 value, char key, short seed) where T0 : Interop.FetchedValue
		{
			// A direct cast, so a result that is not a Binding throws InvalidCastException here
			// rather than returning null.
			return (global::Interop.Binding)value.q();
		}

		[System.Security.SecuritySafeCritical]
		internal static ItemKey ExtractHi<T0>(T0 target, char key, char seed) where T0 : global::Contracts.ChangeNotifiable
		{
			return (object)((global::Contracts.ChangeNotifiable)target).uh() as ItemKey;
		}

		[System.Security.SecuritySafeCritical]
		internal static ItemKey InvokeStatic(short key, int seed)
		{
			// Returns null when the factory result is not an ItemKey.
			return (object)global::Interop.Factory.k() as ItemKey;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::Interop.IResult CastUj(int value, int key, int seed)
		{
			return (global::Interop.IResult)value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SendLong(long value, char key, short seed)
		{
			global::Interop.Dispatcher2.w(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void FlushState<T0>(T0 presenter, char key, int seed) where T0 : global::Contracts.IPresenter
		{
			presenter.q();
		}

		[System.Security.SecuritySafeCritical]
		internal static void NotifyItem<T0>(T0 sink, int value, short key, char seed) where T0 : Interop.ITextSink
		{
			sink.o(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadCount<T0>(T0 source, short key, int seed) where T0 : global::Contracts.IReadable
		{
			return ((global::Contracts.IReadable)source).ut();
		}

		[System.Security.SecuritySafeCritical]
		internal static global::Interop.IHandle ConvertUri<T0>(T0 item, int key, int seed) where T0 : ItemKey
		{
			// The call result is held as a Uri, so the `as` conversion below yields null unless
			// that same object is also an IHandle.
			Uri uri = global::Interop.IHandle.h((ItemKey)item);
			return (object)uri as global::Interop.IHandle;
		}

		[System.Security.SecuritySafeCritical]
		internal static void RecordValue<T0>(T0 target, int value, char key, char seed) where T0 : Contracts.IOperationTarget
		{
			((Contracts.IOperationTarget)target).se(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static int SelectValue<T0>(T0 value, int index, char key, int seed) where T0 : Interop.FetchedValue
		{
			// The FetchedValue is passed through unchanged with the caller's index, and the int
			// comes straight from y.
			return global::Interop.tr.y((Interop.FetchedValue)value, index);
		}

		[System.Security.SecuritySafeCritical]
		internal static Cursor2 ResolvePair<T0, T1>(T0 converter, T1 item, int key, short seed) where T0 : global::Interop.Converter where T1 : ItemKey
		{
			// A direct cast, so a result that is not a Cursor2 throws InvalidCastException.
			return (Cursor2)((global::Interop.Converter)converter).q((ItemKey)item);
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadStatus<T0>(T0 selector, short key, char seed) where T0 : global::Contracts.SpeedSelector
		{
			return ((global::Contracts.SpeedSelector)selector).ss();
		}

		[System.Security.SecuritySafeCritical]
		internal static int LookupName<T0, T1>(T0 item, T1 name, int value, char key, int seed) where T0 : ItemKey where T1 : class
		{
			// A non-null name that is not a string throws InvalidCastException, while a null name
			// reaches f as null.
			return item.f((string)(object)name, value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void DisposeResponse<T0>(T0 response, int key, short seed) where T0 : HttpResponseMessage
		{
			// Disposing an HttpResponseMessage also disposes its Content, so read the body before
			// calling this.
			response.Dispose();
		}

		[System.Security.SecuritySafeCritical]
		internal static global::Interop.DefaultValue QueryItem<T0>(T0 value, int key, short seed) where T0 : Interop.FetchedValue
		{
			return (global::Interop.DefaultValue)value.f();
		}

		[System.Security.SecuritySafeCritical]
		internal static Uri GetRequestUri<T0>(T0 request, int key, char seed) where T0 : HttpRequestMessage
		{
			return request.RequestUri;
		}

		internal sealed partial class MethodComparer : global::Interop.ItemBuffer<Downloader>
		{
			/// <summary>
			/// Only the Marks are compared: the first is boxed through ViewAdapter.BoxValue, and q
			/// receives the second cast to BoxedValue. The sign of the result therefore follows q
			/// with the first Downloader as the receiver.
			/// </summary>
			public override int m(Downloader first, Downloader second)
			{
				return ViewAdapter.BoxValue(first.Mark, '˳', 658).q((global::Interop.BoxedValue)second.Mark);
			}

			[System.Security.SecuritySafeCritical]
			internal static string GetMethodName<T0>(T0 method, int key, short seed) where T0 : HttpMethod
			{
				// Gives the verb text, for example "GET" for HttpMethod.Get.
				return method.Method;
			}

			[System.Security.SecuritySafeCritical]
			internal static string ConcatKeys<T0, T1, T2>(T2 first, T1 second, T0 third, int key, char seed) where T0 : class where T1 : class where T2 : class
			{
				// The parameters are joined in the order first, second, third, even though their
				// generic types are listed in reverse. string.Concat treats null as empty, so "a",
				// null, "c" gives "ac".
				return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
			}

			[System.Security.SecuritySafeCritical]
			internal static ItemKey ResolveHi<T0>(T0 buffer, int key, short seed) where T0 : Buffer2
			{
				// Yields null when the result of x is not an ItemKey.
				return (object)buffer.x() as ItemKey;
			}

			[System.Security.SecuritySafeCritical]
			internal static void InvokeBinding<T0, T1, T2>(T1 source, T2 handle, T0 item, int key, short seed) where T0 : ItemKey where T1 : global::Interop.ConfigSource where T2 : global::Interop.IHandle
			{
				source.e((global::Interop.IHandle)handle, (ItemKey)item);
			}

			[System.Security.SecuritySafeCritical]
			internal static Gdk.Atom InternAtom<T0>(T0 name, bool onlyIfExists, char key, short seed) where T0 : class
			{
				// With onlyIfExists true, GDK does not create an atom for a name it has not
				// interned yet.
				return Gdk.Atom.Intern((string)(object)name, onlyIfExists);
			}
		}
	}
}
