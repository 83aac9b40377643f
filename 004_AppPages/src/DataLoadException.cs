/*
 * Static generic helpers each forward one call to a constrained argument only when key XOR check
 * equals a fixed constant; otherwise they return a fixed fallback or do nothing. No state is
 * shared.
 */
using System;
using System.Net;
using System.Security;

namespace App.Pages
{
	///<summary>exception class</summary>
	internal sealed partial class DataLoadException : Exception
	{
		internal DataLoadException()
		{ }

		[SecuritySafeCritical]
		internal static int ComputeValue<T>(T argument, int key, short check) where T : Contracts.Argument
		{
			// A mismatch returns 3 without calling tt.
			if ((key ^ check) != 68)
				return 3;
			return argument.tt();
		}

		[SecuritySafeCritical]
		internal static Interop.AppOptions ResolveTarget<T>(T context, char key, short check) where T : Interop.Context2
		{
			if ((key ^ check) != 46)
				return null;
			// The cast throws InvalidCastException if l returns a non-AppOptions object; a null
			// result passes through.
			return (Interop.AppOptions)context.l();
		}

		[SecuritySafeCritical]
		internal static WebHeaderCollection GetRequestHeaders<T>(T request, int key, char check) where T : WebRequest
		{
			if ((key ^ check) != 60)
				return null;
			// The as cast yields null when Headers is not a WebHeaderCollection, the same value a
			// mismatch gives.
			return request.Headers as WebHeaderCollection;
		}

		[SecuritySafeCritical]
		internal static void ApplyWidgetUpdate<T, Q>(T host, Q widget, int left, int top, int width, int height, short check, int key) where T : Contracts.IWidgetHost where Q : Gtk.Widget
		{
			if ((key ^ check) != 84)
				return;
			host.f(widget, left, top, width, height);
		}

		[SecuritySafeCritical]
		internal static void CloseResource<T>(T context, short key, int check) where T : App.Core.LanguageTag
		{
			if ((key ^ check) != 3)
				return;
			App.Core.LanguageTag.k(context);
		}

		[SecuritySafeCritical]
		internal static int ProcessBuffer<T>(T reader, byte[] buffer, int offset, int count, int key, int check) where T : Interop.IBlockReader
		{
			// A mismatch returns 12 without reading into buffer.
			if ((key ^ check) != 127)
				return 12;
			return reader.f(buffer, offset, count);
		}

		[SecuritySafeCritical]
		internal static void RefreshState<T>(T holder, int key, int check) where T : Contracts.IStateHolder
		{
			// The operands are swapped, but XOR is commutative, so the test works like the others.
			if ((check ^ key) != 105)
				return;
			holder.hs();
		}
	}
}
