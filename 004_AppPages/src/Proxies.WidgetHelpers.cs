using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class WidgetHelpers
	{
		[System.Security.SecuritySafeCritical]
		internal static bool IsToggleActive<T0>(T0 button, int key, int seed) where T0 : Gtk.ToggleButton
		{
			return button.Active;
		}

		/// <summary>Sets whether the lock counts its acquisitions (WakeLock.setReferenceCounted).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SendFlag<T0>(T0 lockObject, bool value, int key, int seed) where T0 : Collection
		{
			lockObject.SetReferenceCounted(value);
		}

		/// <summary>Sets the summary line of the preference row (Preference.setSummary).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SendText<T0, T1>(T1 preference, T0 text, int key, int seed) where T0 : class where T1 : ITextTarget
		{
			preference.ee((string)(object)text);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTabLabelWidget<T0, T1, T2>(T2 notebook, T0 child, T1 label, int key, int seed) where T0 : Gtk.Widget where T1 : Gtk.Widget where T2 : Gtk.Notebook
		{
			notebook.SetTabLabel(child, label);
		}

		/// <summary>Sets whether Escape and a click outside close the dialog (Dialog.setCancelable).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void SubmitItem<T0>(T0 dialog, Flag value, int key, int seed) where T0 : DialogWindow
		{
			dialog.SetCancelable(value);
		}
	}
}
