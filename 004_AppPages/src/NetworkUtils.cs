/*
 * Small static helpers, most of which forward to a single call or cast on their first argument.
 * They cover parsing an IP address, reading an item or handle as a Resource, setting an HttpClient
 * timeout, applying a layout amount or visibility, converting a boxed value to long, and storing a
 * codec in a cache. The generic constraints fix what may be passed in, and the casts inside throw
 * when the runtime type does not match.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Contracts;
using Interop;

namespace App.Pages
{
    public partial class NetworkUtils
    {
        public static void BindView(Contracts.Context context, int index, Accessor<int, Gtk.Widget> widgets, Gtk.VBox box, Accessor<string, List<ITextTarget>> targets)
        {
        }

        /// <summary>
        /// text must be a string at runtime, or the cast throws InvalidCastException.
        /// IPAddress.Parse then throws ArgumentNullException on null and FormatException on text
        /// that is not a valid IPv4 or IPv6 address.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static IPAddress ParseAddress<T0>(T0 text, int code, char check) where T0 : class
        {
            return IPAddress.Parse((string)(object)text);
        }

        /// <summary>
        /// If o(index) returns a non-null object that is not a Resource, the cast throws
        /// InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Resource FetchItem<T0>(T0 resource, int index, char code, short check) where T0 : Resource
        {
            return (Resource)resource.o(index);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyLayout<T0>(T0 target, float amount, int code, short check) where T0 : IApplicable
        {
            target.s(amount);
        }

        [System.Security.SecuritySafeCritical]
        internal static App.Core.LanguageTag CreateSession(short code, int check)
        {
            // Yields null rather than throwing when the result is not an App.Core.LanguageTag, so
            // callers must check for null.
            return App.Core.LanguageTag.q() as App.Core.LanguageTag;
        }

        /// <summary>
        /// HttpClient throws ArgumentOutOfRangeException for a zero or negative timeout other than
        /// Timeout.InfiniteTimeSpan. It throws InvalidOperationException if the client has already
        /// started sending a request.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetTimeout<T0>(T0 client, TimeSpan timeout, short code, short check) where T0 : HttpClient
        {
            client.Timeout = timeout;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyVisibility<T0>(T0 control, bool visible, int code, short check) where T0 : ControlBase
        {
            control.b(visible);
        }

        /// <summary>
        /// The conversion to long relies on an explicit conversion operator defined on BoxedValue.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static long ReadCount<T0>(T0 value, char code, char check) where T0 : BoxedValue
        {
            return (long)(BoxedValue)value;
        }

        /// <summary>
        /// codec is upcast to Codec before the call, so cache.q receives it through the base type.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void Dispatch<T0, T1>(T0 cache, int index, T1 codec, char code, short check) where T0 : Cache2 where T1 : Codec
        {
            cache.q(index, (Codec)codec);
        }

        /// <summary>
        /// If j returns a non-null object that is not a Resource, the cast throws
        /// InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Resource LoadItem<T0>(T0 handle, int code, char check) where T0 : IHandle
        {
            return (Resource)handle.j();
        }
    }
}
