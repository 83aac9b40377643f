using System.IO;
using System.Security;

namespace App.Core
{
	/// <summary>
	/// A file path: the streams and writers open it, the data layer asks whether it exists.
	/// </summary>
	public class PathInfo
	{
		private readonly string path;

		public PathInfo(string path)
		{
			this.path = path;
		}

		public PathInfo(TextValue path)
		{
			this.path = (string)path;
		}

		public string GetPath()
		{
			return path;
		}

		/// <summary>
		/// True when the file exists.
		/// </summary>
		public bool b()
		{
			return File.Exists(path);
		}

		public string g()
		{
			return path;
		}

		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string ResolveText(int id, object first, object second, int offset)
		{
			return string.Join("_", "ResolveText", id ^ offset);
		}

		[SecuritySafeCritical]
		internal static string TrimValue<T0>(T0 value, int key, int check) where T0 : class
		{
			return ((string)(object)value).Trim();
		}
	}
}
