using App.Core;

namespace App.Ui
{
	public class CheckButtonView : Gtk.CheckButton
	{
		private object payload;
		public AppContext2 Host;
		public object Tag;
		public int State;

		public CheckButtonView(AppContext2 host)
		{
			Host = host;
		}

		/// <summary>
		/// A check box labelled with the item; check boxes form no group, so the first argument
		/// is only the row's first box.
		/// </summary>
		public CheckButtonView(CheckButtonView first, TextValue item) : base((string)item)
		{
		}

		public void SetActive(bool active)
		{
			Active = active;
		}

		public bool IsActive()
		{
			return Active;
		}

		/// <summary>
		/// Stores the state number; a MainWindow4 host registers the box under it.
		/// </summary>
		public void ApplyState(int state)
		{
			State = state;
			if ((object)Host is MainWindow4)
				((MainWindow4)(object)Host).AddWidget(state, this);
		}

		public void SetPayload(object value)
		{
			payload = value;
		}

		public object GetPayload()
		{
			return payload;
		}

		[System.Security.SecuritySafeCritical]
		internal static TextValue ReadText<T0>(T0 text, int key1, int key2) where T0 : class
		{
			return (TextValue)(string)(object)text;
		}

		public class ClickBinding
		{
			[System.Security.SecuritySafeCritical]
			internal static void RegisterTag<T0, T1>(T1 table, T0 tag, int key1, int key2) where T0 : Gtk.TextTag where T1 : Gtk.TextTagTable
			{
				table.Add(tag);
			}
		}
	}
}
