using System;
using Contracts;
using Interop;

namespace App.Pages
{
	partial class NodeWrapper
	{
		/// <summary>The entries of the folder (File.listFiles); null when it is not a readable folder.</summary>
		[System.Security.SecuritySafeCritical]
		internal static AppOptions[] CollectNodes<T0>(T0 folder, int key, int seed) where T0 : AppOptions
		{
			return folder.ListFiles();
		}

		/// <summary>The current count of the size information.</summary>
		[System.Security.SecuritySafeCritical]
		internal static int CountItems<T0>(T0 counter, int key, int seed) where T0 : Counter
		{
			return counter.Current();
		}

		/// <summary>True when the view shows a page, which can then be loaded again.</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool Evaluate<T0>(T0 view, int key, int seed) where T0 : Evaluable
		{
			return view.Location != null;
		}

		/// <summary>Adds an item to the menu (Menu.add) and returns it.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Argument InvokeHandler<T0, T1>(T1 menu, int groupId, int itemId, int order, T0 title, int key, int seed) where T0 : Codec where T1 : IRefreshable
		{
			return menu.AddItem(groupId, itemId, order, title);
		}
	}
}
