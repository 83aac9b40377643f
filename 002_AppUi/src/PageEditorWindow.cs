/*
 * A settings window that groups PageItem records into pages keyed by a string and builds a GTK
 * form for one page at a time. OnPageChanged lays out a left column with one button per page key
 * and a right-hand grid, then fills that grid with the first page through ShowPage. ShowPage
 * creates a row for each item, with a combo box, check button or plain button chosen by the item's
 * Source. Combo and check changes go to OnSelectionChanged, which writes the value into a settings
 * snapshot, saves it and then calls the OnEntryChanged hook. Pages is shared state that SetPages
 * and AddPage replace or refill under syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Core;
namespace App.Ui {
	using Gtk;
	public class PageEditorWindow : MainWindow4 {
		public PageEditorWindow() : base(new ViewOptions()) {}
		public PageEditorWindow(ViewOptions options) : base(options) => SelectPage(0);
		public override void SetEnabled(bool enabled) {
			Enabled = false;
		}
		/// <summary>
		/// Holds only the items of the page ShowPage last built, keyed by Id, so OnSelectionChanged
		/// can only look up controls from the visible page.
		/// </summary>
		private RecordMap<string, PageItem> itemsById;
		private ScrollHost scrollHost;
		public GridTable Layout2;
		private HBox hbox;
		private VBox vbox;
		/// <summary>
		/// Maps each page key, which is also shown as the page button's text, to that page's items
		/// in display order.
		/// </summary>
		public RecordMap<string, List<PageItem>> Pages = new RecordMap<string, List<PageItem>>();
		private object syncRoot = new object();
		public virtual void SetPages(RecordMap<string, List<PageItem>> pages) {
			lock (syncRoot) {
				Pages = pages; // thread safety
			}
		}
		/// <summary>
		/// Replaces all existing pages with the records loaded for level, prop and lat rather than
		/// adding to them.
		/// </summary>
		public virtual void AddPage(int level, TextValue prop, TextValue lat) {
			lock (syncRoot) {
				Pages.Clear();
				Pages.PutAll(RecordLoader.LoadRecords(level, prop, lat));
			}
		}
		/// <summary>
		/// Searches every page in turn and returns the first item whose Id matches, or null if none
		/// does.
		/// </summary>
		public virtual PageItem FindPage(string id) {
			foreach (var langTree in Pages.EntrySet()) {
				foreach (var loc in langTree.Value) {
					if (string.Equals(loc.Id, id))
						return loc;
				}
			}
			return null;
		}
		/// <summary>
		/// Calls Resolve on every item of every page.
		/// </summary>
		public void ResetItems() {
			foreach (var langTree in Pages.EntrySet())
				foreach (var loc in langTree.Value)
					loc.Resolve();
		}
		public virtual void OnSelectionChanged(object sender, EventArgs args) {
			string key = null;
			object value;
			SettingsStore store = RecordLoader.GetSettingsStore(this);
			var snapshot = store.CreateSnapshot();
			// The chosen text is found in Lines, and the same index picks the stored value from
			// Items, so the two lists must stay parallel. For example, with Lines "Low","High" and
			// Items "1","2", choosing "High" gives index 1 and stores "2".
			if (sender is CustomComboBox) {
				CustomComboBox combo = (CustomComboBox)sender;
				string text = combo.ActiveText;
				key = (string)combo.GetSelectedValue();
				int index = itemsById.Get(key).Lines.IndexOf(text);
				value = itemsById.Get(key).Items[index];
				snapshot.StoreText((TextValue)key, (TextValue)(string)value);
				snapshot.SaveToStorage();
			} else if (sender is CheckButtonView) {
				CheckButtonView check = (CheckButtonView)sender;
				value = check.IsActive();
				key = (string)check.GetPayload();
				snapshot.StoreFlag((TextValue)key, (Flag)(bool)value);
				snapshot.SaveToStorage();
			}
			// Runs for any sender; for other sender types key stays null and nothing is stored
			// first.
			OnEntryChanged(store, (TextValue)key);
		}
		public virtual void OnEntryChanged(SettingsStore store, TextValue key) {
		}
		/// <summary>
		/// The left vbox of page buttons does not expand, while Layout2 takes the remaining width;
		/// only the first page key is shown during the loop.
		/// </summary>
		public override void OnPageChanged(int mode) {
			itemsById = new RecordMap<string, PageItem>();
			RecordLoader.GetSettingsStore(this);
			scrollHost = new ScrollHost(this);
			hbox = new HBox();
			vbox = new VBox();
			Layout2 = new GridTable(1, 1, false);
			hbox.PackStart(vbox, false, false, 0);
			hbox.PackStart(Layout2, true, true, 0);
			scrollHost.AddChild(hbox);
			int count = 0;
			foreach (var langTree in Pages.EntrySet()) {
				string lat = langTree.Key;
				ValueButton button = new ValueButton(this);
				button.WidthRequest = 250;
				button.HeightRequest = 50;
				button.ApplyText(lat);
				button.ApplyFont(10);
				// Carries the page key so OnPageButtonClicked can pass it back to ShowPage.
				button.Context = langTree.Key;
				button.Clicked += new EventHandler(OnPageButtonClicked);
				vbox.Add(button);
				if (count == 0)
					ShowPage(langTree.Key);
				count++;
			}
			MainPane.SetDefaultSize(1024, 600);
			MainPane.SetSizeRequest(1024, 600);
			Layout.Add(scrollHost);
		}
		public virtual void ShowPage(string lat) {
			Alignment alignment = null;
			itemsById = new RecordMap<string, PageItem>();
			SettingsStore store = RecordLoader.GetSettingsStore(this);
			List<PageItem> br = Pages.Get(lat);
			// Clears the previous page's widgets so that switching pages does not stack forms.
			while (Layout2.Children.Count() > 0)
				Layout2.Remove(Layout2.Children[0]);
			GridTable top = new GridTable(1, 1, false);
			top.RowSpacing = 20;
			Layout2.AttachFrame(top, 0, 0);
			// One row per item; i selects the row each item's cell is attached to.
			GridTable rows = new GridTable(br.Count, 1, false);
			rows.RowSpacing = 20;
			alignment = new Alignment(0, 0, 0, 0);
			alignment.Add(rows);
			top.AttachFrame(alignment, 0, 1);
			int i = 0;
			foreach (var tn in br) {
				itemsById.Put(tn.Id, tn);
				GridTable cell = new GridTable(1, 2, false);
				cell.ColumnSpacing = 20;
				cell.RowSpacing = 20;
				rows.AttachFrame(cell, 0, i);
				Label label = new Label();
				label.Text = tn.Title;
				label.LineWrap = true;
				label.LineWrapMode = Pango.WrapMode.Word;
				label.Selectable = true;
				label.ModifyFont(Pango.FontDescription.FromString(WidgetUtilities.ReadCachedString(null, 5, 752660945)));
				Label desc = new Label();
				desc.LineWrap = true;
				desc.LineWrapMode = Pango.WrapMode.Word;
				desc.Selectable = true;
				desc.Text = tn.Location;
				desc.ModifyFont(Pango.FontDescription.FromString(TreeModelBuilder.LookupString(lat, 601967297, 4)));
				GridTable header = new GridTable(2, 1, false);
				alignment = new Alignment(0, 1, 0, 0);
				alignment.Add(label);
				header.AttachFrame(alignment, 0, 0);
				alignment = new Alignment(0, 0, 0, 0);
				alignment.Add(desc);
				header.AttachFrame(alignment, 0, 1);
				cell.AttachFrame(header, 0, 0);
				// The stored text, with Template as the fallback, is looked up in Items, and that
				// index sets the combo's selection, which matches the Lines/Items pairing used in
				// OnSelectionChanged.
				if (tn.Source == default(RecordLoader.RecordKind)) {
					CustomComboBox n = new CustomComboBox(this, tn.Lines.ToArray());
					n.SetSelectedValue(tn.Id);
					tn.Data = n;
					tn.Caption = desc;
					string j = store.GetText(tn.Id, (TextValue)tn.Template).ToString();
					int t = tn.Items.IndexOf(j);
					n.SelectedIndex = t;
					tn.Context = cell;
					n.Changed += new EventHandler(OnSelectionChanged);
					Alignment p = new Alignment(1, 0.5f, 0, 0);
					p.Add(n);
					cell.AttachFrame(p, 1, 0);
				} else if (tn.Source == RecordLoader.RecordKind.Category) {
					// isDefault only matters when the store holds no flag for this Id yet.
					bool isDefault = string.Equals(tn.Template, ImageTreeView.ResolveString(null, 1363255047, lat, 6));
					bool active = (bool)store.GetFlag(tn.Id, (Flag)isDefault);
					CheckButtonView bm = new CheckButtonView(this);
					bm.SetActive(active);
					bm.ApplyState(bm.GetHashCode());
					bm.SetPayload(tn.Id);
					tn.Data = bm;
					tn.Context = cell;
					tn.Caption = desc;
					bm.Clicked += new EventHandler(OnSelectionChanged);
					Alignment p = new Alignment(1, 0.5f, 0, 0);
					p.Add(bm);
					cell.AttachFrame(p, 1, 0);
				} else if (tn.Source == RecordLoader.RecordKind.Gist) {
					ValueButton tn2 = new ValueButton(this);
					tn2.ApplyText(WidgetUtilities.ReadCachedString(null, 0, 752660986));
					tn2.NotifyChanged(tn2.GetHashCode());
					tn2.SetPayload(tn.Id);
					tn.Data = tn2;
					// Clicks on this button go to the item's own OnEvent instead of
					// OnSelectionChanged, so this handler stores nothing.
					tn2.Clicked += new EventHandler(tn.OnEvent);
					tn.Context = cell;
					tn.Metadata = tn2;
					tn.Caption = desc;
					Alignment p = new Alignment(1, 0.5f, 0, 0);
					p.Add(tn2);
					cell.AttachFrame(p, 1, 0);
				}
				i++;
			}
			// Newly attached widgets stay hidden until ShowAll is called.
			Layout2.ShowAll();
		}
		private void OnPageButtonClicked(object sender, EventArgs args) {
			ValueButton b = (ValueButton)sender;
			ShowPage((string)b.Context);
		}
		public void ClearLayout() { }
		[System.Security.SecuritySafeCritical]
		internal static void SetHeight<T0>(T0 widget, int height, int key1, int key2) where T0 : Widget {
			// Sets the requested height of the given widget.
			widget.HeightRequest = height;
		}
	}
}
