using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class StateMachineHelpers
	{
		/// <summary>The selected row of the list, or -1 when none is selected.</summary>
		[System.Security.SecuritySafeCritical]
		internal static int ComputeLength<T0>(T0 list, int key, int seed) where T0 : Dialog2
		{
			return list.GetSelectedIndex();
		}

		/// <summary>How the paint draws shapes (Paint.getStyle).</summary>
		[System.Security.SecuritySafeCritical]
		internal static IApplicable.BufferUsage FetchDescriptor(IApplicable paint, int key, int seed)
		{
			return paint.GetStyle();
		}

		/// <summary>Reads into the whole buffer (InputStream.read(byte[])).</summary>
		[System.Security.SecuritySafeCritical]
		internal static int LookupIndex<T0>(T0 stream, byte[] buffer, int key, int seed) where T0 : ILengthSource
		{
			return stream.Read(buffer);
		}

		/// <summary>The size information of the display.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Counter ReadToken<T0>(T0 display, int key, int seed) where T0 : Viewport
		{
			return display.GetMetrics();
		}

		/// <summary>The resources of the context (Context.getResources).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Binding ResolveHandle<T0>(T0 context, int key, int seed) where T0 : FetchedValue
		{
			return context.q();
		}
	}
}
