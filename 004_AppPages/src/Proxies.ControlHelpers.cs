using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class ControlHelpers
	{
		/// <summary>Sets the action of the intent (Intent.setAction).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void BindObject<T0, T1>(T1 intent, T0 action, int key, int seed) where T0 : Resource where T1 : ConfigSource
		{
			intent.Action = action;
		}

		/// <summary>True when the file or folder exists (File.exists).</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool CheckValid<T0>(T0 file, int key, int seed) where T0 : AppOptions
		{
			return file.Exists();
		}

		[System.Security.SecuritySafeCritical]
		internal static int CompareItems<T0, T1>(T0 first, T1 second, int key, int seed) where T0 : Counter2 where T1 : Counter2
		{
			return first.CompareTo(second);
		}

		/// <summary>Writes what the file still buffers to the disk.</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ExecuteAction<T0>(T0 output, int key, int seed) where T0 : Output
		{
			output.Flush();
		}

		[System.Security.SecuritySafeCritical]
		internal static Gtk.TreeModel GetModel<T0>(T0 combo, int key, int seed) where T0 : Gtk.ComboBox
		{
			return combo.Model;
		}

		[System.Security.SecuritySafeCritical]
		internal static void WriteBuffer<T0>(T0 channel, byte[] buffer, int offset, int count, int key, int seed) where T0 : IChannel
		{
			channel.Write(buffer, offset, count);
		}
	}
}
