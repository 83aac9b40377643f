using System;
using App.Core;

namespace App.Ui
{
	/// <summary>
	/// The data model of an ImageTreeView: its rows and the store that shows them.
	/// </summary>
	public abstract class TreeModelBuilder
	{
		public ItemList<ItemRecord> Items;
		public ImageTreeView Tree;

		protected virtual void OnInit()
		{
		}

		/// <summary>
		/// Brings the view up to date with Items; subclasses decide how.
		/// </summary>
		public virtual void Refresh()
		{
		}

		/// <summary>
		/// A row's toggle changed; empty by default, for subclasses to override.
		/// </summary>
		public virtual void Apply(int row, Flag value)
		{
		}

		/// <summary>
		/// Makes a new store whose columns fit the renderers of the view's columns: text,
		/// picture or toggle.
		/// </summary>
		public void RebuildModel()
		{
			OnInit();
			Gtk.TreeViewColumn[] columns = Tree.Columns;
			Type[] types = new Type[columns.Length];
			for (int index = 0; index < columns.Length; index++)
			{
				Gtk.CellRenderer renderer = columns[index].CellRenderers[0];
				types[index] = renderer is Gtk.CellRendererToggle ? typeof(bool) : renderer is Gtk.CellRendererPixbuf ? typeof(Gdk.Pixbuf) : typeof(string);
			}
			Tree.store = new Gtk.TreeStore(types);
			Tree.Model = Tree.store;
		}

		internal static Factory CreateInstance(int key1, int key2)
		{
			return Factory.Create();
		}

		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string LookupString(string text, int id, int offset)
		{
			return string.Join("_", "LookupString", id ^ offset);
		}

		[System.Security.SecuritySafeCritical]
		internal static string ToText<T0>(T0 value, int key1, int key2)
		{
			return value.ToString();
		}
	}
}
