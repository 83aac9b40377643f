using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class ViewAdapter
	{
		/// <summary>Moves the iterator to the next row of the store (false after the last row).</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool AdvanceIter<T0>(T0 store, ref Gtk.TreeIter iter, int key, int seed) where T0 : Gtk.TreeStore
		{
			return store.IterNext(ref iter);
		}

		/// <summary>Sets the alpha of the paint (Paint.setAlpha).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyChange(IApplicable paint, int alpha, int key, int seed)
		{
			paint.SetAlpha(alpha);
		}

		/// <summary>Boxes the value as a BoxedValue (Long.valueOf).</summary>
		[System.Security.SecuritySafeCritical]
		internal static BoxedValue BoxValue(long value, int key, int seed)
		{
			return (BoxedValue)value;
		}

		/// <summary>The tool pane's controller as the container its slots are loaded into.</summary>
		[System.Security.SecuritySafeCritical]
		internal static IContainerSource CreateContainer<T0>(T0 source, int key, int seed) where T0 : IContainerSource
		{
			return source.GetContainer();
		}

		/// <summary>The runtime of the program (Runtime.getRuntime).</summary>
		[System.Security.SecuritySafeCritical]
		internal static HandleFactory CreateHandle(int key, int seed)
		{
			return HandleFactory.GetRuntime();
		}

		/// <summary>Puts a value under a key of the bundle (Bundle.putInt and the like).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Dispatch<T0, T1, T2>(T0 bundle, T1 name, T2 value, int key, int seed) where T0 : ActionParams where T1 : Resource where T2 : IResult
		{
			bundle.PutValue(name, value);
		}

		/// <summary>Removes every item of the menu (Menu.clear).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Flush<T0>(T0 menu, int key, int seed) where T0 : IRefreshable
		{
			menu.Clear();
		}

		[System.Security.SecuritySafeCritical]
		internal static Type GetRuntimeType<T0>(T0 value, int key, int seed)
		{
			return ((object)value).GetType();
		}

		/// <summary>Sets the scroll direction of a text view (Limits.Horizontal or Limits.Vertical).</summary>
		[System.Security.SecuritySafeCritical]
		internal static void Notify<T0>(T0 view, int direction, int key, int seed) where T0 : ChangeNotifiable
		{
			view.SetScrollDirection(direction);
		}

		/// <summary>The theme of the window (Context.getTheme), to resolve style attributes.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Binding.Theme ReadPayload<T0>(T0 context, int key, int seed) where T0 : Context
		{
			return context.GetTheme();
		}
	}
}
