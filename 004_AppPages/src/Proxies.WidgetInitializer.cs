using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class WidgetInitializer
	{
		[System.Security.SecuritySafeCritical]
		internal static int ComputeValue(int first, int second, int key, int seed)
		{
			return Math.Min(first, second);
		}

		/// <summary>Sets the font face of the paint (Paint.setTypeface).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ForwardValue<T0, T1>(T0 paint, T1 typeface, int key, int seed) where T0 : IApplicable
		{
			paint.SetTypeface((object)typeface);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool ObjectsEqual<T0, T1>(T0 first, T1 second, int key, int seed)
		{
			return object.Equals((object)first, (object)second);
		}

		/// <summary>The text in lower case (String.toLowerCase), so scheme tests ignore case.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ResolveTarget<T0>(T0 text, int key, int seed) where T0 : Resource
		{
			return (Resource)((string)text).ToLowerInvariant();
		}

		/// <summary>Sets when both scroll bars of the scroller show.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetScrollPolicy<T0>(T0 scroller, Gtk.PolicyType policy, int key, int seed) where T0 : Gtk.ScrolledWindow
		{
			scroller.SetPolicy(policy, policy);
		}

		/// <summary>True when both texts are equal, ignoring case (String.equalsIgnoreCase).</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool TextMatches<T0, T1>(T0 first, T1 second, int key, int seed) where T0 : class where T1 : class
		{
			return string.Equals((string)(object)first, (string)(object)second, StringComparison.OrdinalIgnoreCase);
		}
	}
}
