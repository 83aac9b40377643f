// Types that the code names only through typeof(...): the type argument of a hidden-string decoder
// (StringDecoder2/StringDecoder3/StringTable.DecodeString) or of a type test. Each needs only to
// exist, so each is an empty class. Nested ones are added to their outer class through a partial
// declaration.
namespace App.Pages
{
	/// <summary>Decoder tag only.</summary>
	internal partial class CharMap
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class ConnectionFactory
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class ConnectionState
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class Counters
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class RequestHandler
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class SessionState
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class ValueReader
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class TextSource
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class LockedScope
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class LockedWorker
	{
	}

	/// <summary>Decoder tag only (the FolderView field of the same name is a Flag, not this type).</summary>
	internal partial class Marker
	{
	}

	/// <summary>Decoder tags only.</summary>
	internal partial class StatusCodes
	{
		internal partial class WorkState
		{
		}
	}

	/// <summary>Decoder tags only.</summary>
	internal partial class ResourceHelpers
	{
		internal partial class DispatchState
		{
		}
	}

	/// <summary>Decoder tags only.</summary>
	internal partial class DownloadDialog
	{
		internal partial class ActionState
		{
		}

		internal partial class DialogWidget
		{
		}

		internal partial class PartialUpdate
		{
		}

		internal partial class SharedCallbacks
		{
		}
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class al
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class av
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class az
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class ha
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class hh
	{
	}

	/// <summary>Decoder tag only.</summary>
	internal partial class hp
	{
	}

	/// <summary>Holder of the decoder tag k.cb.drawable (a resource table name of the original).</summary>
	internal partial class k
	{
		internal partial class cb
		{
			internal partial class drawable
			{
			}
		}
	}

	// Nested tags of classes declared elsewhere.

	partial class ArchiveReader
	{
		internal partial class DeferredUpdate
		{
		}
	}

	partial class BrowserView
	{
		internal partial class ActionRunner
		{
		}

		internal partial class DelegateCache
		{
		}

		internal partial class ProgressRunner
		{
		}

		internal partial class RequestFinisher
		{
		}

		internal partial class ResultNotifier
		{
		}

		internal partial class ToggleStateHandler
		{
		}
	}

	partial class CodeEmitter
	{
		internal partial class Closer
		{
		}

		internal partial class Finisher
		{
		}
	}

	partial class FileBrowserWindow
	{
		internal partial class HandlerCache
		{
		}
	}

	partial class FileStore
	{
		internal partial class kw
		{
		}
	}

	partial class LayoutBuilder
	{
		internal partial class Handlers
		{
		}
	}

	partial class LedgerWriter
	{
		internal partial class ActionCache
		{
		}
	}

	partial class MainPage2
	{
		internal partial class ReportState
		{
		}

		internal partial class SharedHandlers
		{
		}
	}

	partial class RawSocketHttpClient
	{
		partial class ConnectionStream
		{
			internal partial class StreamState
			{
			}

			internal partial class ar
			{
			}
		}
	}

	partial class RuleEvaluator
	{
		internal partial class DelegateCache
		{
		}
	}

	partial class SessionController
	{
		internal partial class DateComparer
		{
		}

		internal partial class DetailHandler
		{
		}

		internal partial class FileComparer
		{
		}

		internal partial class LoadRunner
		{
		}

		internal partial class NameComparer
		{
		}

		internal partial class OwnerComparer
		{
		}

		internal partial class ReportWriter
		{
		}

		internal partial class SearchStarter
		{
		}

		internal partial class SearchTask
		{
			internal partial class SearchCache
			{
			}
		}

		internal partial class SortHandler
		{
		}

		internal partial class TitleComparer
		{
		}
	}

	partial class RemoteConnection
	{
		internal partial class ResultPair
		{
		}
	}

	partial class StartupForm
	{
		internal partial class UnhandledHandlers
		{
		}
	}

	partial class WebFetcher2
	{
		internal partial class BatchProcessor
		{
		}

		internal partial class FetchAction
		{
		}
	}

	partial class sl
	{
		internal partial class Gauges
		{
		}

		internal partial class ou
		{
		}
	}
}
