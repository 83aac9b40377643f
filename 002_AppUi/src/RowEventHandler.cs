namespace App.Ui
{
	/// <summary>
	/// The context menu of a table row; Style tells which row.
	/// </summary>
	public class RowEventHandler : Gtk.Menu
	{
		public StyleState Style = new StyleState();
		public readonly MainWindow4 Owner;

		public RowEventHandler(MainWindow4 owner)
		{
			Owner = owner;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.IntPtr GetUserData(ref Gtk.TreeIter iter, int key1, int key2)
		{
			return iter.UserData;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetWidgetName<T0, T1>(T1 widget, T0 name, int key1, int key2) where T0 : class where T1 : Gtk.Widget
		{
			widget.Name = (string)(object)name;
		}

		public class StyleState
		{
			/// <summary>
			/// The row the menu is for.
			/// </summary>
			public int Index;

			[System.Security.SecuritySafeCritical]
			internal static bool TryParseColor<T0>(T0 text, ref Gdk.Color color, int key1, int key2) where T0 : class
			{
				return Gdk.Color.Parse((string)(object)text, ref color);
			}
		}
	}
}
