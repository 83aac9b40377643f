/*
 * Binds an ItemList of ItemRecord to a tree view through RowBinding. Refresh walks the tree's rows
 * from last to first, removes each row whose record is no longer in Items, and drops that row's
 * handle from the tree's row map. The sealed exception classes each have the three usual
 * constructors, and most also hold static helpers that read or set one Gtk or XML property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Gtk;
using App.Core;

namespace App.Ui {
	
	public class RowBinding : WidgetBase {
		
		public virtual int ItemCount () {
			return Items.Count;
			}
		private TextValue[] values;
		private int[] columns;
		private int mode;
		
		/// <summary>
		/// The item list and the value and column arrays are kept as given, with no copy.
		/// </summary>
		public RowBinding (AppContext2 context, ItemList<ItemRecord> items, int mode, TextValue[] values, int[] columns) {
			Items = items;
			this.values = values;
			this.columns = columns;
			this.mode = mode;
		}
		
		/// <summary>
		/// Collects each value's runtime type; a null values array or a null element throws
		/// NullReferenceException here.
		/// </summary>
		protected override void OnInit () {
			Type[] t;
			int i;
			object o;
			
			t = new Type [values.Length];
			for (i = 0; i < values.Length; i++) {
				o = values[i];
				t[i] = o.GetType ();
				}
			
			}
		
		/// <summary>
		/// Hands back the record stored at position i, so the range check is left to the Items
		/// indexer.
		/// </summary>
		public override object ResolveValue (int i) {
			ItemRecord o = Items[i];
			return o;
			}
		
		public override CustomWidget Transform (int i, CustomWidget h, SettingsPanel c) {
			return h;
			}
		
		/// <summary>
		/// The Synchronized attribute already holds this instance's monitor, so the inner lock on
		/// this re-enters the same lock.
		/// </summary>
		[MethodImpl (MethodImplOptions.Synchronized)]
		public override void Refresh () {
			if (Tree == null)
				return;
			lock (this) {
				RemoveStaleRows ();
				}
			}
		
		/// <summary>
		/// Counting down means removing a row never shifts the paths of rows still to visit: with 3
		/// rows the paths are "2", "1", then "0".
		/// </summary>
		private void RemoveStaleRows () {
			try {
				if (Tree == null)
					return;
				if (Tree.store == null)
					return;
			
				TreeModel model;
				((TreeView) Tree).Selection.GetSelectedRows (out model);
				// The row count is read once, before any removal.
				int iRow = Tree.Model.IterNChildren ();
			
				Gtk.TreeIter iter;
				for (; iRow > 0; iRow--) {
					// The iter is placed at the string path of iRow minus one, so iRow 3 gives
					// path "2".
					EntryHelpers.PickValue (Tree.store.GetIterFromString (out iter, (iRow - 1).ToString ()), 580, 'ɮ');
				
					// A row stays when Items is null, when it has no record, or when its record is
					// still in Items.
					if (Items == null)
						continue;
					ItemRecord o = (ItemRecord) Tree.GetRowItem (iter);
					if (o == null)
						continue;
					if (Items.Contains (o))
						continue;
				
					// The row map key comes from the iter's user data and is read before the
					// removal call, which takes the iter by ref.
					IntPtr data = iter.UserData;
					int handle = WidgetHelpers2.WidgetExtensions.GetHandleValue (ref data, 952, 'ϒ');
					SearchBar.RemoveRow (Tree.store, ref iter, 297, 326);
					Tree.rowMap.Remove (handle);
					}
			
				((TreeView) Tree).Selection.UnselectAll ();
				// Selection is cleared and columns resized only after the whole loop has run.
				Tree.ResizeColumns ();
			
			} catch (Exception ex) {
				// Any failure is passed to ErrorLogger.q and not rethrown.
				ErrorLogger.q (ex);
				}
			}
		
		public void Suspend () {
			
			}
		
		public void Resume () {
			}
		
		public void Validate () {
			}
		
		internal static void SetLeftMargin<T0> (T0 view, int margin, char seed, short check) where T0 : TextView {
			view.LeftMargin = margin;
			}
		
		internal static void SetRightMargin<T0> (T0 view, int margin, int seed, char check) where T0 : TextView {
			view.RightMargin = margin;
			}
		
		/// <summary>
		/// The key goes through object to string, so a key of another type throws
		/// InvalidCastException.
		/// </summary>
		internal static TextValue FindByKey<T0, T1, T2> (T0 resource, T1 key, T2 value, int seed, char check) where T0 : ResourceItem where T1 : class where T2 : TextValue {
			return (TextValue) resource.r ((string) (object) key, value);
			}
		
		internal static void SetPixbuf<T0, T1> (T1 image, T0 pixbuf, short seed, short check) where T0 : Gdk.Pixbuf where T1 : Gtk.Image {
			image.Pixbuf = pixbuf;
			}
		
		internal static void AttachWidget<T0, T1> (T0 table, T1 child, uint left, uint right, uint top, uint bottom, char seed, int check) where T0 : Table where T1 : Widget {
			table.Attach (child, left, right, top, bottom);
			}
		}
	
	internal sealed class WidgetAccessException:Exception {
		
		public WidgetAccessException () {
			}
		
		public WidgetAccessException (string message) : base (message) {
			}
		
		public WidgetAccessException (string message, Exception inner) : base (message, inner) {
			}
		
		internal static Widget GetBinChild<T0> (T0 bin, int seed, int check) where T0 : Bin {
			return bin.Child;
			}
		
		internal static Type GetObjectType<T0> (T0 value, char seed, int check) {
			return value.GetType ();
			}
		
		internal static XmlNodeType ReadNodeType<T0> (T0 reader, short seed, short check) where T0 : XmlReader {
			return reader.NodeType;
			}
		
		internal static TreeSelection GetTreeSelection<T0> (T0 tree, int seed, int check) where T0 : TreeView {
			return tree.Selection;
			}
		}
	
	internal sealed class FocusStateException:Exception {
		
		public FocusStateException () {
			}
		
		public FocusStateException (string message) : base (message) {
			}
		
		public FocusStateException (string message, Exception inner) : base (message, inner) {
			}
		
		internal static bool IsWidgetFocused<T0> (T0 widget, int seed, char check) where T0 : Widget {
			return widget.IsFocus;
			}
		}
	
	internal sealed class WidgetException:Exception {
		
		public WidgetException () {
			}
		
		public WidgetException (string message) : base (message) {
			}
		
		public WidgetException (string message, Exception inner) : base (message, inner) {
			}
		
		internal static bool IsWindowActive<T0> (T0 window, int seed, short check) where T0 : Gtk.Window {
			return window.IsActive;
			}
		
		internal static Gdk.EventKey GetKeyEvent<T0> (T0 args, int seed, int check) where T0 : KeyPressEventArgs {
			// The as cast gives null when the event is not a key event.
			return args.Event as Gdk.EventKey;
			}
		
		internal static void SetButtonImage<T0, T1> (T1 button, T0 image, short seed, char check) where T0 : Widget where T1 : Button {
			button.Image = image;
			}
		
		internal static string GetEntryText<T0> (T0 entry, char seed, int check) where T0 : Entry {
			return entry.Text;
			}
		
		/// <summary>
		/// The handler must be an EventHandler, or the cast throws; a null handler throws when
		/// invoked.
		/// </summary>
		internal static void RaiseEvent<T0, T1, T2> (T2 handler, T0 sender, T1 args, int seed, int check) where T1 : EventArgs where T2 : class {
			((EventHandler) (object) handler) (sender, args);
			}
		}
	
	/// <summary>
	/// Carries only the three constructors, with no helpers.
	/// </summary>
	internal sealed class LookupException:Exception {
		
		public LookupException () {
			}
		
		public LookupException (string message) : base (message) {
			}
		
		public LookupException (string message, Exception inner) : base (message, inner) {
			}
		}
	}
