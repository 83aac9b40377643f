using System;
using App.Core;

namespace App.Ui
{
	public class EditorHelpers
	{
		public class ButtonCallbackHolder
		{
			public Action<object> Callback;

			public ButtonCallbackHolder(Action<object> callback)
			{
				Callback = callback;
			}
		}

		public class ScreenCallbackHolder
		{
			public Action<object> Callback;

			public ScreenCallbackHolder(Action<object> callback)
			{
				Callback = callback;
			}

			[System.Security.SecuritySafeCritical]
			internal static int GetScreenWidth<T0>(T0 screen, int key1, int key2) where T0 : Gdk.Screen
			{
				return screen.Width;
			}
		}

		public class EventHandlerHolder
		{
			[System.Security.SecuritySafeCritical]
			internal static Gtk.Widget[] GetChildren<T0>(T0 container, int key1, int key2) where T0 : Gtk.Container
			{
				return container.Children;
			}

			[System.Security.SecuritySafeCritical]
			internal static string GetSourceText<T0>(T0 value, int key1, int key2)
			{
				return value.ToString();
			}
		}
	}

	public class EntryHelpers
	{
		[System.Security.SecuritySafeCritical]
		internal static Flag PickValue(bool value, int key1, int key2)
		{
			return value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void Beep(int frequency, int duration, int key1, int key2)
		{
			Console.Beep(frequency, duration);
		}

		/// <summary>
		/// The keys pick the call, as in the other two-way helpers: 127 paints the whole surface,
		/// 128 fills the current path.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void PaintAndFill(Cairo.Context context, int key1, int key2)
		{
			switch ((key1 ^ key2) - 127)
			{
				case 0:
					context.Paint();
					break;
				case 1:
					context.Fill();
					break;
			}
		}
	}

	public class ImageView
	{
		[System.Security.SecuritySafeCritical]
		internal static void ApplyTextForeground<T0, T1>(T1 tag, T0 color, int key1, int key2) where T0 : class where T1 : Gtk.TextTag
		{
			tag.Foreground = (string)(object)color;
		}

		[System.Security.SecuritySafeCritical]
		internal static Gtk.Widget GetButtonImage<T0>(T0 button, int key1, int key2) where T0 : Gtk.Button
		{
			return button.Image;
		}

		[System.Security.SecuritySafeCritical]
		internal static ResolveResult InvokeHandler<T0, T1, T2>(T1 resolver, T0 name, T2 context, int key1, int key2) where T0 : TextValue where T1 : Resolver
		{
			return resolver.Resolve(name, context);
		}

		[System.Security.SecuritySafeCritical]
		internal static ResourceItem ResolveAs<T0>(T0 context, int key1, int key2) where T0 : AppContext2
		{
			return new ResourceItem();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetProgressFraction<T0>(T0 bar, double fraction, int key1, int key2) where T0 : Gtk.ProgressBar
		{
			bar.Fraction = fraction;
		}
	}

	internal sealed class ParseException : Exception
	{
		[System.Security.SecuritySafeCritical]
		internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldText, T2 newText, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
			return ((string)(object)text).Replace((string)(object)oldText, (string)(object)newText);
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddButtonPressHandler<T0, T1>(T0 widget, T1 handler, int key1, int key2) where T0 : Gtk.Widget where T1 : class
		{
			widget.ButtonPressEvent += (Gtk.ButtonPressEventHandler)(object)handler;
		}
	}

	/// <summary>
	/// Default sizes of the main window.
	/// </summary>
	public class ColorPalette
	{
		public static int FirstSlot = 1024;
		public static int SecondSlot = 600;
	}

	public class TextConversions
	{
		public static int ToInt32(TextValue text)
		{
			return int.Parse((string)text);
		}
	}

	public class uj
	{
		public static int v(TextValue text)
		{
			return TextConversions.ToInt32(text);
		}
	}

	public class vb
	{
		/// <summary>
		/// Queues the action for the main loop.
		/// </summary>
		public static void s(Action action)
		{
			WorkerThread.InvokeOnMainThread(action);
		}
	}

	public class vu
	{
	}

	public class op
	{
	}

	/// <summary>
	/// A handle on a screen's type.
	/// </summary>
	public class oi
	{
		public readonly Type Type;

		public oi(Type type)
		{
			Type = type;
		}
	}
}
