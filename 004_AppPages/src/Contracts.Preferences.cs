using System;
using System.Collections.Generic;
using App.Core;

// The Android preferences on the program's settings store: SharedPreferences and its Editor
// (HandleSource, HandleSource.Handle), PreferenceManager (cc, SettingsStore) and the rows of a
// settings window (ITextTarget).
namespace Contracts
{
	/// <summary>
	/// The Android SharedPreferences on App.Ui.SettingsStore: flags and texts under text keys, kept
	/// in the store's JSON file (loaded once, written at every commit). There is one for the whole
	/// program (Shared). Reads and writes may come from any thread. Listeners hear of every key
	/// whose value a commit changed, on the GTK main thread.
	/// </summary>
	public partial class HandleSource : App.Ui.SettingsStore
	{
		private static readonly object creationLock = new object();

		private static HandleSource shared;

		private readonly List<Action<HandleSource, Resource>> listeners = new List<Action<HandleSource, Resource>>();

		/// <summary>The preferences of the program (getDefaultSharedPreferences).</summary>
		public static HandleSource Shared
		{
			get
			{
				lock (creationLock)
				{
					if (shared == null)
					{
						HandleSource created = new HandleSource();
						created.Reload();
						shared = created;
					}
					return shared;
				}
			}
		}

		/// <summary>
		/// Reads the JSON file again (the store's defaults file when there is none yet). A file that
		/// cannot be read leaves the values as they were.
		/// </summary>
		internal void Reload()
		{
			lock (this)
			{
				try
				{
					LoadFromStorage();
				}
				catch (Exception error)
				{
					ErrorLogger.Log(error);
				}
			}
		}

		/// <summary>The flag under the key, or def when there is none (getBoolean).</summary>
		public Flag l(string key, Flag def)
		{
			lock (this)
			{
				return GetFlag(key, def);
			}
		}

		public Flag GetBoolean(string key, Flag def)
		{
			return l(key, def);
		}

		/// <summary>
		/// The flag under the key, or def when there is none: a read, it stores nothing (the
		/// notices that are shown once read it with true and store false when dismissed).
		/// </summary>
		public Flag Put(string key, Flag def)
		{
			return l(key, def);
		}

		/// <summary>The text under the key, or def when there is none (getString).</summary>
		public Resource v(string key, Resource def)
		{
			lock (this)
			{
				return GetText(key, def);
			}
		}

		public Resource GetString(string key, Resource def)
		{
			return v(key, def);
		}

		public Resource Get(string key, Resource def)
		{
			return v(key, def);
		}

		/// <summary>True when the key holds a flag or a text (contains).</summary>
		public bool Contains(string key)
		{
			lock (this)
			{
				return key != null && (dataBool.ContainsKey(key) || (dataStr.ContainsKey(key) && dataStr[key] != null));
			}
		}

		/// <summary>A new editor (edit): its changes take effect at Commit.</summary>
		public Handle Edit()
		{
			return new Handle(this);
		}

		/// <summary>
		/// Adds a listener (registerOnSharedPreferenceChangeListener); it hears of every key whose
		/// value a commit changed. A listener added twice is told twice.
		/// </summary>
		public void RegisterChangeListener(Action<HandleSource, Resource> listener)
		{
			if (listener == null)
			{
				return;
			}
			lock (listeners)
			{
				listeners.Add(listener);
			}
		}

		/// <summary>Removes a listener (unregisterOnSharedPreferenceChangeListener).</summary>
		public void UnregisterChangeListener(Action<HandleSource, Resource> listener)
		{
			lock (listeners)
			{
				listeners.Remove(listener);
			}
		}

		/// <summary>
		/// Writes the changes of an editor: the file is read again (so that changes made by others
		/// are kept), the changes applied and the file written; then the listeners hear of each key
		/// whose value changed.
		/// </summary>
		internal bool Apply(Dictionary<string, bool> flags, Dictionary<string, string> texts)
		{
			List<string> changed = new List<string>();
			bool written;
			lock (this)
			{
				Reload();
				foreach (KeyValuePair<string, bool> entry in flags)
				{
					bool old;
					if (!dataBool.TryGetValue(entry.Key, out old) || old != entry.Value)
					{
						changed.Add(entry.Key);
					}
					dataBool[entry.Key] = entry.Value;
				}
				foreach (KeyValuePair<string, string> entry in texts)
				{
					string old;
					if (!dataStr.TryGetValue(entry.Key, out old) || old != entry.Value)
					{
						changed.Add(entry.Key);
					}
					dataStr[entry.Key] = entry.Value;
				}
				try
				{
					SettingsSnapshot snapshot = CreateSnapshot();
					snapshot.SaveToStorage();
					written = true;
				}
				catch (Exception error)
				{
					ErrorLogger.Log(error);
					written = false;
				}
			}
			if (changed.Count > 0)
			{
				List<Action<HandleSource, Resource>> targets;
				lock (listeners)
				{
					targets = new List<Action<HandleSource, Resource>>(listeners);
				}
				if (targets.Count > 0)
				{
					EventRouter.RunOnGtkThread(() =>
					{
						foreach (string key in changed)
						{
							foreach (Action<HandleSource, Resource> listener in targets)
							{
								listener(this, (Resource)key);
							}
						}
					});
				}
			}
			return written;
		}

		/// <summary>
		/// The Android SharedPreferences.Editor on App.Ui.SettingsStore.SettingsSnapshot: it
		/// collects flags and texts and writes them at Commit (qh).
		/// </summary>
		public partial class Handle : SettingsSnapshot
		{
			private readonly HandleSource owner;

			internal Handle(HandleSource owner)
			{
				this.owner = owner;
				dataBool = new Dictionary<string, bool>();
				dataStr = new Dictionary<string, string>();
			}

			/// <summary>Stores a text under the key (putString); a null text removes it.</summary>
			public Handle r(Resource key, Resource value)
			{
				StoreText(key, value);
				return this;
			}

			public Handle SetValue(Resource key, Resource value)
			{
				return r(key, value);
			}

			public Handle PutString(Resource key, Resource value)
			{
				return r(key, value);
			}

			/// <summary>Stores a flag under the key (putBoolean).</summary>
			public Handle i(Resource key, Flag value)
			{
				StoreFlag(key, value);
				return this;
			}

			public Handle SetFlag(Resource key, Flag value)
			{
				return i(key, value);
			}

			public Handle PutFlag(Resource key, Flag value)
			{
				return i(key, value);
			}

			public Handle PutBoolean(Resource key, Flag value)
			{
				return i(key, value);
			}

			/// <summary>Writes the changes (commit); true when the file was written.</summary>
			public bool qh()
			{
				Dictionary<string, bool> flags = new Dictionary<string, bool>(dataBool);
				Dictionary<string, string> texts = new Dictionary<string, string>(dataStr);
				dataBool.Clear();
				dataStr.Clear();
				return owner.Apply(flags, texts);
			}

			public bool Commit()
			{
				return qh();
			}

			public bool Apply()
			{
				return qh();
			}
		}
	}

	/// <summary>
	/// The Android PreferenceManager as the settings dialogs use it.
	/// </summary>
	public static partial class SettingsStore
	{
		/// <summary>The preferences of the program (getDefaultSharedPreferences).</summary>
		public static HandleSource Of(Interop.Context2 context)
		{
			return HandleSource.Shared;
		}
	}

	/// <summary>
	/// The Android PreferenceManager.
	/// </summary>
	public partial class cc
	{
		/// <summary>The kinds of preference row: a list to choose from, a flag, an action.</summary>
		public enum gv
		{
			List,
			Toggle,
			Action
		}

		/// <summary>The preferences of the program (getDefaultSharedPreferences).</summary>
		public static HandleSource la(Interop.Context2 context)
		{
			return HandleSource.Shared;
		}
	}

	/// <summary>
	/// A preference row of a settings window (Preference) on App.Ui.PageItem: key (Id), title,
	/// summary (Location), default (Template), the entries shown (Lines) and the values stored
	/// (Items). BuildRow makes its widgets, like PageEditorWindow does for a PageItem: a list row
	/// is a SpeedSelector, a flag row a CheckControl, an action row a ButtonControl. A change is
	/// committed to HandleSource.Shared (so the page's change listener hears of it), then the row's
	/// click handler (em) runs.
	/// </summary>
	public partial class ITextTarget : App.Ui.PageItem
	{
		/// <summary>The kind of the row.</summary>
		public readonly cc.gv Kind;

		private bool hidden;

		private bool handlerSet;

		/// <summary>The widget of the whole row (null until BuildRow).</summary>
		public Gtk.Widget Widget;

		/// <summary>The control of the row: a SpeedSelector, a CheckControl or a ButtonControl.</summary>
		public object Control;

		/// <summary>The view of an action row: its ButtonControl (null for other kinds).</summary>
		public object y;

		public ITextTarget(cc.gv kind, string key, string title, string summary, string defaultValue, string entries, string entryValues, string packageName, string className)
			: base(RecordKindOf(kind), key, title, summary, defaultValue, entries, entryValues, packageName, className)
		{
			Kind = kind;
		}

		/// <summary>The record kinds of App.Ui for the row kinds: Choice, Category (a flag), Gist (an action).</summary>
		private static App.Ui.RecordLoader.RecordKind RecordKindOf(cc.gv kind)
		{
			if (kind == cc.gv.Toggle)
			{
				return App.Ui.RecordLoader.RecordKind.Category;
			}
			if (kind == cc.gv.Action)
			{
				return App.Ui.RecordLoader.RecordKind.Gist;
			}
			return App.Ui.RecordLoader.RecordKind.Choice;
		}

		/// <summary>The key of the row.</summary>
		public string Key
		{
			get
			{
				return Id;
			}
		}

		/// <summary>A hidden row is not shown; hiding a built row hides its widget.</summary>
		public bool Hidden
		{
			get
			{
				return hidden;
			}
			set
			{
				hidden = value;
				if (Widget != null)
				{
					EventData.SetVisibility(Widget, value ? EventData.n : EventData.i);
				}
			}
		}

		/// <summary>The summary under the title (setSummary).</summary>
		public void ee(string summary)
		{
			EventRouter.RunOnGtkThread(() => SetLabel(summary));
		}

		public void SetSummary(string summary)
		{
			ee(summary);
		}

		/// <summary>The click handler of the row (setOnPreferenceClickListener), replacing the one before.</summary>
		public void em(ControlHandlerInfo handler)
		{
			SetEventHandler(handler);
			handlerSet = handler != null;
		}

		private void RaiseClicked()
		{
			if (handlerSet)
			{
				OnEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Makes the widgets of the row: the title and, under it, the summary, with the control on
		/// the right. The control shows the stored value (the default when there is none). A row
		/// built before is replaced.
		/// </summary>
		public Gtk.Widget BuildRow(Interop.Context2 context)
		{
			Provider = context;
			Gtk.HBox row = new Gtk.HBox(false, 12);
			row.BorderWidth = 6;
			Gtk.VBox texts = new Gtk.VBox(false, 2);
			Gtk.Label title = new Gtk.Label();
			title.Markup = "<b>" + GLib.Markup.EscapeText(Title ?? string.Empty) + "</b>";
			title.Xalign = 0f;
			title.LineWrap = true;
			Caption = new Gtk.Label(Location ?? string.Empty);
			// The summary is plain text: an underscore in it is shown, not taken as a mnemonic.
			Caption.UseUnderline = false;
			Caption.Xalign = 0f;
			Caption.LineWrap = true;
			Caption.LineWrapMode = Pango.WrapMode.WordChar;
			texts.PackStart(title, false, false, 0);
			texts.PackStart(Caption, false, false, 0);
			row.PackStart(texts, true, true, 0);
			Gtk.Widget control;
			if (Kind == cc.gv.List)
			{
				SpeedSelector selector = new SpeedSelector(context);
				selector.SetItems(Lines);
				selector.SetSelectedValue(Id);
				Data = selector;
				// PageItem.Resolve selects the row of the stored value (the default when none).
				Resolve();
				selector.Changed += OnSelectorChanged;
				control = selector;
			}
			else if (Kind == cc.gv.Toggle)
			{
				CheckControl check = new CheckControl(context);
				check.SetPayload(Id);
				bool initial = string.Equals(Template, "true", StringComparison.OrdinalIgnoreCase);
				check.SetActive((bool)HandleSource.Shared.l(Id, (Flag)initial));
				Data = check;
				check.Toggled += OnCheckToggled;
				control = check;
			}
			else
			{
				ButtonControl button = new ButtonControl(context);
				button.SetLabel(Title ?? string.Empty);
				button.SetPayload(Id);
				Data = button;
				Metadata = button;
				y = button;
				button.Clicked += (sender, args) => RaiseClicked();
				control = button;
			}
			Control = control;
			Gtk.Alignment place = new Gtk.Alignment(1f, 0.5f, 0f, 0f);
			place.Add(control);
			row.PackStart(place, false, false, 0);
			Widget = row;
			row.ShowAll();
			if (hidden)
			{
				EventData.SetVisibility(row, EventData.n);
			}
			return row;
		}

		private void OnSelectorChanged(object sender, EventArgs args)
		{
			SpeedSelector selector = (SpeedSelector)sender;
			int index = selector.Active;
			if (index < 0 || Items == null || index >= Items.Count)
			{
				return;
			}
			HandleSource.Shared.Edit().SetValue(Id, Items[index]).Commit();
			RaiseClicked();
		}

		private void OnCheckToggled(object sender, EventArgs args)
		{
			HandleSource.Shared.Edit().SetFlag(Id, (Flag)((CheckControl)sender).Active).Commit();
			RaiseClicked();
		}

		/// <summary>
		/// A click handler given to a preference row (OnPreferenceClickListener), on
		/// App.Ui.PageItem.EventForwarder: the sender is the row.
		/// </summary>
		public partial class ControlHandlerInfo : App.Ui.PageItem.EventForwarder
		{
			public ControlHandlerInfo(EventHandler handler) : base(handler)
			{
			}
		}
	}
}
