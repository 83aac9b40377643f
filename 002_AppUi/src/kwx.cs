/*
 * A GTK tree view that shows rows of mixed values. AppendRow converts each value into something
 * the TreeStore can hold and files the caller's key in rowMap under the new iterator's UserData,
 * where GetRowItem and RemoveRow find it later. AddColumn picks a cell renderer by type and
 * records each column name with its position in columns; DrawCell looks that position up to write
 * one cell, drawing ColumnMap<int, ItemRecord> values as a bar image with Cairo. Toggles from one
 * cell or from a clickable header are passed on to dataModel through Apply, so AttachModel has to
 * run before them. The store field has to be set before rows are appended.
 */
using System;
namespace App.Ui {using System.Collections.Generic;using System.IO;using System.Text;using Gtk;using App.Core;using D = System.Object;
/// <summary>
/// Selection hides TreeView.Selection through new, so the code here reaches the GTK selection as
/// base.Selection.
/// </summary>
public class ImageTreeView : TreeView { public new RowEventHandler Selection; int currentIndex; public TreeModelBuilder dataModel; public AppContext2 owner; public EventHandler activated, toggled; public TreeStore store; public D tag;
/// <summary>
/// Header toggle state flipped by OnColumnClicked. It starts false, so the first click checks every
/// row.
/// </summary>
private bool allChecked;
/// <summary>
/// Records read by ResolveString: a seed, a header and a slot character, then the encoded
/// characters.
/// </summary>
private static readonly char[] stringData;
/// <summary>
/// Cycled through by position in ResolveString; its length sets the modulus used there.
/// </summary>
private static readonly char[] stringKey;
/// <summary>
/// One memo slot per resolved string; a record's slot value picks the entry, so there are 19 slots.
/// </summary>
private static readonly string[] stringCache;
/// <summary>
/// Column name to zero-based index. The same index serves as the store column and as the renderer
/// attribute column.
/// </summary>
public ColumnMap<TextValue, int> columns = new ColumnMap<TextValue, int>();
/// <summary>
/// Integer form of a row iterator's UserData to the key given to AppendRow.
/// </summary>
public ColumnMap<int, object> rowMap = new ColumnMap<int, object>();

public ImageTreeView(AppContext2 owner)
{
    this.owner = owner;
    // Right-button releases reach OnButtonReleased, which opens the owner's context menu.
    ButtonReleaseEvent += new ButtonReleaseEventHandler(OnButtonReleased);
}

/// <summary>
/// Returns -1 when nothing is selected or the path string is null. Otherwise the selected row's
/// path string, such as "3" for the fourth top-level row, goes through TextConversions.ToInt32.
/// </summary>
public int GetSelectedIndex()
{
    int index = -1;
    TreeIter iter;
    if (base.Selection.GetSelected(out iter))
    {
        string path = store.GetStringFromIter(iter);
        if (path != null)
        {
            index = TextConversions.ToInt32((TextValue)path);
        }
    }
    return index;
}

public RowEventHandler.StyleState SelectedRowInfo()
{
    int index = GetSelectedIndex();
    // With no selection the caller gets null rather than an object carrying -1.
    if (index < 0)
    {
        return null;
    }
    RowEventHandler.StyleState info = (RowEventHandler.StyleState)new WidgetHelpers2.WidgetExtensions();
    info.Index = index;
    return info;
}

/// <summary>
/// The index is always kept. The view is registered with the owner only when the owner is a
/// MainWindow4; other owners are skipped without an error.
/// </summary>
public void NotifyIndex(int index)
{
    currentIndex = index;
    MainWindow4 window = (object)owner as MainWindow4;
    if (window != null)
    {
        window.AddWidget(index, this);
    }
}

public int DefaultIndex() { return 0; }
public void HandleSelectionChanged(Flag _) { }
public void HandleSortChanged(bool _) { }
public void CountChildren(int _) { }
public void HandleEditingChanged(bool _) { }
/// <summary>
/// Sets the model's back-reference before rebuilding, so the rebuild can reach this view. The
/// toggle handlers call dataModel.Apply and need this done first.
/// </summary>
public void AttachModel(TreeModelBuilder _) { dataModel = _; dataModel.Tree = this; dataModel.RebuildModel(); }
/// <summary>
/// Each call adds one more subscription, so subscribing the same builder twice fires its handler
/// twice.
/// </summary>
public void SubscribeToggled(WidgetHelpers2.WidgetBuilder sq) { toggled += new EventHandler(sq.Handler.Invoke); }
public void SubscribeActivated(CustomWidget.ClickHandlerHolder n) { activated += new EventHandler(n.Handler.Invoke); }
public virtual object GetValueAt(int _, int __) { return null; }
public virtual int FindColumnIndex(string _) { return -1; }

/// <summary>
/// Encodes the image into memory and rewinds to 0 so the Pixbuf reads from the start. The stream is
/// disposed once the Pixbuf has been built from it.
/// </summary>
private static Gdk.Pixbuf ToPixbuf(System.Drawing.Image image)
{
    using (MemoryStream stream = new MemoryStream())
    {
        image.Save(stream, ImageHelper.GetImageFormat(484, 429));
        stream.Position = 0;
        return new Gdk.Pixbuf(stream);
    }
}

protected void OnButtonReleased(object sender, ButtonReleaseEventArgs args)
{
    // GDK numbers the right mouse button as 3. Unlike NotifyIndex, this line casts owner straight
    // to MainWindow4 without testing its type, so owner must be one here.
    if (args.Event.Button == 3)
    {
        ((MainWindow4)(object)owner).ShowContextMenu(this);
    }
}

/// <summary>
/// The first element of values is skipped, so a row has values.Length - 1 cells; values (a, "x",
/// bmp) stores ("x", pixbuf). An empty values array gives the size -1, which throws. Every later
/// item must be non-null because GetType is called on it.
/// </summary>
public void AppendRow(object key, params object[] values)
{
    object[] row = new object[values.Length - 1];
    int index = 0;
    bool first = true;
    foreach (object item in values)
    {
        if (first)
        {
            first = false;
            continue;
        }
        // Exact type tests: a subclass of Bitmap or TextValue does not match and is stored
        // unchanged by the last branch. The ColumnMap test uses is, so it does match subclasses.
        if (item.GetType() == typeof(System.Drawing.Bitmap))
        {
            row[index] = ToPixbuf((System.Drawing.Image)item);
        }
        else if (item.GetType() == typeof(ImageHolder))
        {
            // Image holders are scaled to 32x32 before conversion, so icons in the column share
            // one size.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap((System.Drawing.Image)(System.Drawing.Bitmap)(ImageHolder)item, 32, 32);
            row[index] = ToPixbuf(bitmap);
        }
        else if (item.GetType() == typeof(TextValue))
        {
            row[index] = ((TextValue)item).Value;
        }
        else if (item is ColumnMap<int, ItemRecord>)
        {
            // A 1x1 placeholder keeps a pixbuf in the cell until DrawCell replaces it with the
            // drawn bar image.
            row[index] = new Gdk.Pixbuf(Gdk.Colorspace.Rgb, false, 8, 1, 1);
        }
        else
        {
            row[index] = item;
        }
        index++;
    }
    TreeIter iter = store.AppendValues(row);
    // The key is filed under the int form of the iterator's UserData, the same conversion
    // GetRowItem and RemoveRow use. A key already held under that int is not checked for here.
    rowMap.Add((int)iter.UserData.ToInt64(), key);
}

public void RemoveRow(int index)
{
    TreeIter iter;
    // The row index becomes a path string through ToText. The boolean result of GetIterFromString
    // is ignored; the null test on the path decides whether anything is removed.
    store.GetIterFromString(out iter, TreeModelBuilder.ToText<object>(index, '\r', 8));
    TreePath path = store.GetPath(iter);
    if (path != null)
    {
        // The key goes with the row, as RowBinding.Refresh drops it.
        rowMap.Remove((int)iter.UserData.ToInt64());
        store.Remove(ref iter);
    }
}

public virtual void ResizeColumns() { }

public virtual object GetRowItem(object item)
{
    // item must be a boxed TreeIter. The key comes back from rowMap by the same UserData
    // conversion AppendRow used.
    TreeIter iter = (TreeIter)item;
    return rowMap.Get((int)iter.UserData.ToInt64());
}

public virtual void DrawCell(int row, string columnName, object value)
{
    // A missing store or an unknown column name makes the call a silent no-op.
    if (store == null || !columns.ContainsKey((TextValue)columnName))
    {
        return;
    }
    int column = columns.Get((TextValue)columnName);
    if (value is TextValue)
    {
        value = TreeModelBuilder.ToText<object>((TextValue)value, 'Ȱ', 566);
    }
    else if (value is ColumnMap<int, ItemRecord>)
    {
        // The bar image is 160x68. Each record draws a rectangle at x = 5 + start*1.5, width (end
        // - start)*1.5, from y 2 to 66. For start 10 and end 30 that is x 20 and width 30, and
        // total grows by 20.
        int total = 0;
        // The Cairo surface is drawn first and then copied into a 24-bit pixmap, because
        // Pixbuf.FromDrawable needs a GDK drawable.
        Cairo.ImageSurface surface = new Cairo.ImageSurface(Cairo.Format.Rgb24, 160, 68);
        Gdk.Pixmap pixmap = new Gdk.Pixmap((Gdk.Drawable)null, surface.Width, surface.Height, 24);
        ColumnMap<int, ItemRecord> entries = (ColumnMap<int, ItemRecord>)value;
        using (Cairo.Context context = new Cairo.Context(surface))
        {
            context.SetSourceRGB(1d, 1d, 1d);
            EntryHelpers.PaintAndFill(context, 'Ç', 184);
            foreach (KeyValuePair<int, ItemRecord> entry in entries.GetEntries())
            {
                ItemRecord record = entry.Value;
                int start = (int)((RecordMap<TextValue, object>)record).Get((TextValue)WidgetUtilities.ReadCachedString(null, 4, 752660887));
                int end = (int)((RecordMap<TextValue, object>)record).Get((TextValue)TreeModelBuilder.LookupString(null, 601967248, 3));
                total += end - start;
                Cairo.Rectangle rect = new Cairo.Rectangle(5d + start * 1.5, 2d, (end - start) * 1.5, 64d);
                // Light fill for each record's span, set again on each pass because the label
                // later switches the source to black.
                context.SetSourceRGB(0.9411764740943909, 0.9725490212440491, 1d);
                context.LineWidth = 1d;
                context.Rectangle(rect);
                EntryHelpers.PaintAndFill(context, 'ʊ', 522);
            }
            context.SetSourceRGB(0d, 0d, 0d);
            // The label is the summed span length followed by a resolved suffix.
            TextValue label = (TextValue)string.Concat(total, ResolveString(this, 1363255117, columnName, 4));
            context.SetFontSize(14d);
            Cairo.TextExtents extents = context.TextExtents(SettingsPanel.ReadText(label, 687, 727));
            // Centres the label: half the surface width minus half the text width, shifted by a
            // metric from GetTextMetric; y is computed the same way.
            double x = surface.Width / 2 - (extents.Width / 2d + SearchBar.LayoutHelpers.GetTextMetric(ref extents, 315, 276));
            double y = surface.Height / 2 - (SearchBar.LayoutHelpers.GetTextMetric(ref extents, 181, 133) / 2d + SearchBar.LayoutHelpers.GetTextMetric(ref extents, 225, 208));
            context.MoveTo(x, y);
            context.ShowText(SettingsPanel.ReadText(label, 858, 802));
        }
        using (Cairo.Context target = Gdk.CairoHelper.Create(pixmap))
        {
            // Source replaces the pixmap's pixels instead of blending them with whatever the new
            // pixmap already held.
            target.Operator = Cairo.Operator.Source;
            target.SetSource(surface);
            target.Paint();
        }
        // Only the pixbuf outlives this block; the surface and pixmap are disposed straight after
        // the copy.
        Gdk.Pixbuf pixbuf = Gdk.Pixbuf.FromDrawable(pixmap, Gdk.Colormap.System, 0, 0, 0, 0, surface.Width, surface.Height);
        surface.Dispose();
        pixmap.Dispose();
        value = pixbuf;
    }
    if (value == null)
    {
        // A null value becomes a resolved string based on the column name.
        value = ResolveString(this, 1363254242, columnName, 5);
    }
    TreeIter iter;
    // row is used as a top-level path string, such as "2"; if no such row exists nothing is
    // written.
    if (store.GetIterFromString(out iter, row.ToString()))
    {
        store.SetValue(iter, column, value);
    }
}

/// <summary>
/// Column positions are handed out in call order (0, 1, 2...), because both the AppendColumn index
/// and the columns entry use the count taken before columns.Add. The store's column types must line
/// up with that order.
/// </summary>
public void AddColumn(string name, Type type, string kind, object data, int width)
{
    CellRenderer renderer;
    string attribute = null;
    // ImageView2 and LoadProgressBar both get pixbuf renderers; their attribute is then chosen by
    // kind. Any type not listed throws.
    if (type == typeof(ImageView2))
    {
        renderer = new CellRendererPixbuf();
    }
    else if (type == typeof(string))
    {
        renderer = new CellRendererText();
    }
    else if (type == typeof(LoadProgressBar))
    {
        renderer = new CellRendererPixbuf();
    }
    else if (type == typeof(CheckButtonView))
    {
        ToggleCell toggle = new ToggleCell();
        toggle.Toggled += new ToggledHandler(OnCellToggled);
        // The current count is the index this column is about to receive, so OnCellToggled can
        // later address the right store column.
        toggle.ItemIndex = ((List<TextValue>)columns.GetKeys()).Count;
        WidgetActions.SetRendererAlignment<CellRenderer>(toggle, 0f, 282, 'Ġ');
        renderer = toggle;
    }
    else
    {
        throw new Exception(SettingsStore.WidgetHelpers.DecodeEntry(null, 4, 1417214719));
    }

    // kind chooses the renderer attribute bound to the column; an unknown kind throws with a
    // message built from it.
    if (kind == ResolveString(this, 1363255124, name, 1))
    {
        attribute = WidgetUtilities.ReadCachedString(null, 5, 752660894);
    }
    else if (kind == ConfigWindow.WindowBuilder.LookupString(620635999, 1, 3))
    {
        attribute = ConfigWindow.WindowBuilder.LookupString(620635993, 13, 5);
    }
    else if (kind == WidgetUtilities.ReadCachedString(null, 8, 752660909))
    {
        attribute = WidgetUtilities.ReadCachedString(null, 7, 752660892);
    }
    else if (kind == SettingsStore.WidgetHelpers.DecodeEntry(null, 1, 1417214697))
    {
        attribute = ResolveString(this, 1363255125, name, 8);
    }
    else if (kind == TreeModelBuilder.LookupString(null, 601967271, 5))
    {
        attribute = ConfigWindow.WindowBuilder.LookupString(620635996, width, 0);
    }
    else
    {
        throw new Exception(TreeModelBuilder.LookupString(kind, 601967288, 2));
    }

    TextValue title = (TextValue)name;
    // For one particular name the header title is replaced by a string resolved from kind.
    if (name == SettingsStore.WidgetHelpers.DecodeEntry(null, 1, 1417214611))
    {
        title = (TextValue)ResolveString(this, 1363255079, kind, 3);
    }
    TreeViewColumn column = AppendColumn(SettingsPanel.ReadText(title, 690, 714), renderer, attribute, ((List<TextValue>)columns.GetKeys()).Count);
    column.MinWidth = width;
    // Only one kind gives a clickable header wired to OnColumnClicked, the "toggle all" action.
    if (kind.Equals(SettingsStore.WidgetHelpers.DecodeEntry(null, 8, 1417214688)))
    {
        column.Clickable = true;
        column.Clicked += new EventHandler(OnColumnClicked);
    }
    columns.Add((TextValue)name, ((List<TextValue>)columns.GetKeys()).Count);
    // Every other accepted type has already been excluded, so only string text columns become
    // resizable.
    if (type != typeof(LoadProgressBar) && type != typeof(ImageView2) && type != typeof(CheckButtonView))
    {
        column.Resizable = true;
    }
}

/// <summary>
/// ConnectBefore runs this handler ahead of the default click handlers.
/// </summary>
[GLib.ConnectBefore]
protected void OnColumnClicked(object sender, EventArgs args)
{
    TreeViewColumn column = (TreeViewColumn)sender;
    int row = 0;
    // The title shows the state the next click will set, chosen before allChecked flips.
    if (allChecked)
    {
        column.Title = ResolveString(this, 1363255077, null, 1);
    }
    else
    {
        column.Title = WidgetUtilities.ReadCachedString(null, 2, 752660946);
    }
    allChecked = !allChecked;
    TreeIter iter;
    // Walks from the first top-level row. IterNext stays on one level, so child rows are not
    // visited. With an empty store the title and state still flip, but no row changes.
    bool hasRow = store.GetIterFromString(out iter, TreeModelBuilder.ToText<object>(0, 'Ĩ', 301));
    while (hasRow)
    {
        // The view column's position is used as the store column, which holds because AddColumn
        // gives both the same index.
        store.SetValue(iter, Array.IndexOf<TreeViewColumn>(Columns, column), allChecked);
        dataModel.Apply(row, (Flag)allChecked);
        hasRow = store.IterNext(ref iter);
        row++;
    }
}

private void OnCellToggled(object sender, ToggledArgs args)
{
    // ItemIndex holds the boxed int set in AddColumn, and it is unboxed here.
    int column = (int)((ToggleCell)sender).ItemIndex;
    // int.Parse works for top-level paths such as "4". The same number is given to Apply as the
    // row.
    int row = int.Parse(args.Path);
    TreeIter iter;
    if (store.GetIterFromString(out iter, args.Path))
    {
        // The store value is inverted, and the new value is passed to the model, so the view and
        // model agree.
        bool active = (bool)store.GetValue(iter, column);
        store.SetValue(iter, column, !active);
        dataModel.Apply(row, (Flag)!active);
    }
}

public CustomWidget GetChild(int index)
{
    // An out-of-range index throws from Children.
    return (CustomWidget)(object)Children[index];
}

public void SetItemValue(int index, Flag value)
{
    // Only an array of CheckButtonView is acted on; any other tag, including null, leaves the call
    // doing nothing.
    if (tag is CheckButtonView[])
    {
        ((CheckButtonView[])tag)[index].SetActive((bool)value);
    }
}

/// <summary>
/// view and text do not affect the result; id and salt alone locate the record.
/// </summary>
internal static string ResolveString(ImageTreeView view, int id, string text, int salt)
{
    int offset = id ^ 1363254247 ^ salt;
    // The slot comes from the record itself, so a repeat call with the same id and salt returns
    // the memoized string.
    int slot = stringData[offset + 2] ^ stringData[offset];
    string cached = stringCache[slot];
    if (cached != null)
    {
        return cached;
    }
    char seed = stringData[offset];
    int header = stringData[offset + 1] ^ seed;
    int position = offset + 3;
    // Length takes the header's low five bits plus bits 6 to 15 shifted down one. A header of 69
    // gives 5 | 32 = 37. When bit 5 is set, one more record character extends the length by 15
    // bits.
    int length = header & 31 | (header & 65472) >> 1;
    if ((header & 32) != 0)
    {
        length = length << 15 | stringData[position++] ^ seed;
    }
    StringBuilder builder = new StringBuilder();
    for (int i = 1; i <= length; i++)
    {
        // Characters are read backwards from the end of the record, each XORed with the seed and a
        // key character picked by (i + position + 17) modulo the key length.
        builder.Append((char)(seed ^ stringData[position + length - i] ^ stringKey[(i + position + 17) % stringKey.Length]));
    }
    string result = builder.ToString();
    stringCache[slot] = result;
    return result;
}

[System.Security.SecuritySafeCritical]
internal static void SetBufferText<T0, T1>(T1 buffer, T0 text, char first, char second) where T0 : class where T1 : TextBuffer
{
    // The text is assigned only when the two marker characters XOR to 86; any other pair leaves
    // the buffer unchanged.
    if ((second ^ first) == 86)
    {
        buffer.Text = (string)(object)text;
    }
}

/// <summary>
/// Runs before the first ResolveString call, so the table, the key and the empty cache are in place
/// when it reads them.
/// </summary>
static ImageTreeView()
{
    stringData = new char[]{'\uDBFF', '\uDBFF', '\uDBFF', '겷', '꣭', '겶', '驩', '鳒', '둧', '裀', 'Ꝛ', 'ꇖ', '봷', '빧', '驲', '鳛', '둳', '裀', 'Ꝗ', 'ꇈ', '봿', '븣', '騥', '鲛', '둲', '袣', 'ꜟ', 'ꇈ', '뵶', '븫', '騹', '鲗', '둨', '裎', 'ꜟ', 'ꇏ', '뵸', '븉', '騽', '鲜', '둿', '袒', 'ꜛ', 'ꇛ', '봹', '븮', '驩', '鳒', '됡', '裉', 'ꜟ', 'ꇞ', '뵻', '븦', '騿', '鳜', '둻', '裀', 'Ꝗ', 'ꇎ', '뵺', '븦', '騧', '鳜', '둻', '裈', 'ꜟ', 'ꇟ', '뵢', '븥', '騠', '鲀', '둮', '袔', 'ꜻ', 'ꇟ', '뵲', '븴', '驧', '鲑', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驩', '鳒', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驩', '鳒', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빮', '驢', '鳙', '둰', '裀', 'ꝁ', 'ꇶ', '뵽', '븜', '騺', '鲗', '둮', '袕', 'ꜘ', 'ꇂ', '뵥', '븳', '騽', '鲓', '됴', '袉', 'Ꝛ', 'ꆖ', '봷', '븦', '驩', '鳉', '둻', '裀', 'Ꝗ', 'ꆛ', '봷', '빺', '驩', '鲘', '됺', '袒', 'ꜛ', 'ꇝ', '봿', '빧', '騻', '鲝', '둼', '裀', 'Ꝛ', 'ꆋ', '뵬', '빧', '驩', '鳒', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驩', '鳒', '됺', '裀', 'ꝓ', 'ꇎ', '봿', '빧', '騡', '鲑', '둮', '袁', 'ꜙ', 'ꆋ', '봷', '븺', '驩', '鳒', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驩', '鳒', '됺', '裀', 'Ꝛ', 'ꆐ', '봾', '빠', '騯', '鲛', '둽', '裏', 'ꜟ', 'ꇌ', '뵶', '븪', '騠', '鳕', '됲', '袬', 'Ꜩ', 'ꇾ', '뵶', '븳', '騨', '鲶', '둵', '袔', 'Ꝕ', 'ꇈ', '봷', '빺', '驩', '鲑', '둨', '袓', 'Ꝕ', 'ꇂ', '봷', '빧', '騲', '鳒', '됺', '裀', 'Ꝛ', 'ꆋ', '뵮', '븵', '騽', '鳒', '됺', '裀', 'Ꝛ', 'ꆋ', '봬', '빮', '騡', '鳒', '됶', '袗', 'Ꝛ', 'ꆇ', '봧', '빧', '驥', '鳂', '됺', '裌', '꜓', 'ꆃ', '뵲', '븠', '騨', '鲟', '둓', '袗', 'ꜛ', 'ꇙ', '뵳', '빩', '驠', '鳕', '둾', '裒', 'ꝝ', 'ꆃ', '뵣', '븿', '騬', '鲆', '둴', '袏', 'ꜹ', 'ꇟ', '뵲', '븠', '驧', '鲑', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빼', '騽', '鲚', '둽', '袉', 'ꜟ', 'ꇃ', '봹', '븮', '驩', '鳏', '됺', '袔', '꜒', 'ꇌ', '뵾', '븢', '騡', '鳜', '둹', '裀', 'ꝇ', 'ꆋ', '뵿', '빧', '騻', '鲓', '둬', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驲', '鲚', '둮', '袄', '꜓', 'ꇜ', '봹', '븮', '驩', '鳏', '됺', '袈', '꜎', 'ꇏ', '뵾', '븰', '驧', '鲑', '됺', '裝', 'Ꝛ', 'ꇜ', '봷', '븵', '騨', '鲄', '됺', '裀', 'Ꝛ', 'ꆋ', '봷', '빼', '驠', '鳕', '둩', '袁', '꜌', 'ꇅ', '뵶', '븤', '驮', '鳚', '둮', '袎', 'ꜟ', 'ꇆ', '뵲', '븫', '騌', '鲗', '둮', '袁', 'ꜟ', 'ꇙ', '뵴', '빩', '騽', '鲜', '둿', '袍', '꜏', 'ꇈ', '뵸', '븣', '驩', '鳏', '됺', '袃', 'Ꝛ', 'ꇙ', '뵶', '븱', '驩', '鳒', '됺', '裀', 'Ꝛ', 'ꇐ', '봷', '빧', '驠', '鲛', '됲', '袆', '꜓', 'ꇌ', '뵈', '븢', '騳', '鲗', '둿', '袒', 'ꜜ', 'ꆋ', '뵹', '븨', '騠', '鲆', '둹', '袎', '꜏', 'ꇍ', '봷', '빧', '騴', '鳒', '됺', '裛', 'ꝓ', 'ꇈ', '뵥', '븴', '驧', '鲛', '됲', '袔', '꜉', 'ꇎ', '뵣', '빩', '騠', '鳝', '둼', '袉', 'ꜝ', 'ꆅ', '뵋', '빭', '驧', '鳛', '될', '袁', '꜎', 'ꇊ', '뵳', '빦', '驶', '鳚', '둄', '裏', 'Ꝛ', 'ꇅ', '뵥', '븲', '騽', '鲗', '둨', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驩', '鳒', '둡', '裀', 'Ꝛ', 'ꆋ', '봷', '빧', '驩', '鳛', '둳', '裈', 'ꜟ', 'ꇌ', '뵶', '븪', '騠', '鲭', '둼', '袉', 'ꜝ', 'ꇴ', '뵤', '븮', '驩', '鲜', '둵', '袉', '꜎', 'ꇈ', '뵹', '븲', '騯', '鳒', '됺', '裀', 'ꝁ', 'ꆂ', '뵱', '븮', '騮', '鲭', '둿', '袚', 'ꜟ', 'ꇎ', '뵥', '븡', '驡', '鲂', '둻', '袍', 'Ꝕ', 'ꆂ', '뵲', '븠', '騨', '鲟', '둳', '袿', 'ꜜ', 'ꇂ', '뵰', '븘', '騺', '鲛', '됲', '袒', 'ꜟ', 'ꇟ', '뵻', '븮', '騯', '鳜', '됳', '袓', 'ꜟ', 'ꇌ', '뵶', '븪', '騠', '鳜', '둮', '袎', 'ꜟ', 'ꇆ', '뵢', '븤', '騦', '鲖', '됲', '袙', '꜖', 'ꇛ', '뵧', '븦', '驧', '鲗', '둹', '袉', '꜖', 'ꇘ', '봹', '븚', '騒', '鳒', 'ゔ', '㓌', 'ゖ', '㶂', 'ℹ', '∙', '٠', 'Ü', '⠂', 'ᓪ', '㬭', '㷸', '⅝', '∖', '؉', '¢', '⠑', 'ᒧ', '㬵', '㷡', '⅜', '∧', '؎', '¿', '⡜', 'ᒳ', '㬩', '㷩', 'ℚ', '∹', 'ٚ', '\u008A', '⠐', 'ᓤ', '㬽', '㷩', '⅑', '∌', 'ٍ', 'ù', '⡜', 'ᒮ', '㬸', '㷆', '⅓', '∅', 'ؾ', '¨', '⡻', 'ᒰ', '㬭', '㷦', '⅑', '∉', '؏', '½', '⡼', 'ᒷ', '㬼', '㷯', 'ℚ', '∐', '\u0604', '´', '⡔', 'ᒶ', '㬺', '㷧', '⅐', '≄', '٠', 'Ü', '⠂', 'ᒯ', '㬫', '㷽', '℔', '≙', 'ي', '²', '⡋', 'ᒰ', '㭷', '㷼', '⅄', '∍', 'ؘ', '²', '⡊', 'ᓣ', '㭓', '㶅', 'ⅉ', '≄', '٠', 'Ü', '⠂', 'ᒾ', '㭹', '㶨', '℔', '≄', 'ي', 'Û', '⠴', 'ᓸ', '㭰', '㶠', '⅟', '∇', '؋', '³', '⡕', 'ᒯ', '㬸', '㷫', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭹', '㶨', '℔', '≮', '٧', 'ª', '⠙', 'ᓪ', '㭱', '㷦', '⅛', '∍', '؞', '²', '⡗', 'ᒶ', '㬿', '㶨', '℉', '≄', '؎', '°', '⡖', 'ᒯ', '㬷', '㷧', 'ℚ', '∐', 'ؚ', '¸', '⡋', 'ᒠ', '㬪', '㶨', '℔', '≄', 'ي', 'ñ', '⠳', 'ᓎ', '㬪', '㷺', '⅑', '∌', '؞', '\u009E', '⠖', 'ᓬ', '㭹', '㷳', '℔', '≮', '٧', '´', '⡊', 'ᒯ', '㬼', '㶨', 'ℾ', '≩', 'ؗ', 'ñ', '⠳', 'ᓎ', '㭢', '㷵', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓉ', '㭔', '㷵', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭹', '㶨', '℔', '≮', '٧', 'ê', '⠐', 'ᓫ', '㬲', '㷫', '⅕', '∆', '؆', '½', '⡘', 'ᒠ', '㭹', '㶨', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭹', '㶨', '℔', '≄', 'ي', 'Û', '⠴', 'ᓸ', '㬵', '㷤', '⅁', '∊', 'ي', 'ì', '⠙', 'ᒦ', '㬾', '㷦', '⅕', '∌', '؉', '´', '⡍', 'ᒢ', '㬭', '㷻', '⅍', '∀', '؋', '´', '⡋', 'ᒭ', '㬶', '㶦', '⅀', '∔', '\u0603', '£', '⡚', 'ᒰ', '㭹', '㶨', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭹', '㶨', '℔', '≄', 'ي', 'Û', '⠴', 'ᒸ', '㭹', '㶨', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭹', '㶂', 'ℹ', '≍', 'ٍ', '´', '⡍', 'ᒦ', '㬵', '㷸', '⅙', '∋', '؉', 'ö', '⠙', 'ᓾ', '㭤', '㶨', '⅑', '∐', '؋', '¥', '⡪', 'ᒺ', '㬽', '㷩', '⅑', '∖', 'ل', '¥', '⡉', 'ᒪ', '㬫', '㷫', 'ⅇ', '≄', 'ؖ', '\u00AD', '⠙', 'ᓤ', '㬽', '㷭', '⅐', '∅', '\u0605', '½', '⠞', 'ᓣ', '㭤', '㶵', '℔', '∁', '؞', '°', '⡍', 'ᒐ', '㬠', '㷬', '⅕', '∁', 'ؘ', 'ÿ', '⡍', 'ᒳ', '㬰', '㷺', '⅗', '∗', 'ق', 'ñ', '⡟', 'ᒪ', '㭹', '㶨', '℔', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭹', '㶂', 'ℹ', '∟', 'ي', 'ø', '⠑', 'ᒭ', '㬶', '㷡', '⅀', '∇', '\u0604', '¤', '⡟', 'ᓣ', '㭤', '㶨', '⅑', '∃', '\u0604', '°', '⡑', 'ᒠ', '㬼', '㷼', '⅕', '∐', 'ؙ', '¨', '⡝', 'ᒢ', '㬼', '㷺', '⅚', '∋', 'ل', '¥', '⡉', 'ᒪ', '㬫', '㷫', 'ⅇ', '≄', 'ي', 'ñ', '⠙', 'ᓣ', '㭓', '㶅', 'ⅱ', '∭', 'م', 'þ', '⠙', 'ᒸ', '㭓', '㶅', 'ℝ', '∁', '؞', '°', '⡍', 'ᒐ', '㬠', '㷬', '⅕', '∁', 'ؘ', 'ÿ', '⡍', 'ᒳ', '㬰', '㷺', '⅗', '∗', 'ق', 'ñ', '⡟', 'ᒪ', '㭓', '㶅', 'ℏ', '≃', '؞', '¡', '⡐', 'ᒱ', '㬺', '㷻', '⅕', '−', '؋', '»', '⠖', 'ᒷ', '㬡', '㷭', '⅀', '≃', 'ي', 'ì', '⠙', 'ᒦ', '㬩', '㷱', '⅀', '≊', '؞', '¡', '⡐', 'ᒱ', '㬺', '㷻', 'ℾ', '≩', 'ّ', 'ø', '⠞', 'ᒷ', '㬩', '㷡', 'ⅆ', '∇', 'ؙ', 'ö', '⠑', 'ᒷ', '㬷', '㷭', '⅙', '∁', '؆', '\u0094', '⡜', 'ᒷ', '㬸', '㷭', 'ⅆ', '∇', 'ل', '¥', '⡗', 'ᒦ', '㬴', '㷽', '⅗', '∋', '؎', 'ñ', '⠄', 'ᓣ', '㬭', '㷸', '⅝', '∖', '؉', '¢', '⠙', 'ᒱ', '㬸', '㷾', 'ℾ', '≩', 'ي', 'ª', '⠙', 'ᓪ', '㬲', '㷫', '⅕', '∆', '؆', '½', '⡘', 'ᒠ', '㭹', '㶤', '⅘', '∖', '؟', 'ù', '⡍', 'ᒳ', '㬰', '㷺', '⅗', '∷', '؎', '°', '⡖', 'ᒯ', '㭹', '㷦', '⅛', '∍', '؞', '²', '⡗', 'ᒶ', '㬿', 'ꢜ', 'ꢌ', 'ꢟ', '뀑', '貯', 'ꌽ', 'ꗯ', '륞', '멌', '鸄', '颰', '끃', '貮', 'ꌂ', 'ꖭ', '륏', '먂', '鸃', '颊', '두', '둗', '둔', '芟', '葓', '곍', '遁', '뿞', '뤉', 'ꗓ', '\uF7CA', '\uF7CE', '\uF7CF', '쟡', '\uEF02', '폭', 'ﱨ', '\uE7FE', '\uE7FF', '\uE7F8', '\uEAC0', '灑', '灙', '灖', '梅', '呲', '篵', '紻', '憘', '拕', '䛌', '䁕', '焞', '焟', '焖', '悛', '꿷', '꿲', '꿾', '븲', '뵠', '饨', '鿟', '뜳', 'ꍋ', 'ꍍ', 'ꍁ', '긲', '늝', '뇒', '闁', '鍭', '뮇', 'ၨ', 'ၩ', 'ၣ', 'ؽ', '錣', '錤', '錯', '膴', 'ꖳ', 'ꌏ', '诼', '뜀', '额', '鹿', '謡', '謳', '謬', '鏵', '꼄', '肃', '虚', '髤', '馥', '붾', '묧', '鏩', '꼕', '肂', '虘', '髳', '馴', '붹', '묁', '鏾', '꼦', '朻', '朿', '朵', '䌉', '沃', '橕', '盯', '먤', '먹', '먫', '鸖', '놅', '띌', '꯭', 'ꢀ', '賺', '記', 'ꋻ', '鸜', '놎', '띝', '꯰', 'ꢵ', '貙', '詁', 'ꋭ', '鸝', '놀', '띞', 'ꮤ', 'ꢠ', '貵', '訏', 'ꊩ', '鸗', '놅', '띍', '꯫', 'ꢗ', '정', '젇', '젅', '\uD9D0', '\uDA86', 'ﺅ', '\uF835', '탊', '\uEC27', '쎾', '앬', '\uD9C7', '\uDAB5', 'ﺓ', '\uF83F', '탺', '\uEC29', '쎻', '앬', '\uD9DD', '\uDAA6', '蓭', '蓢', '蓼', '轙', '覃', '锬', '陰', '뉾', '득', '鰳', 'ꂀ', '轄', '覘', '锢', '陯', '뉷', '듆', '鰡', '⻇', '⻈', '⻕', '㘙', '\u0AF5', '╣', '⎩', '㼓', '㱙', 'ᡜ', 'Ẹ', '㘎', 'ૹ', '╥', '⎩', '㼃', '㱙', 'ᡘ'};
    stringKey = "KEY_HERE".ToCharArray();
    stringCache = new string[19];
}

/// <summary>
/// Holds a numeric value and an enabled flag. Lookup is not set by the constructor, so it stays
/// null until assigned.
/// </summary>
public class FlagState
{
    public int Value;
    public bool Enabled;
    public ColumnMap<int, ItemRecord> Lookup;

    public FlagState(bool enabled, int value)
    {
        Value = value;
        Enabled = enabled;
    }

    [System.Security.SecuritySafeCritical]
    internal static Gdk.EventButton GetButtonEvent<T0>(T0 args, short first, int second) where T0 : ButtonPressEventArgs
    {
        // args.Event is returned only when the pair XORs to 84; otherwise the caller gets null.
        if ((second ^ first) != 84)
        {
            return null;
        }
        return args.Event;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetWindowDecorated<T0>(T0 window, bool decorated, short first, int second) where T0 : Window
    {
        // Decorated is changed only when the pair XORs to 16.
        if ((second ^ first) == 16)
        {
            window.Decorated = decorated;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static object CreateInstance<T0>(T0 type, object[] args, short first, char second) where T0 : Type
    {
        // Activator.CreateInstance runs only when the pair XORs to 23; otherwise null is returned
        // without creating anything.
        if ((second ^ first) != 23)
        {
            return null;
        }
        return Activator.CreateInstance(type, args);
    }

    internal sealed class WidgetHelper
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetWidgetBase<T0>(T0 widget, StateType state, Gdk.Color color, char first, char second) where T0 : Widget
        {
            // ModifyBase applies only when the characters XOR to 18.
            if ((second ^ first) == 18)
            {
                widget.ModifyBase(state, color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWindowPosition<T0>(T0 window, WindowPosition position, short first, char second) where T0 : Window
        {
            // The window position changes only when the pair XORs to 13.
            if ((first ^ second) == 13)
            {
                window.WindowPosition = position;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTransientFor<T0, T1>(T0 window, T1 parent, int first, char second) where T0 : Window where T1 : Window
        {
            // The parent is set only when the pair XORs to 90.
            if ((first ^ second) == 90)
            {
                window.TransientFor = parent;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetSurfaceWidth<T0>(T0 surface, int first, int second) where T0 : Cairo.ImageSurface
        {
            // When the pair does not XOR to 3, first itself is returned in place of the surface
            // width.
            if ((first ^ second) != 3)
            {
                return first;
            }
            return surface.Width;
        }

        [System.Security.SecuritySafeCritical]
        internal static OperatingSystem GetOsVersion(short first, char second)
        {
            // The OS version is returned only when the pair XORs to 2, else null.
            if ((first ^ second) != 2)
            {
                return null;
            }
            return Environment.OSVersion;
        }
    }
}

public class ToggleCell : CellRendererToggle
{
    /// <summary>
    /// Must hold a boxed int, because OnCellToggled unboxes it as the store column.
    /// </summary>
    public object ItemIndex;

    [System.Security.SecuritySafeCritical]
    internal static string ConcatStrings<T0, T1>(T1 left, T0 right, int first, short second) where T0 : class where T1 : class
    {
        // With any pair other than 86 the result is null, not a joined string; both arguments must
        // be strings at run time.
        if ((second ^ first) != 86)
        {
            return null;
        }
        return string.Concat((string)(object)left, (string)(object)right);
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetWidgetSize<T0>(T0 widget, int width, int height, char first, int second) where T0 : Widget
    {
        // The size request is applied only when the pair XORs to 55.
        if ((first ^ second) == 55)
        {
            widget.SetSizeRequest(width, height);
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static Cairo.TextExtents MeasureText<T0, T1>(T1 context, T0 text, short first, char second) where T0 : class where T1 : Cairo.Context
    {
        // A default, all-zero TextExtents is returned unless the pair XORs to 91.
        if ((first ^ second) != 91)
        {
            return default(Cairo.TextExtents);
        }
        return context.TextExtents((string)(object)text);
    }
}
}
}
