using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Interop;

// The entries of the folder and file chooser (ItemViewer, FolderView): files, folders and the
// storage roots they sit on.
namespace App.Pages
{
	/// <summary>
	/// An entry of the folder and file chooser: a file, a folder or a storage root (the role of the
	/// Java File the chooser was written against).
	/// </summary>
	public partial interface INode
	{
		/// <summary>The path as given.</summary>
		Resource GetAttribute();

		/// <summary>The full path.</summary>
		Resource GetOwner();

		/// <summary>The last part of the path; for a root, the whole path.</summary>
		Resource GetTitle();

		/// <summary>The path of the folder above, or null for a root.</summary>
		string GetDescription();

		/// <summary>The folder above, or null for a root.</summary>
		INode GetParent();

		/// <summary>The entries of a folder, folders first, each group by name; null for a file or an unreadable folder.</summary>
		INode[] GetChildren();

		/// <summary>The time of the last change in milliseconds since 1970 (UTC).</summary>
		long GetCreatedAt();

		/// <summary>The length of a file in bytes; 0 for a folder.</summary>
		long GetSize();

		/// <summary>The number of entries of a folder; 0 for a file or an unreadable folder.</summary>
		int GetIndex();

		/// <summary>The picture to show for the entry at that size: the path of an image file, else null.</summary>
		object GetItem(int size);

		/// <summary>True for a folder with at least one entry.</summary>
		bool HasChildren();

		/// <summary>True for a path without a last part (such as "/").</summary>
		bool IsEmpty();

		/// <summary>True for a folder.</summary>
		bool IsReadOnly();

		/// <summary>True for the root of a mounted storage (a drive).</summary>
		bool IsRoot();

		/// <summary>True when the entry exists and can be listed or read (a storage that is mounted).</summary>
		bool IsVisible();

		/// <summary>True when the entry was locked with SetLocked, or cannot be written.</summary>
		bool IsLocked();

		/// <summary>True when the entry exists but cannot be read (a storage that is not ready).</summary>
		bool IsDirty();

		/// <summary>True when nothing exists at the path any more (a storage that was removed).</summary>
		bool IsModified();

		void SetExpanded(bool expanded);

		void SetLocked(bool locked);
	}

	/// <summary>
	/// An entry of the chooser on the file system (java.io.File).
	/// </summary>
	public partial class NodeWrapper : INode
	{
		private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp" };

		private readonly string path;
		private bool locked;

		/// <summary>Whether the entry is shown opened in the chooser.</summary>
		public bool Expanded;

		public NodeWrapper(Resource path)
		{
			this.path = (string)path ?? "";
		}

		public Resource GetAttribute()
		{
			return path;
		}

		public Resource GetOwner()
		{
			return Path.GetFullPath(path.Length == 0 ? "." : path);
		}

		public Resource GetTitle()
		{
			string name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
			return string.IsNullOrEmpty(name) ? path : name;
		}

		public string GetDescription()
		{
			if (path.Length == 0)
			{
				return null;
			}
			string full = Path.GetFullPath(path);
			if (full.Length > 1)
			{
				full = full.TrimEnd(Path.DirectorySeparatorChar);
			}
			return Path.GetDirectoryName(full);
		}

		public INode GetParent()
		{
			string parent = GetDescription();
			return parent == null ? null : new NodeWrapper(parent);
		}

		public INode[] GetChildren()
		{
			if (!Directory.Exists(path))
			{
				return null;
			}
			try
			{
				IEnumerable<string> folders = Directory.GetDirectories(path).OrderBy(entry => entry, StringComparer.CurrentCultureIgnoreCase);
				IEnumerable<string> files = Directory.GetFiles(path).OrderBy(entry => entry, StringComparer.CurrentCultureIgnoreCase);
				return folders.Concat(files).Select(entry => (INode)new NodeWrapper(entry)).ToArray();
			}
			catch (IOException)
			{
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				return null;
			}
		}

		public long GetCreatedAt()
		{
			DateTime changed;
			if (File.Exists(path))
			{
				changed = File.GetLastWriteTimeUtc(path);
			}
			else if (Directory.Exists(path))
			{
				changed = Directory.GetLastWriteTimeUtc(path);
			}
			else
			{
				return 0L;
			}
			return (long)(changed - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}

		public long GetSize()
		{
			return File.Exists(path) ? new FileInfo(path).Length : 0L;
		}

		public int GetIndex()
		{
			try
			{
				return Directory.Exists(path) ? Directory.GetFileSystemEntries(path).Length : 0;
			}
			catch (IOException)
			{
				return 0;
			}
			catch (UnauthorizedAccessException)
			{
				return 0;
			}
		}

		public object GetItem(int size)
		{
			if (size <= 0 || !File.Exists(path))
			{
				return null;
			}
			string extension = Path.GetExtension(path).ToLowerInvariant();
			return Array.IndexOf(ImageExtensions, extension) >= 0 ? (Resource)path : null;
		}

		public bool HasChildren()
		{
			return GetIndex() > 0;
		}

		public bool IsEmpty()
		{
			return path.Length > 0 && string.IsNullOrEmpty(Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar)));
		}

		public bool IsReadOnly()
		{
			return Directory.Exists(path);
		}

		public bool IsRoot()
		{
			if (!Directory.Exists(path))
			{
				return false;
			}
			string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				if (string.Equals(drive.RootDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar), full, StringComparison.Ordinal))
				{
					return true;
				}
			}
			return full.Length == 0;
		}

		public bool IsVisible()
		{
			try
			{
				if (Directory.Exists(path))
				{
					Directory.GetFileSystemEntries(path);
					return true;
				}
				return File.Exists(path);
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}

		public bool IsLocked()
		{
			if (locked)
			{
				return true;
			}
			if (File.Exists(path))
			{
				return (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
			}
			return false;
		}

		public bool IsDirty()
		{
			return (File.Exists(path) || Directory.Exists(path)) && !IsVisible();
		}

		public bool IsModified()
		{
			return !File.Exists(path) && !Directory.Exists(path);
		}

		public void SetExpanded(bool expanded)
		{
			Expanded = expanded;
		}

		public void SetLocked(bool locked)
		{
			this.locked = locked;
		}

		public override bool Equals(object other)
		{
			NodeWrapper node = other as NodeWrapper;
			return node != null && node.path == path;
		}

		public override int GetHashCode()
		{
			return path.GetHashCode();
		}

		public override string ToString()
		{
			return path;
		}
	}
}
