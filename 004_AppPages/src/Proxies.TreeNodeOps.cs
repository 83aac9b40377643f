using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class TreeNodeOps
	{
		/// <summary>
		/// Pads the text on the left with pad up to width characters ("7" with 3 and '0' gives
		/// "007"); a longer text stays as it is. The two trailing arguments are real here.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ClampNode(Resource text, int width, int pad)
		{
			return (Resource)((string)text).PadLeft(width, (char)pad);
		}

		/// <summary>The locale of the user (Locale.getDefault).</summary>
		[System.Security.SecuritySafeCritical]
		internal static App.Core.LanguageTag CreateDefaultHandle(int key, int seed)
		{
			return App.Core.LanguageTag.q() as App.Core.LanguageTag;
		}

		[System.Security.SecuritySafeCritical]
		internal static IntPtr GetUserData(ref Gtk.TreeIter iter, int key, int seed)
		{
			return iter.UserData;
		}

		/// <summary>The text of a capture group of the last match (Matcher.group(int)).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ResolveEntry<T0>(T0 matcher, int group, int key, int seed) where T0 : Cursor2
		{
			return matcher.GetMatchAt(group);
		}

		/// <summary>A system service of the context by its name (Context.getSystemService).</summary>
		[System.Security.SecuritySafeCritical]
		internal static object ResolveItem<T0, T1>(T1 context, T0 name, int key, int seed) where T0 : Resource where T1 : Context2
		{
			return context.FindService(name);
		}
	}
}
