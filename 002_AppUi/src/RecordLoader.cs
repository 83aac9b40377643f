using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using App.Core;

namespace App.Ui
{
	/// <summary>
	/// Where the settings live, and the settings pages read from a records file.
	/// </summary>
	public class RecordLoader
	{
		/// <summary>
		/// How an entry is edited: a list to choose from, a check box, or an action button.
		/// </summary>
		public enum RecordKind
		{
			Choice,
			Category,
			Gist
		}

		/// <summary>
		/// The settings file that SettingsStore reads and writes.
		/// </summary>
		public static string FilePath = Path.Combine(ResourceItem.BasePath, "settings.json");

		/// <summary>
		/// The bundled defaults, copied to FilePath on first use.
		/// </summary>
		public static string ResourceName = Path.Combine(ResourceItem.BasePath, "settings.default.json");

		public static SettingsStore GetSettingsStore(AppContext2 provider)
		{
			SettingsStore store = new SettingsStore();
			store.LoadFromStorage();
			return store;
		}

		/// <summary>
		/// Reads the records of page lat (of every page when lat is null) whose level is at most
		/// level from the XML file prop: &lt;record page kind id title summary default entries
		/// values level/&gt;, entries and values one per line.
		/// </summary>
		public static RecordMap<string, List<PageItem>> LoadRecords(int level, TextValue prop, TextValue lat)
		{
			RecordMap<string, List<PageItem>> pages = new RecordMap<string, List<PageItem>>();
			using (XmlReader reader = XmlReader.Create((string)prop))
			{
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "record")
						continue;
					string page = reader.GetAttribute("page");
					if ((lat != null && page != (string)lat) || int.Parse(reader.GetAttribute("level") ?? "0") > level)
						continue;
					RecordKind kind = (RecordKind)Enum.Parse(typeof(RecordKind), reader.GetAttribute("kind"));
					PageItem item = new PageItem(kind, reader.GetAttribute("id"), reader.GetAttribute("title"), reader.GetAttribute("summary"), reader.GetAttribute("default"), reader.GetAttribute("entries"), reader.GetAttribute("values"), page, "");
					if (!pages.ContainsKey(page))
						pages.Put(page, new List<PageItem>());
					pages.Get(page).Add(item);
				}
			}
			return pages;
		}
	}
}
