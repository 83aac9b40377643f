using System;
using Contracts;
using Interop;

// The Flag proxies. The callers spell "x && y" as
//   PageWindow.HasFlag(x) ? x : ItemViewer.AndFlags(x, y)
// and "x || y" as
//   ViewAdapter.IsTrue(x) ? x : TreeNodeOps.MergeFlags(x, y)
// so HasFlag is true exactly when x is false, IsTrue exactly when x is true.
namespace App.Pages
{
	partial class ControlHost
	{
		[System.Security.SecuritySafeCritical]
		internal static Flag ResolveState(bool value, int key, int seed)
		{
			return (Flag)value;
		}
	}

	partial class ItemViewer
	{
		[System.Security.SecuritySafeCritical]
		internal static Flag AndFlags(Flag left, Flag right, int key, int seed)
		{
			return left & right;
		}
	}

	partial class PageWindow
	{
		/// <summary>
		/// True when the flag is false: the short-circuit test of an AND (a false left operand
		/// is the result).
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool HasFlag(Flag value, int key, int seed)
		{
			return !value;
		}
	}

	partial class ViewAdapter
	{
		/// <summary>
		/// True when the flag is true: the short-circuit test of an OR (a true left operand is the
		/// result).
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsTrue(Flag value, int key, int seed)
		{
			return value;
		}
	}

	partial class TreeNodeOps
	{
		[System.Security.SecuritySafeCritical]
		internal static Flag MergeFlags(Flag left, Flag right, int key, int seed)
		{
			return left | right;
		}
	}

	partial class MiscUtilities
	{
		[System.Security.SecuritySafeCritical]
		internal static bool ConvertToBool(Flag value, int key, int seed)
		{
			return value;
		}
	}
}
