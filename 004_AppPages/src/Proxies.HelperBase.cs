using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class HelperBase
	{
		/// <summary>The preference row of the settings page with that key (findPreference).</summary>
		[System.Security.SecuritySafeCritical]
		internal static ITextTarget ExecuteQuery<T0, T1>(T1 page, T0 name, int key, int seed) where T0 : class where T1 : SettingsPageBase
		{
			return page.FindPreference((string)(object)name);
		}

		/// <summary>The stored text of the preference, or fallback when none is stored (getString).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource LookupItem<T0, T1, T2>(T1 preferences, T0 name, T2 fallback, int key, int seed) where T0 : class where T1 : HandleSource where T2 : Resource
		{
			return preferences.v((string)(object)name, fallback);
		}

		[System.Security.SecuritySafeCritical]
		internal static void PackWidget<T0, T1>(T1 box, T0 child, bool expand, bool fill, uint padding, int key, int seed) where T0 : Gtk.Widget where T1 : Gtk.Box
		{
			box.PackStart(child, expand, fill, padding);
		}

		/// <summary>
		/// The package name of the component (ComponentName.getPackageName): the name of the
		/// assembly of its type, the package the package manager knows.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ReadItem<T0>(T0 component, int key, int seed) where T0 : Key
		{
			return (Resource)component.TargetType.Assembly.GetName().Name;
		}

		/// <summary>Aligns the text of the view (TextView.setGravity with a Gravity value).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void RunOperations<T0>(T0 view, int gravity, int key, int seed) where T0 : IRequestSink
		{
			view.SetGravity(gravity);
		}

		/// <summary>Names the thread (Thread.setName).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SendText<T0, T1>(T1 thread, T0 name, int key, int seed) where T0 : class where T1 : Dispatcher2
		{
			thread.SetName((string)(object)name);
		}
	}
}
