using System;
using System.Collections.Generic;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The rows of the category page. Its preference screen (settings_main) is not in the source:
	/// what the code shows of it are the ten category keys that AddNotices looks up and
	/// GetSettingId maps to a settings page. Each becomes one row under its own key; the titles
	/// are hidden strings that are not in the source either, so a row shows its key.
	/// </summary>
	internal sealed partial class SettingsPage
	{
		/// <summary>
		/// The category keys, in the order of AddNotices (the same decoder entries).
		/// </summary>
		private static string[] CategoryKeys()
		{
			return new string[] {
				StringTable.DecodeString(typeof(CharMap), null, 422490580, 5),
				Dispatcher.StringTable.DecodeName(6, 450917281, null, null),
				StringDecoder3.DecodeString(817424902, 1, typeof(SettingsPage.SettingChangeHandler), 7L),
				StringDecoder.LookupSecondary(1, 1186527007, 25),
				StringTables.DecodeString(6, 59370303, '\u001A', 6),
				StringTable.DecodeString(typeof(hh), null, 422490567, 4),
				Dispatcher.StringTable.DecodeName(2, 450917270, null, null),
				StringDecoder3.DecodeString(817425022, 5, typeof(Helpers), 0L),
				StringDecoder.LookupSecondary(1, 1186526989, 31),
				StringTables.DecodeString(2, 59370255, '1', 8),
			};
		}

		/// <summary>
		/// One section with a row per category; a click on a row goes to the handler that
		/// AddSetting gives it.
		/// </summary>
		protected override Accessor<string, List<ITextTarget>> CreateSections()
		{
			var rows = new List<ITextTarget>();
			foreach (string key in CategoryKeys())
			{
				rows.Add(new ITextTarget(cc.gv.Action, key, key, null, null, null, null, typeof(SettingsPage).Namespace, GetType().Name));
			}
			var sections = new Accessor<string, List<ITextTarget>>();
			sections.b(string.Empty, rows);
			return sections;
		}
	}
}
