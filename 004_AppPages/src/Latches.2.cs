using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The short typed preference accessors that the download pages call. The keys of the
	/// original are hidden strings that cannot be matched to the named accessors, so each short
	/// accessor keeps its value under a key of its own ("Latches." and its name), except where
	/// the code shows the twin: cx is the download folder (GetOptionsText), of the lookup switch
	/// (IsLookupEnabled), and the list timer is the one the change handler g sets again when
	/// either of its two keys changes: ox (and IsLatched) is its switch (IsNormalizeEnabled, which
	/// picks ScheduleRefresh or ApplyHandler there) and GetIntervalMinutes its interval
	/// (GetNumber20). Numbers are stored as text, as the named accessors do.
	/// </summary>
	public partial class Latches
	{
		/// <summary>The preferences of the program, as AppBootstrap wraps them at the start.</summary>
		internal static HandleSource ajr;

		private static Flag ReadFlag(Context2 context, string name, bool fallback)
		{
			return GetPreferences(context).l("Latches." + name, (Flag)fallback);
		}

		private static int ReadNumber(Context2 context, string name, int fallback)
		{
			Resource text = GetPreferences(context).v("Latches." + name, (Resource)fallback.ToString());
			int value;
			return (object)text != null && int.TryParse((string)text, out value) ? value : fallback;
		}

		private static void WriteText(Context2 context, string name, Resource value)
		{
			HandleSource.Handle editor = GetPreferences(context).Edit();
			editor.r((Resource)("Latches." + name), value);
			editor.qh();
		}

		private static void WriteFlag(Context2 context, string name, Flag value)
		{
			HandleSource.Handle editor = GetPreferences(context).Edit();
			editor.i((Resource)("Latches." + name), value);
			editor.qh();
		}

		/// <summary>The largest number of segments of one download (StringTable2.MaxDepth, at least 1).</summary>
		private static int SegmentLimit()
		{
			return Math.Max(1, StringTable2.MaxDepth);
		}

		/// <summary>Every segment of a download starts at once (multi-segment start).</summary>
		internal static Flag ce(Context2 context)
		{
			return ReadFlag(context, "ce", true);
		}

		/// <summary>The download folder (GetOptionsText); null when none is set.</summary>
		internal static Resource cx(Context2 context)
		{
			Resource folder = GetOptionsText(context);
			if ((object)folder == null || folder.Length() == 0)
			{
				return null;
			}
			return folder;
		}

		/// <summary>The number of segments of a download, 1 to StringTable2.MaxDepth.</summary>
		internal static int gl(Context2 context)
		{
			int value = ReadNumber(context, "gl", SegmentLimit());
			return Math.Max(1, Math.Min(SegmentLimit(), value));
		}

		/// <summary>Stores the number of segments of a download.</summary>
		internal static void l(Context2 context, int value)
		{
			WriteText(context, "gl", (Resource)Math.Max(1, Math.Min(SegmentLimit(), value)).ToString());
		}

		/// <summary>
		/// One connection per download (true: the number of segments becomes 1) or the full
		/// number again (false).
		/// </summary>
		internal static void q(Context2 context, Flag single)
		{
			WriteText(context, "gl", (Resource)((bool)single ? 1 : SegmentLimit()).ToString());
		}

		/// <summary>The list closes once a renamed download has started.</summary>
		internal static Flag go(Context2 context)
		{
			return ReadFlag(context, "go", false);
		}

		/// <summary>The largest number of downloads waiting and running together.</summary>
		internal static int gs(Context2 context)
		{
			return Math.Max(1, ReadNumber(context, "gs", 100));
		}

		/// <summary>The largest number of downloads running at once.</summary>
		internal static int gz(Context2 context)
		{
			return Math.Max(1, ReadNumber(context, "gz", 3));
		}

		/// <summary>A download started again from the beginning loses its old file first.</summary>
		internal static Flag kk(Context2 context)
		{
			return ReadFlag(context, "kk", true);
		}

		/// <summary>The space of a large file is reserved before its segments start.</summary>
		internal static Flag on(Context2 context)
		{
			return ReadFlag(context, "on", true);
		}

		/// <summary>A segment may be split while others still run (dynamic segments).</summary>
		internal static Flag oi(Context2 context)
		{
			return ReadFlag(context, "oi", true);
		}

		/// <summary>The lookup switch (the twin of IsLookupEnabled).</summary>
		internal static Flag of(Context2 context)
		{
			return IsLookupEnabled(context);
		}

		/// <summary>The downloads list is checked on a timer (CodeEmitter.ScheduleRefresh): IsNormalizeEnabled.</summary>
		internal static Flag ox(Context2 context)
		{
			return IsNormalizeEnabled(context);
		}

		/// <summary>When a failed download is tried again: 1 from the queue, 2 at once, 3 never.</summary>
		internal static int oy(Context2 context)
		{
			int value = ReadNumber(context, "oy", 1);
			return value >= 1 && value <= 3 ? value : 1;
		}

		/// <summary>The check for a new version runs when the main window starts.</summary>
		internal static Flag IsPending(Context2 context)
		{
			return ReadFlag(context, "IsPending", true);
		}

		/// <summary>The timer of the downloads list is set (the twin of ox).</summary>
		internal static bool IsLatched(Context2 context)
		{
			return (bool)ox(context);
		}

		/// <summary>The service shows its notice while downloads run.</summary>
		internal static Flag GetState(Context2 context)
		{
			return ReadFlag(context, "GetState", true);
		}

		/// <summary>The number of downloads that may run at once, for the service commands.</summary>
		internal static int GetSlot(Context2 context)
		{
			return gz(context);
		}

		/// <summary>The interval of the list timer, in minutes (GetNumber20, at least 1).</summary>
		internal static long GetIntervalMinutes(Context2 context)
		{
			return Math.Max(1L, GetNumber20(context));
		}

		/// <summary>The orientation of the screen: 1 upright (taller than wide), 2 lying.</summary>
		internal static int GetOrientation(Context2 context)
		{
			Gdk.Screen screen = Gdk.Screen.Default;
			if (screen == null)
			{
				return 2;
			}
			return screen.Height > screen.Width ? 1 : 2;
		}

		/// <summary>The size of the row icons, 1 (small) to 5 (largest).</summary>
		internal static int GetSizeClass(Context2 context)
		{
			int value = ReadNumber(context, "GetSizeClass", 2);
			return value >= 1 && value <= 5 ? value : 2;
		}

		/// <summary>The row icons follow the size setting (GetSizeClass) instead of the medium size.</summary>
		internal static Flag GetScreenFlag(Context2 context)
		{
			return ReadFlag(context, "GetScreenFlag", false);
		}

		/// <summary>The one-based choice of the picture list (LayoutBuilder).</summary>
		internal static int GetSelected(Context2 context)
		{
			return Math.Max(1, ReadNumber(context, "GetSelected", 1));
		}

		internal static void SetSelected(Context2 context, int value)
		{
			WriteText(context, "GetSelected", (Resource)value.ToString());
		}

		/// <summary>The stored value of the preference first, or second when none is stored.</summary>
		internal static Resource ComposeText(Context2 context, Resource first, Resource second)
		{
			if ((object)first == null)
			{
				return second;
			}
			return GetPreferences(context).v((string)first, second);
		}

		/// <summary>The address the browser page showed last, or null.</summary>
		internal static Resource GetLocation(MainPage2 host)
		{
			Resource location = GetPreferences((Context2)host).v("Latches.location", null);
			return (object)location == null || location.Length() == 0 ? null : location;
		}

		/// <summary>Remembers the address the browser page goes to.</summary>
		internal static void Navigate(MainPage2 host, Resource location)
		{
			WriteText(host, "location", location);
		}
	}
}
