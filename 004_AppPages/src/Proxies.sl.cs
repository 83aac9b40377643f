using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class sl
	{
		/// <summary>Sets the width of the lines the paint strokes (Paint.setStrokeWidth).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void f(IApplicable paint, float width, int key, int seed)
		{
			paint.SetStrokeWidth(width);
		}

		/// <summary>Sets the layout of the progress bar in its row.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void p<T0, T1>(T0 view, T1 layout, int key, int seed) where T0 : IStyle where T1 : IBufferSink.ge
		{
			view.wg(layout);
		}

		/// <summary>
		/// The list option that the folder chooser sets together with its adapter, as the
		/// downloads list does (ClientRouter.3.cs: setAdapter, NotifyFlag, ug): rows in alternating
		/// colours, off with false.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void q<T0>(T0 list, bool value, int key, int seed) where T0 : Dialog2
		{
			list.ug(value);
		}

		/// <summary>The scheme of the address (Uri.getScheme).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource x<T0>(T0 uri, int key, int seed) where T0 : IHandle
		{
			return (Resource)uri.Scheme;
		}
	}
}
