using System;
using System.IO;
using Interop;

// The names that the HTTP fetcher (WebFetcher.cs) takes from "using App.Pages.u".
namespace App.Pages.u
{
	/// <summary>
	/// The state of a fetch before anything went wrong: GetText gives its description.
	/// </summary>
	public partial class ErrorInfo : Exception
	{
		public ErrorInfo() : base("No error")
		{
		}

		/// <summary>The description of the state.</summary>
		public Resource GetText()
		{
			return Message;
		}
	}
}

// The response body and the files of a download, which the download engine (ArchiveReader.cs,
// which also has "using App.Pages.u") and the fetchers use by their bare names.
namespace App.Pages
{
	/// <summary>
	/// The body of an HTTP response as a stream that is read. Cached is set when the fetcher keeps
	/// it to hand out again.
	/// </summary>
	public partial class Stream2 : ILengthSource
	{
		public bool Cached;

		public Stream2(Stream stream) : base(stream)
		{
			IsActive = true;
		}
	}

	/// <summary>
	/// The file of a download on disk (a Java File), on Interop.AppOptions.
	/// </summary>
	public partial class Credentials : AppOptions
	{
		public Credentials(Resource path) : base(path)
		{
		}
	}

	/// <summary>
	/// The file of a download opened for writing at any position (a Java RandomAccessFile), on
	/// Interop.IReader2: s seeks, x writes, b sets the length, a closes.
	/// </summary>
	public partial class Output : IReader2
	{
		public Output(Credentials file, string mode) : base(file, mode)
		{
		}
	}
}

namespace Interop
{
	/// <summary>
	/// The header fields of an HTTP response, each name with its values.
	/// </summary>
	public partial class HeaderDictionary<TKey, TValue> : ClientTable<TKey, TValue>
	{
		public HeaderDictionary()
		{
		}
	}
}
