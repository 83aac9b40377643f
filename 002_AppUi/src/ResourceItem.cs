using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace App.Core
{
	/// <summary>
	/// The program's resources: its folders, the image file of each drawable id, and lookups.
	/// </summary>
	public class ResourceItem
	{
		/// <summary>
		/// The program's folder; relative names resolve against it.
		/// </summary>
		public static readonly string BasePath = AppDomain.CurrentDomain.BaseDirectory;

		public static readonly string ImageFolder = Path.Combine(BasePath, "images") + Path.DirectorySeparatorChar;

		/// <summary>
		/// The folder of the icons and pictures.
		/// </summary>
		public static readonly string s = ImageFolder;

		/// <summary>
		/// The image file of each drawable id of WidgetHelpers.drawable.
		/// </summary>
		public static readonly App.Ui.RecordMap<int, TextValue> g = new App.Ui.RecordMap<int, TextValue>();

		static ResourceItem()
		{
			foreach (FieldInfo field in typeof(App.Ui.WidgetHelpers.drawable).GetFields())
				g.Put((int)field.GetValue(null), ImageFolder + field.Name + ".png");
		}

		public static object GetString(int id)
		{
			return (string)g.c(id);
		}

		/// <summary>
		/// The text stored under name, or the fallback.
		/// </summary>
		public object r(string name, TextValue fallback)
		{
			object value = ConfigLoader.ObjectCache.Get(name);
			return value is string ? (TextValue)(string)value : fallback;
		}

		public class Parser
		{
			public static List<string> SplitLines(string text)
			{
				return new List<string>(text.Split('\n'));
			}
		}

		public class yb
		{
		}
	}
}
