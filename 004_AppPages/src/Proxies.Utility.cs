using System;
using System.Net;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class Utility
	{
		/// <summary>Draws the rectangle with the paint (Canvas.drawRect).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyOperation(IDispatcher2 canvas, int left, int top, int right, int bottom, IApplicable paint, int key, int seed)
		{
			canvas.DrawRect(left, top, right, bottom, paint);
		}

		/// <summary>True when the header may only be set through its own request property.</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsHeaderRestricted<T0>(T0 name, int key, int seed) where T0 : class
		{
			return WebHeaderCollection.IsRestricted((string)(object)name);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetWidgetVisible<T0>(T0 widget, bool visible, int key, int seed) where T0 : Gtk.Widget
		{
			widget.Visible = visible;
		}
	}
}
