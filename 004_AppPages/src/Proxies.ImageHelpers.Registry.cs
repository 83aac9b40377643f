using System;
using System.Collections.Generic;
using System.IO;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The file type index of the lists: for each file extension, its MIME type. It is read once
	/// from the raw resource ResponseHelpers.raw.mimetypes (lines "type/subtype ext1 ext2 ...",
	/// the format of mime.types; "#" starts a comment) by Initialize, and handed out by
	/// GetInstance. The lists take their icon by extension from it (entries) and note which kinds
	/// of file they show (groups).
	/// </summary>
	internal partial class ImageHelpers
	{
		private static ImageHelpers instance;

		/// <summary>The entries of the index, by lower-case extension without the dot.</summary>
		internal readonly ResourceIndex.EntryTable entries = new ResourceIndex.EntryTable();

		/// <summary>The kinds of file ("image", "video", ...) the lists have shown.</summary>
		internal readonly ResourceIndex.GroupSet groups = new ResourceIndex.GroupSet();

		/// <summary>The index, or null before Initialize has run.</summary>
		internal static ImageHelpers GetInstance(Context2 context)
		{
			return instance;
		}

		/// <summary>
		/// Reads the index from the raw resource. A resource that cannot be read leaves an empty
		/// index (reported to the log), so lists show their generic icons.
		/// </summary>
		internal static void Initialize(Context2 context)
		{
			ImageHelpers index = new ImageHelpers();
			try
			{
				using (Stream stream = context.GetResources().OpenStream(ResponseHelpers.raw.mimetypes))
				using (StreamReader reader = new StreamReader(stream))
				{
					index.Read(reader);
				}
			}
			catch (Exception error)
			{
				App.Core.LogWriterHost.ReportFailure(error, "mime type index");
			}
			instance = index;
		}

		/// <summary>True when the text is null or empty.</summary>
		internal static bool IsEmpty(Resource text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// The MIME type of a file name, by its extension. An unknown extension gives null, or
		/// the generic "application/octet-stream" when force is set.
		/// </summary>
		internal Resource s(Resource name, Flag force)
		{
			Resource extension = WebFetcher2.NormalizePath(name);
			if (entries.ContainsKey(extension))
			{
				return entries.Get(extension).Type;
			}
			return (bool)force ? (Resource)"application/octet-stream" : null;
		}

		private void Read(TextReader reader)
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				int comment = line.IndexOf('#');
				if (comment >= 0)
				{
					line = line.Substring(0, comment);
				}
				string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length < 2 || parts[0].IndexOf('/') <= 0)
				{
					continue;
				}
				string type = parts[0].ToLowerInvariant();
				for (int index = 1; index < parts.Length; index++)
				{
					entries.Put(parts[index].TrimStart('.').ToLowerInvariant(), type);
				}
			}
		}
	}

	/// <summary>The entries and kinds of the file type index (ImageHelpers).</summary>
	internal static partial class ResourceIndex
	{
		/// <summary>One extension of the index: its MIME type and its kind (the part before "/").</summary>
		internal sealed partial class ResourceEntry
		{
			public readonly Resource Type;
			public readonly Resource Label;

			public ResourceEntry(string type)
			{
				Type = type;
				Label = type.Substring(0, type.IndexOf('/'));
			}
		}

		/// <summary>The entries by extension; reading is safe from any thread.</summary>
		internal sealed partial class EntryTable
		{
			private readonly Dictionary<string, ResourceEntry> entries = new Dictionary<string, ResourceEntry>(StringComparer.OrdinalIgnoreCase);

			/// <summary>Adds the extension; the first type given for an extension stays.</summary>
			internal void Put(string extension, string type)
			{
				lock (entries)
				{
					if (extension.Length > 0 && !entries.ContainsKey(extension))
					{
						entries.Add(extension, new ResourceEntry(type));
					}
				}
			}

			internal bool ContainsKey(Resource extension)
			{
				lock (entries)
				{
					return (object)extension != null && entries.ContainsKey((string)extension);
				}
			}

			internal bool Contains(Resource extension)
			{
				return ContainsKey(extension);
			}

			/// <summary>The entry of the extension; KeyNotFoundException when it has none.</summary>
			internal ResourceEntry Get(Resource extension)
			{
				lock (entries)
				{
					return entries[(string)extension];
				}
			}
		}

		/// <summary>The kinds of file seen, with the number of times each was shown.</summary>
		internal sealed partial class GroupSet
		{
			private readonly Dictionary<string, int> counts = new Dictionary<string, int>(StringComparer.Ordinal);

			/// <summary>Counts one more showing of the kind.</summary>
			internal void Touch(Resource label)
			{
				if ((object)label == null)
				{
					return;
				}
				lock (counts)
				{
					int count;
					counts.TryGetValue((string)label, out count);
					counts[(string)label] = count + 1;
				}
			}

			/// <summary>Notes the kind as seen, without counting a showing.</summary>
			internal void Include(Resource label)
			{
				if ((object)label == null)
				{
					return;
				}
				lock (counts)
				{
					if (!counts.ContainsKey((string)label))
					{
						counts.Add((string)label, 0);
					}
				}
			}
		}
	}
}
