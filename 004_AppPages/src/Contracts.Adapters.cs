using System;
using System.Collections.Generic;
using App.Core;

// The Android list adapters and list views on Gtk# 2: a SimpleAdapter (IValueSource, with its
// Adapter and ListAdapter faces IPresenter and ICalculator) filling a table (Dialog2), and the
// AdapterView types (kl).
namespace Contracts
{
	/// <summary>The Android Adapter as the list views see it.</summary>
	public partial interface IPresenter
	{
		/// <summary>The data changed: the view shows the rows again (notifyDataSetChanged).</summary>
		void q();

		/// <summary>The rows of the adapter.</summary>
		Interop.ItemList<Interop.PropertyBag> d { get; set; }

		/// <summary>The types of the table columns (the same array as ColumnTypes).</summary>
		Type[] Types { get; set; }

		Type[] ColumnTypes { get; set; }

		/// <summary>The table the adapter fills; null until it is attached.</summary>
		Dialog2 Binder { get; }
	}

	/// <summary>The Android ListAdapter: rows and the view of a row.</summary>
	public partial interface ICalculator
	{
		/// <summary>Binds the row at the position into the table (getView).</summary>
		object g(int position, EventData convertView, hk parent);

		/// <summary>The row at the position (getItem).</summary>
		object GetItem(int position);

		/// <summary>The number of rows (getCount).</summary>
		int GetCount();
	}

	/// <summary>The parent of the row views of an adapter: the table.</summary>
	public partial class hk
	{
		/// <summary>The table, or null.</summary>
		public readonly Gtk.Widget View;

		public hk()
		{
		}

		public hk(Gtk.Widget view)
		{
			View = view;
		}
	}

	/// <summary>The parent of the row views of an adapter (ViewGroup).</summary>
	public partial class ViewGroup : hk
	{
		public ViewGroup()
		{
		}

		public ViewGroup(Gtk.Widget view) : base(view)
		{
		}
	}

	/// <summary>The parent of the row views of an adapter (ViewGroup).</summary>
	public partial class Container : ViewGroup
	{
		public Container()
		{
		}

		public Container(Gtk.Widget view) : base(view)
		{
		}
	}

	/// <summary>The parent of the row views of an adapter.</summary>
	public partial class HandlerKey : hk
	{
		public HandlerKey()
		{
		}

		public HandlerKey(Gtk.Widget view) : base(view)
		{
		}
	}

	/// <summary>
	/// The Android SimpleAdapter on App.Ui.TreeModelBuilder: rows of named values (property bags)
	/// shown in a Dialog2. When a table is attached (Dialog2.SetPresenter) and at every Refresh
	/// (q), the adapter runs its slots in this order, each under both names the pages use:
	/// column types RegisterTypes, then InitializeTypes; columns RegisterHandlers, then Report;
	/// rows LoadFolder, then Flush; then for each row (CountItems, then GetCursor) its view
	/// ResolveItem, then Evaluate. The first name's base calls the second, so a subclass overrides
	/// either name. A tick in a check column reaches ProcessEntries. Without overrides the adapter
	/// shows one text column per key of "from", the row values under those keys.
	/// </summary>
	public partial class IValueSource : App.Ui.TreeModelBuilder, IPresenter, ICalculator
	{
		private readonly Interop.Context2 owner;

		private Interop.ItemList<Interop.PropertyBag> rows;

		private readonly int layout;

		private readonly Resource[] from;

		private readonly int[] to;

		private Type[] types;

		private Dialog2 binder;

		private Interop.ClientTable<string, string> keyMap;

		private int iconSize;

		/// <summary>The rows ticked in a check column, by position.</summary>
		private readonly Dictionary<int, bool> ticks = new Dictionary<int, bool>();

		public IValueSource(Interop.Context2 context, Interop.ItemList<Interop.PropertyBag> rows, int layout, Resource[] from, int[] to)
		{
			owner = context;
			this.rows = rows ?? new Interop.ItemList<Interop.PropertyBag>();
			this.layout = layout;
			this.from = from ?? new Resource[0];
			this.to = to ?? new int[0];
		}

		/// <summary>The context of the adapter.</summary>
		public Interop.Context2 Owner
		{
			get
			{
				return owner;
			}
		}

		/// <summary>The layout id of a row.</summary>
		public int LayoutId
		{
			get
			{
				return layout;
			}
		}

		/// <summary>The rows (the same list under the names the pages use).</summary>
		public Interop.ItemList<Interop.PropertyBag> Data
		{
			get
			{
				return rows;
			}
			set
			{
				rows = value ?? new Interop.ItemList<Interop.PropertyBag>();
			}
		}

		public Interop.ItemList<Interop.PropertyBag> Rows
		{
			get
			{
				return Data;
			}
			set
			{
				Data = value;
			}
		}

		public Interop.ItemList<Interop.PropertyBag> d
		{
			get
			{
				return Data;
			}
			set
			{
				Data = value;
			}
		}

		public Type[] Types
		{
			get
			{
				return types;
			}
			set
			{
				types = value;
			}
		}

		public Type[] ColumnTypes
		{
			get
			{
				return types;
			}
			set
			{
				types = value;
			}
		}

		/// <summary>The size of the row icons in pixels.</summary>
		public int a
		{
			get
			{
				return iconSize;
			}
			set
			{
				iconSize = value;
			}
		}

		public int IconSize
		{
			get
			{
				return iconSize;
			}
			set
			{
				iconSize = value;
			}
		}

		/// <summary>The width of the first (icon) column: the icon size, 48 pixels when none was given.</summary>
		public int DefaultWidth
		{
			get
			{
				return iconSize > 0 ? iconSize : 48;
			}
		}

		public Dialog2 Binder
		{
			get
			{
				return binder;
			}
		}

		/// <summary>
		/// The extra cells each row binds: row key to column name. Evaluate (without override)
		/// sets the column of each pair to the row's value under the key.
		/// </summary>
		public void SetKeyMap(Interop.ClientTable<string, string> map)
		{
			keyMap = map;
		}

		/// <summary>True when the row at the position was ticked in a check column.</summary>
		public bool IsTicked(int position)
		{
			bool ticked;
			return ticks.TryGetValue(position, out ticked) && ticked;
		}

		internal void AttachTo(Dialog2 table)
		{
			binder = table;
			Tree = table;
		}

		/// <summary>Column setup, run by RebuildModel: types, then columns.</summary>
		protected override void OnInit()
		{
			RegisterTypes();
			RegisterHandlers();
		}

		protected virtual void RegisterTypes()
		{
			InitializeTypes();
		}

		/// <summary>Without override: a text column per key of "from" (when no types were set).</summary>
		protected virtual void InitializeTypes()
		{
			if (types == null)
			{
				types = new Type[from.Length];
				for (int index = 0; index < types.Length; index++)
				{
					types[index] = typeof(string);
				}
			}
		}

		protected virtual void RegisterHandlers()
		{
			Report();
		}

		/// <summary>Without override: a column per key of "from", named by the key.</summary>
		protected virtual void Report()
		{
			for (int index = 0; index < from.Length; index++)
			{
				string name = (string)from[index];
				Type type = types != null && index < types.Length && types[index] != null ? types[index] : typeof(string);
				binder.AddColumn(name, type, name, index < to.Length ? (object)to[index] : (object)index, 120);
			}
		}

		public virtual void LoadFolder()
		{
			Flush();
		}

		/// <summary>Without override: a row per property bag, its values under the keys of "from".</summary>
		public virtual void Flush()
		{
			int count = GetCursor();
			for (int position = 0; position < count; position++)
			{
				Interop.PropertyBag row = rows[position];
				object[] cells = new object[from.Length + 1];
				cells[0] = position.ToString();
				for (int index = 0; index < from.Length; index++)
				{
					cells[index + 1] = row == null ? null : row.Get(from[index]);
				}
				binder.AddRow(row, cells);
			}
		}

		public virtual int CountItems()
		{
			return GetCursor();
		}

		/// <summary>Without override: the number of rows.</summary>
		public virtual int GetCursor()
		{
			return rows.Count;
		}

		public virtual EventData ResolveItem(int position, EventData convertView, ViewGroup parent)
		{
			return Evaluate(position, convertView, parent as Container ?? new Container(binder));
		}

		/// <summary>
		/// Without override: sets the cells of the row from its values, the "from" columns and the
		/// key map's columns.
		/// </summary>
		public virtual EventData Evaluate(int position, EventData convertView, Container parent)
		{
			if (position < 0 || position >= rows.Count || binder == null)
			{
				return convertView;
			}
			Interop.PropertyBag row = rows[position];
			if (row == null)
			{
				return convertView;
			}
			foreach (Resource key in from)
			{
				binder.SetValue(position, (string)key, row.Get(key));
			}
			if (keyMap != null)
			{
				foreach (KeyValuePair<string, string> pair in keyMap.Entries())
				{
					binder.SetValue(position, pair.Value, row.Get((Resource)pair.Key));
				}
			}
			return convertView;
		}

		/// <summary>Without override: the tick of the row is kept (IsTicked).</summary>
		public virtual void ProcessEntries(int position, Flag value)
		{
			ticks[position] = (bool)value;
		}

		/// <summary>A row was ticked or unticked in the table.</summary>
		public override void Apply(int row, Flag value)
		{
			ProcessEntries(row, value);
		}

		/// <summary>
		/// Shows the rows again (notifyDataSetChanged): columns and rows are rebuilt. May be called
		/// from any thread; the work runs on the GTK main thread.
		/// </summary>
		public override void Refresh()
		{
			if (binder == null)
			{
				return;
			}
			Dialog2 table = binder;
			EventRouter.RunOnGtkThread(() => table.Reload(this));
		}

		public void q()
		{
			Refresh();
		}

		public void NotifyDataSetChanged()
		{
			Refresh();
		}

		object ICalculator.g(int position, EventData convertView, hk parent)
		{
			return ResolveItem(position, convertView, parent as ViewGroup ?? new Container(binder));
		}

		public object GetItem(int position)
		{
			return position >= 0 && position < rows.Count ? rows[position] : null;
		}

		public int GetCount()
		{
			return CountItems();
		}
	}

	/// <summary>
	/// The Android ListView on App.Ui.ImageTreeView: a table filled by an IValueSource. Columns
	/// are text, picture (IHandler, Converter, ImageView2) or check box (CheckControl, bool); the
	/// first cell of a row added with AddRow is the row's id, the others fill the columns in
	/// order. Rows are addressed by position.
	/// </summary>
	public partial class Dialog2 : App.Ui.ImageTreeView
	{
		private readonly Interop.Context2 context;

		/// <summary>The model type of each column, in column order.</summary>
		private readonly List<Type> modelTypes = new List<Type>();

		/// <summary>The id (first cell) of each row, in row order.</summary>
		private readonly List<string> rowIds = new List<string>();

		/// <summary>The key of each row by its handle (the iter's user data), like rowMap.</summary>
		private readonly Interop.ClientTable<int, object> rowKeys = new Interop.ClientTable<int, object>();

		private IValueSource adapter;

		/// <summary>
		/// Builds the context menu of a row on a right click (onCreateContextMenu); null shows none.
		/// The argument is the row's position.
		/// </summary>
		public Func<int, IRefreshable> ContextMenuBuilder;

		public Dialog2(Interop.Context2 context) : base(context)
		{
			this.context = context;
			// The ImageTreeView's right click asks a MainWindow4 owner for its menu; a Dialog2
			// shows the menu of ContextMenuBuilder instead.
			ButtonReleaseEvent -= new Gtk.ButtonReleaseEventHandler(OnButtonReleased);
			ButtonPressEvent += OnButtonPressed;
			RowActivated += (sender, args) =>
			{
				EventHandler handler = activated;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			};
		}

		/// <summary>The store of the rows.</summary>
		public Gtk.TreeStore d
		{
			get
			{
				return store;
			}
		}

		/// <summary>The adapter (the data model).</summary>
		public object o
		{
			get
			{
				return dataModel;
			}
		}

		/// <summary>The key of each row by its handle (iter user data).</summary>
		public Interop.ClientTable<int, object> a
		{
			get
			{
				return rowKeys;
			}
		}

		/// <summary>
		/// Attaches the adapter (setAdapter): its columns and rows are built now, and again at every
		/// refresh of the adapter.
		/// </summary>
		public void SetPresenter(IPresenter presenter)
		{
			IValueSource source = presenter as IValueSource;
			if (source == null)
			{
				return;
			}
			Reload(source);
		}

		public void SetAdapter(IPresenter presenter)
		{
			SetPresenter(presenter);
		}

		/// <summary>Builds the columns and the rows of the adapter.</summary>
		internal void Reload(IValueSource source)
		{
			adapter = source;
			dataModel = source;
			source.AttachTo(this);
			int selected = GetSelectedIndex();
			foreach (Gtk.TreeViewColumn column in Columns)
			{
				RemoveColumn(column);
			}
			columns = new App.Ui.ColumnMap<TextValue, int>();
			modelTypes.Clear();
			rowIds.Clear();
			rowKeys.Clear();
			rowMap = new App.Ui.ColumnMap<int, object>();
			// RebuildModel runs the adapter's column setup (OnInit), then makes the store.
			source.RebuildModel();
			source.LoadFolder();
			Populate();
			ResizeColumns();
			if (selected >= 0 && selected < rowIds.Count)
			{
				Gtk.TreeIter iter;
				if (store.GetIterFromString(out iter, selected.ToString()))
				{
					((Gtk.TreeView)this).Selection.SelectIter(iter);
				}
			}
			ShowAll();
		}

		/// <summary>Binds every row (the adapter's view of each row).</summary>
		public virtual void Populate()
		{
			if (adapter == null)
			{
				return;
			}
			int count = adapter.CountItems();
			for (int position = 0; position < count; position++)
			{
				try
				{
					adapter.ResolveItem(position, null, new Container(this));
				}
				catch (Exception error)
				{
					LogWriterHost.ReportFailure(error, "list row " + position);
				}
			}
		}

		/// <summary>
		/// Adds a column (name, type, label, value, width): the column's title is the label; the
		/// value is the caller's own tag of the column.
		/// </summary>
		public void AddColumn(string name, Type type, string label, object value, int width)
		{
			int index = modelTypes.Count;
			Gtk.CellRenderer renderer;
			string attribute;
			Type modelType;
			if (IsPictureType(type))
			{
				renderer = new Gtk.CellRendererPixbuf();
				attribute = "pixbuf";
				modelType = typeof(Gdk.Pixbuf);
			}
			else if (IsCheckType(type))
			{
				ToggleCell toggle = new ToggleCell();
				toggle.ItemIndex = index;
				toggle.Toggled += OnToggled;
				renderer = toggle;
				attribute = "active";
				modelType = typeof(bool);
			}
			else
			{
				renderer = new Gtk.CellRendererText();
				attribute = "text";
				modelType = typeof(string);
			}
			Gtk.TreeViewColumn column = AppendColumn(label ?? name ?? string.Empty, renderer, attribute, index);
			if (width > 0)
			{
				column.MinWidth = width;
			}
			column.Resizable = modelType == typeof(string);
			if (modelType == typeof(bool))
			{
				// The header of a check column ticks or clears every row.
				column.Clickable = true;
				column.Clicked += OnColumnClicked;
			}
			modelTypes.Add(modelType);
			columns.Set((TextValue)(name ?? string.Empty), index);
		}

		public void Register(string name, Type type, string label, object value, int width)
		{
			AddColumn(name, type, label, value, width);
		}

		private static bool IsPictureType(Type type)
		{
			return type != null && (typeof(IHandler).IsAssignableFrom(type) || typeof(App.Ui.ImageView2).IsAssignableFrom(type) || typeof(Converter).IsAssignableFrom(type) || typeof(Gdk.Pixbuf).IsAssignableFrom(type));
		}

		private static bool IsCheckType(Type type)
		{
			return type != null && (typeof(App.Ui.CheckButtonView).IsAssignableFrom(type) || type == typeof(bool));
		}

		/// <summary>
		/// Adds a row: the first cell is the row's id, the others fill the columns in order
		/// (cells beyond the columns are dropped, missing ones left empty). The key is what the
		/// row stands for (its property bag).
		/// </summary>
		public void AddRow(object key, object[] cells)
		{
			if (store == null)
			{
				return;
			}
			object[] values = new object[modelTypes.Count];
			for (int index = 0; index < values.Length; index++)
			{
				object cell = cells != null && index + 1 < cells.Length ? cells[index + 1] : null;
				values[index] = ToModelValue(cell, modelTypes[index]);
			}
			Gtk.TreeIter iter = values.Length == 0 ? store.AppendNode() : store.AppendValues(values);
			int handle = (int)iter.UserData.ToInt64();
			rowMap.Set(handle, key);
			rowKeys.Set(handle, key);
			rowIds.Add(cells != null && cells.Length > 0 && cells[0] != null ? Convert.ToString(cells[0]) : rowIds.Count.ToString());
		}

		/// <summary>The position of the row with the id (the first cell given to AddRow); -1 when none.</summary>
		public virtual int IndexOfItem(string id)
		{
			return rowIds.IndexOf(id);
		}

		public int FindRow(string id)
		{
			return IndexOfItem(id);
		}

		public int IndexOfRow(string id)
		{
			return IndexOfItem(id);
		}

		/// <summary>The number of rows.</summary>
		public int RowCount
		{
			get
			{
				return rowIds.Count;
			}
		}

		/// <summary>
		/// Sets the cell of the row in the named column (through Notify, which subclasses may
		/// watch). A name that is no column and a row that does not exist change nothing.
		/// </summary>
		public void SetValue(int row, string column, object value)
		{
			Notify(row, column, value);
		}

		/// <summary>A cell changes: the base writes it into the store.</summary>
		public virtual void Notify(int row, string column, object value)
		{
			if (store == null || column == null || !columns.ContainsKey((TextValue)column))
			{
				return;
			}
			if (value is App.Ui.ColumnMap<int, App.Ui.ItemRecord>)
			{
				// A map of ranges is drawn as a bar picture by the ImageTreeView.
				DrawCell(row, column, value);
				return;
			}
			int index = columns.Get((TextValue)column);
			Gtk.TreeIter iter;
			if (store.GetIterFromString(out iter, row.ToString()))
			{
				store.SetValue(iter, index, ToModelValue(value, modelTypes[index]));
			}
		}

		/// <summary>The value in the cell (row, column), or null when there is none.</summary>
		public virtual object GetCellValue(int row, int column)
		{
			Gtk.TreeIter iter;
			if (store == null || column < 0 || column >= modelTypes.Count || !store.GetIterFromString(out iter, row.ToString()))
			{
				return null;
			}
			return store.GetValue(iter, column);
		}

		public object GetValue(int row, int column)
		{
			return GetCellValue(row, column);
		}

		public override object GetValueAt(int row, int column)
		{
			return GetCellValue(row, column);
		}

		public override int FindColumnIndex(string name)
		{
			return name != null && columns.ContainsKey((TextValue)name) ? columns.Get((TextValue)name) : -1;
		}

		/// <summary>Typing in the table searches its rows (setTextFilterEnabled).</summary>
		public void uo(bool enabled)
		{
			EnableSearch = enabled;
		}

		/// <summary>Draws the rows in alternating colours (a list option; off with false).</summary>
		public void ug(bool value)
		{
			RulesHint = value;
		}

		/// <summary>A row was activated (double click or Enter; setOnItemClickListener); the sender is the table.</summary>
		public void ul(kl.aq handler)
		{
			if (handler != null)
			{
				activated += new EventHandler(handler);
			}
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, context);
		}

		/// <summary>The value of a cell as the store keeps it for the column's type.</summary>
		private static object ToModelValue(object value, Type modelType)
		{
			if (modelType == typeof(Gdk.Pixbuf))
			{
				if (value is Gdk.Pixbuf)
				{
					return value;
				}
				Converter image = value as Converter;
				if (image == null && value is App.Ui.ImageHolder)
				{
					image = new Converter(((App.Ui.ImageHolder)value).Bitmap);
				}
				if (image == null && value is System.Drawing.Bitmap)
				{
					image = new Converter((System.Drawing.Bitmap)value);
				}
				return image == null ? null : image.ToPixbuf(32);
			}
			if (modelType == typeof(bool))
			{
				if (value is bool)
				{
					return value;
				}
				if (value is Flag)
				{
					return (bool)(Flag)value;
				}
				bool parsed;
				return value != null && bool.TryParse(Convert.ToString(value), out parsed) && parsed;
			}
			return value == null ? string.Empty : Convert.ToString(value);
		}

		private void OnToggled(object sender, Gtk.ToggledArgs args)
		{
			int column = (int)((ToggleCell)sender).ItemIndex;
			Gtk.TreeIter iter;
			int row;
			if (!int.TryParse(args.Path, out row) || !store.GetIterFromString(out iter, args.Path))
			{
				return;
			}
			bool active = !(bool)store.GetValue(iter, column);
			store.SetValue(iter, column, active);
			if (dataModel != null)
			{
				dataModel.Apply(row, (Flag)active);
			}
		}

		/// <summary>A right click selects the row under the pointer and shows its context menu.</summary>
		[GLib.ConnectBefore]
		private void OnButtonPressed(object sender, Gtk.ButtonPressEventArgs args)
		{
			if (args.Event.Button != 3 || ContextMenuBuilder == null)
			{
				return;
			}
			Gtk.TreePath path;
			if (!GetPathAtPos((int)args.Event.X, (int)args.Event.Y, out path) || path == null || path.Indices.Length == 0)
			{
				return;
			}
			((Gtk.TreeView)this).Selection.SelectPath(path);
			IRefreshable menu = ContextMenuBuilder(path.Indices[0]);
			if (menu != null && menu.Size() > 0)
			{
				menu.ShowAll();
				menu.Popup(null, null, null, args.Event.Button, args.Event.Time);
			}
			args.RetVal = true;
		}
	}

	/// <summary>The Android AdapterView: its context menu information and item listener.</summary>
	public partial class kl
	{
		/// <summary>The context menu information of a row (AdapterContextMenuInfo).</summary>
		public partial interface Accessor
		{
		}

		/// <summary>A row was activated (OnItemClickListener); the sender is the table.</summary>
		public delegate void aq(object sender, EventArgs e);
	}
}
