using System;

namespace App.Core
{
	/// <summary>
	/// What the whole UI shares: the hand-over to the GTK main loop, the main window and the
	/// program icon.
	/// </summary>
	public static class AppContext
	{
		/// <summary>
		/// Queues an action for the GTK main loop; AppBootstrap.HookCloseHandler installs it.
		/// </summary>
		public static Action<Action> UiInvoker;

		/// <summary>
		/// The window that pop-up notices bring forward.
		/// </summary>
		public static Gtk.Window MainWindow;

		/// <summary>
		/// File name of the program icon in ResourceItem.ImageFolder.
		/// </summary>
		public static string IconName = "icon.png";

		/// <summary>
		/// File name of the window icon in ResourceItem.s.
		/// </summary>
		public static string e = IconName;

		/// <summary>
		/// True makes every screen run its load preparation after building its menu.
		/// </summary>
		public static bool x;
	}

	/// <summary>
	/// A screen as the widgets see it (one context, also named HostContext and ContentModel for
	/// its narrower uses): its name and the resolver of its names.
	/// </summary>
	public class AppContext2
	{
		/// <summary>
		/// The screen's name.
		/// </summary>
		public object w()
		{
			return GetType().Name;
		}

		public virtual object GetResolver()
		{
			return App.Ui.Resolver.Default;
		}
	}

	public class HostContext : AppContext2
	{
	}

	public class ContentModel : HostContext
	{
	}

	/// <summary>
	/// What a screen is opened with: its parent (q), a pending item (i) and a value.
	/// </summary>
	public class DefaultModel
	{
		public object q;
		public object i;
		public TextValue Value;

		public IComparable<TextValue> GetValue()
		{
			return Value;
		}
	}

	public class ViewOptions : DefaultModel
	{
	}

	public class ViewLayout
	{
	}

	public class ValueValidator
	{
		/// <summary>
		/// True for text that holds more than white space.
		/// </summary>
		public static bool f(string text)
		{
			return !string.IsNullOrWhiteSpace(text);
		}
	}

	public class ErrorLogger
	{
		public static void Log(Exception error)
		{
			Console.Error.WriteLine(error);
		}

		public static void q(Exception error)
		{
			Log(error);
		}

		public static object Format(Exception error)
		{
			return new TextValue(error.GetType().Name + ": " + error.Message);
		}

		public static object c(object value)
		{
			return new TextValue(Convert.ToString(value));
		}
	}
}
