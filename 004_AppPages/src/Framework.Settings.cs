using System;
using System.Collections.Generic;
using App.Core;
using Interop;

namespace Contracts
{
	/// <summary>
	/// The Android PreferenceActivity: a window of preference rows, one section at a time. The
	/// rows (ITextTarget) are the program's settings (Latches.BuildSections); they exist from the
	/// constructor on, so that rows can be found and hidden at once, and get their widgets when
	/// the window is created. A section button on the left shows its rows on the right (c, then
	/// Reload). The window listens to the preferences while it is open: a change stored by any
	/// code calls g(store, key). Life-cycle chains: create: OnCreate → Load → o; resume:
	/// OnShow → h; options menu: y(menu) → CanHandle.
	/// </summary>
	public partial class SettingsPageBase : Context
	{
		/// <summary>The sections (title → rows), in the order of the settings.</summary>
		private Accessor<string, List<ITextTarget>> sections;

		/// <summary>The section titles, in order.</summary>
		private readonly List<string> titles = new List<string>();

		private Gtk.VBox sectionButtons;

		private Gtk.VBox rowBox;

		private string currentSection;

		private string baseTitle;

		private Action<HandleSource, Resource> listener;

		public SettingsPageBase()
		{
			LoadSections();
		}

		public SettingsPageBase(ConfigSource source) : base(source)
		{
			LoadSections();
		}

		private void LoadSections()
		{
			sections = CreateSections();
			titles.Clear();
			foreach (string title in sections.GetKeys())
			{
				titles.Add(title);
			}
		}

		/// <summary>
		/// The sections and rows of the window (addPreferencesFromResource), made once from the
		/// constructor: the program's settings (Latches.BuildSections). A page with rows of its
		/// own gives them here; this runs before the page's own constructor body.
		/// </summary>
		protected virtual Accessor<string, List<ITextTarget>> CreateSections()
		{
			return App.Pages.Latches.BuildSections(this, (Resource)typeof(App.Pages.Latches).Namespace, (Resource)GetType().Name);
		}

		// create

		public override void OnCreate(ActionParams saved)
		{
			Load(saved);
		}

		public virtual void Load(ActionParams parameters)
		{
			o(parameters);
		}

		/// <summary>
		/// Builds the window: the section buttons, the rows of the first section, and the listener
		/// on the preferences.
		/// </summary>
		public virtual void o(ActionParams parameters)
		{
			base.OnCreate(parameters);
			MarkContentSet();
			baseTitle = Shell.Title;
			Gtk.HBox box = new Gtk.HBox(false, 6);
			sectionButtons = new Gtk.VBox(false, 2);
			for (int index = 0; index < titles.Count; index++)
			{
				int section = index;
				// The title is plain text: an underscore in it is shown, not taken as a mnemonic.
				Gtk.Button button = new Gtk.Button();
				button.Label = titles[index] ?? string.Empty;
				button.Clicked += (sender, args) => c(section);
				sectionButtons.PackStart(button, false, false, 0);
			}
			// One section needs no buttons to choose it.
			sectionButtons.NoShowAll = titles.Count < 2;
			box.PackStart(sectionButtons, false, false, 0);
			rowBox = new Gtk.VBox(false, 4);
			Gtk.ScrolledWindow scroller = new Gtk.ScrolledWindow();
			scroller.SetPolicy(Gtk.PolicyType.Never, Gtk.PolicyType.Automatic);
			scroller.AddWithViewport(rowBox);
			box.PackStart(scroller, true, true, 0);
			SetContent(box);
			listener = (store, key) => OnStoredChange(store, key);
			HandleSource.Shared.RegisterChangeListener(listener);
			Reload(null);
		}

		private void OnStoredChange(HandleSource store, Resource key)
		{
			if (IsFinished)
			{
				return;
			}
			try
			{
				g(store, key);
			}
			catch (Exception error)
			{
				LogWriterHost.ReportFailure(error, "preference change of " + GetType().Name);
			}
		}

		protected override void OnFinish()
		{
			if (listener != null)
			{
				HandleSource.Shared.UnregisterChangeListener(listener);
				listener = null;
			}
			base.OnFinish();
		}

		// resume

		public override void OnShow()
		{
			h();
		}

		public virtual void h()
		{
			base.OnShow();
		}

		// sections and rows

		/// <summary>
		/// A section button was chosen: the rows of the section with that index are shown.
		/// </summary>
		public virtual void c(int value)
		{
			if (value >= 0 && value < titles.Count)
			{
				Reload(titles[value]);
			}
		}

		/// <summary>
		/// Shows the rows of the section with that title (null or an unknown title: the section
		/// shown before, else the first), making their widgets again.
		/// </summary>
		public virtual void Reload(string e)
		{
			if (rowBox == null)
			{
				return;
			}
			string section = e != null && titles.Contains(e) ? e : currentSection ?? (titles.Count > 0 ? titles[0] : null);
			currentSection = section;
			foreach (Gtk.Widget child in rowBox.Children)
			{
				rowBox.Remove(child);
			}
			List<ITextTarget> rows = section == null ? null : sections.Get(section);
			if (rows != null)
			{
				foreach (ITextTarget row in rows)
				{
					rowBox.PackStart(row.BuildRow(this), false, false, 0);
				}
			}
			rowBox.Show();
		}

		/// <summary>
		/// A stored preference changed (onSharedPreferenceChanged): the row of the key, when it is
		/// on screen, shows the stored value again.
		/// </summary>
		public virtual void g(HandleSource source, Resource key)
		{
			ITextTarget row = key == null ? null : FindPreference((string)key);
			if (row != null && row.Widget != null && row.Kind == cc.gv.List)
			{
				row.Resolve();
			}
		}

		/// <summary>The row with the key, in any section, or null (findPreference).</summary>
		public ITextTarget FindPreference(string key)
		{
			if (key == null || sections == null)
			{
				return null;
			}
			foreach (string title in titles)
			{
				List<ITextTarget> rows = sections.Get(title);
				if (rows == null)
				{
					continue;
				}
				foreach (ITextTarget row in rows)
				{
					if (row != null && string.Equals(row.Key, key))
					{
						return row;
					}
				}
			}
			return null;
		}

		public ITextTarget oo(string key)
		{
			return FindPreference(key);
		}

		/// <summary>
		/// Shows a subtitle after the window title; null shows the title alone.
		/// </summary>
		public void SetSubtitle(Resource subtitle)
		{
			if (baseTitle == null)
			{
				baseTitle = Shell.Title;
			}
			string text = (object)subtitle == null ? null : (string)subtitle;
			if (string.IsNullOrEmpty(baseTitle))
			{
				Shell.Title = text ?? string.Empty;
			}
			else
			{
				Shell.Title = text == null ? baseTitle : baseTitle + " - " + text;
			}
		}

		// options menu

		public override Flag y(IRefreshable menu)
		{
			return CanHandle(menu);
		}

		public virtual Flag CanHandle(IRefreshable e)
		{
			return base.y(e);
		}
	}
}
