/*
 * Static helpers that each pass one call through to a GTK widget, a string, HttpMethod or an
 * application object and hand back its result unchanged. Generic arguments are cast to their
 * constrained types before the call. Nothing is shared between methods, so they can be called in
 * any order.
 */
using System;
using System.Net.Http;
using System.Security;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
    internal sealed partial class Dispatch
    {
        internal Dispatch()
        {
        }

        [SecuritySafeCritical]
        internal static HttpMethod CreateHeadMethod(int key1, short key2)
        {
            return HttpMethod.Head;
        }

        [SecuritySafeCritical]
        internal static string[] SplitText<T0>(T0 text, string[] separators, int count, StringSplitOptions options, int key1, short key2) where T0 : class
        {
            // Casting through object lets a class-constrained generic become a string, and it
            // throws InvalidCastException for any other type; with count 2, "a,b,c" split on ","
            // gives "a" and "b,c".
            return ((string)(object)text).Split(separators, count, options);
        }

        [SecuritySafeCritical]
        internal static ActionParams FetchOperation<T0>(T0 source, char key1, int key2) where T0 : ConfigSource
        {
            // The as cast gives null instead of throwing when the returned object is not an
            // ActionParams.
            return source.t() as ActionParams;
        }

        [SecuritySafeCritical]
        internal static bool FindIterFromString<T0, T1>(T0 store, ref Gtk.TreeIter iter, T1 path, short key1, short key2) where T0 : Gtk.ListStore where T1 : class
        {
            // The out argument overwrites the caller's iter, and the call returns false when the
            // path string names no row.
            return ((Gtk.ListStore)store).GetIterFromString(out iter, (string)(object)path);
        }

        [SecuritySafeCritical]
        internal static Flag ComputeResult<T0, T1>(T0 context, T1 target, short key1, short key2) where T0 : Context where T1 : IRefreshable
        {
            return ((Context)context).y((IRefreshable)target);
        }

        [SecuritySafeCritical]
        internal static void ApplyToWidget<T0, T1>(T1 host, T0 widget, int key1, short key2) where T0 : Gtk.Widget where T1 : IWidgetHost
        {
            ((IWidgetHost)host).pm((Gtk.Widget)widget);
        }

        [SecuritySafeCritical]
        internal static DefaultValue CreateDefault(char key1, int key2)
        {
            return DefaultValue.s() as DefaultValue;
        }

        [SecuritySafeCritical]
        internal static void SetBorderWidth<T0>(T0 container, uint width, short key1, short key2) where T0 : Gtk.Container
        {
            ((Gtk.Container)container).BorderWidth = width;
        }

        [SecuritySafeCritical]
        internal static Converter WrapHandle<T0>(T0 resource, short key1, char key2) where T0 : Resource
        {
            // The as cast yields null on a type mismatch, so callers must check the result.
            return Converter.gg((Resource)resource) as Converter;
        }

        [SecuritySafeCritical]
        internal static Key ExtractValue<T0>(T0 source, int key1, int key2) where T0 : IValueSource2
        {
            // A direct cast, unlike the as casts above, so a non-Key result throws.
            return (Key)source.l();
        }

        [SecuritySafeCritical]
        internal static Flag PickOperand(Flag left, Flag right, char key1, int key2)
        {
            return left != right;
        }
    }
}
