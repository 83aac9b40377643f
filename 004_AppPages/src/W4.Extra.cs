using System;
using Contracts;
using Interop;

// Types and members that W4's proxies need and that no slice lists: declared here (see the
// report of W4).
namespace App.Pages
{
	/// <summary>The runtime the program runs in (java.lang.Runtime).</summary>
	public partial class HandleFactory
	{
		private static readonly HandleFactory runtime = new HandleFactory();

		private HandleFactory()
		{
		}

		/// <summary>The one runtime of the program (Runtime.getRuntime).</summary>
		public static HandleFactory GetRuntime()
		{
			return runtime;
		}

		/// <summary>The number of processors the program may use (availableProcessors).</summary>
		public int AvailableProcessors()
		{
			return Environment.ProcessorCount;
		}
	}
}

namespace App.Pages
{
	/// <summary>
	/// An HTTP client (the role of OkHttpClient): runs one request and hands back its response.
	/// PageHelpers is the client of the thumbnail fetch.
	/// </summary>
	internal interface IItemFactory
	{
		RequestHelpers Build(Dispatch request);
	}
}

namespace Interop
{
	partial class ILengthSource
	{
		/// <summary>
		/// Reads up to count bytes into buffer at offset (read(byte[], int, int)): the count read,
		/// or -1 at the end of the stream, as the Java callers' copy loops expect.
		/// </summary>
		public int ReadChunk(byte[] buffer, int offset, int count)
		{
			int read = ReadBuffer(buffer, offset, count);
			return read <= 0 && count > 0 ? -1 : read;
		}
	}
}
