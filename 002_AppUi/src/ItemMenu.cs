using App.Core;

namespace App.Ui
{
	/// <summary>
	/// The tool bar entries of a screen, which RebuildMenu moves into its menu bar.
	/// </summary>
	public class ItemMenu : Gtk.Menu
	{
		public readonly MainWindow4 Owner;

		public ItemMenu(MainWindow4 owner)
		{
			Owner = owner;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool ApplyText<T0, T1>(T1 text, T0 prefix, int key1, int key2) where T0 : class where T1 : TextValue
		{
			return text.c((string)(object)prefix);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetButtonLabel<T0>(T0 button, int key1, int key2) where T0 : Gtk.Button
		{
			return button.Label;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SaveImage<T0, T1>(T0 image, T1 path, int key1, int key2) where T0 : System.Drawing.Image where T1 : class
		{
			image.Save((string)(object)path);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetResizeMode<T0>(T0 container, Gtk.ResizeMode mode, int key1, int key2) where T0 : Gtk.Container
		{
			container.ResizeMode = mode;
		}
	}

	public class MenuEntry : Gtk.MenuItem
	{
		public MenuEntry(string label) : base(label)
		{
		}

		public bool hasSubmenu
		{
			get { return Submenu != null; }
		}

		public Gtk.Menu submenu
		{
			get { return (Gtk.Menu)Submenu; }
		}
	}

	public class LoadProgressBar : Gtk.ProgressBar
	{
		[System.Security.SecuritySafeCritical]
		internal static TextValue CastToLabel<T0>(T0 text, int key1, int key2) where T0 : class
		{
			return (TextValue)(string)(object)text;
		}
	}
}
