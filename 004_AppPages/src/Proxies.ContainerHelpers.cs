using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class ContainerHelpers
	{
		/// <summary>Registers the receiver for the filter's actions (Context.registerReceiver).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Attach<T0, T1, T2>(T1 context, T2 receiver, T0 filter, int key, int seed) where T0 : IParent where T1 : Context2 where T2 : IChild
		{
			context.d(receiver, filter);
		}

		/// <summary>The date as text in the format (SimpleDateFormat.format).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource FindItem<T0, T1>(T1 format, T0 date, int key, int seed) where T0 : Counter2 where T1 : IHandlerSource
		{
			return format.a(date);
		}

		/// <summary>The switch stored under the key (Bundle.getBoolean); false when absent.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Flag Lookup<T0, T1>(T0 bundle, T1 name, int key, int seed) where T0 : ActionParams where T1 : Resource
		{
			return bundle.GetFlag(name);
		}

		/// <summary>The text with every oldText replaced by newText (String.replace).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ResolveByName<T0, T1, T2>(T0 text, T1 oldText, T2 newText, int key, int seed) where T0 : Resource where T1 : class where T2 : class
		{
			return text.ReplaceText((string)(object)oldText, (string)(object)newText);
		}

		[System.Security.SecuritySafeCritical]
		internal static void UpdateChild<T0, T1>(T0 container, T1 child, int key, int seed) where T0 : Gtk.Container where T1 : Gtk.Widget
		{
			container.Remove(child);
		}
	}
}
