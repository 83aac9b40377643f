using System;
using Contracts;
using Interop;

// The hidden-string decoders of App.Pages. The decoders themselves are not in the source; each
// is a stand-in that returns a stable token built from its arguments. The non-decoder helpers
// that live in the same classes are in Decoders.Helpers.cs.
namespace App.Pages
{
	internal static partial class StringDecoder
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string LookupPrimary(int offset, string text, int id)
		{
			return string.Join("_", "LookupPrimary", offset ^ id);
		}

		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string LookupSecondary(int offset, int id, int length)
		{
			return string.Join("_", "LookupSecondary", offset ^ id);
		}
	}

	internal static partial class StringDecoder2
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeString(int id, int offset, Type tag)
		{
			return string.Join("_", "StringDecoder2", id ^ offset);
		}
	}

	internal static partial class StringDecoder3
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeString(int id, int offset, Type tag, long length)
		{
			return string.Join("_", "StringDecoder3", id ^ offset);
		}
	}

	internal static partial class StringHelper
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeCachedString(string text, char key, int id, int offset)
		{
			return string.Join("_", "DecodeCachedString", id ^ offset);
		}
	}

	internal static partial class NativeBridge
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeString(int offset, int id, object state)
		{
			return string.Join("_", "NativeBridge", offset ^ id);
		}
	}

	internal static partial class StringTables
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeString(int offset, int id, char key, int length)
		{
			return string.Join("_", "StringTables", offset ^ id);
		}
	}

	public static partial class StringTable
	{
		/// <summary>
		/// Stand-in for the missing decoder: a stable token built from the two arguments that pick
		/// the entry (the decoders present index their table by such a pair), never the hidden
		/// text.
		/// </summary>
		internal static string DecodeString(Type tag, object state, int id, int offset)
		{
			return string.Join("_", "StringTable", id ^ offset);
		}
	}

	/// <summary>
	/// Static helpers (decoders, comparers, small view and request helpers) gathered under one
	/// name. The class is also a handler (Interop.Dispatcher): ArchiveReader keeps a member named
	/// Dispatcher and also calls <c>Dispatcher.ObjectComparer...</c>; with the member typed as
	/// this class, both readings of the name meet (the C# "Color Color" rule) and the member can
	/// still be posted to as a handler.
	/// </summary>
	public partial class Dispatcher : Interop.Dispatcher
	{
		/// <summary>A handler of the main looper.</summary>
		public Dispatcher()
		{
		}

		/// <summary>A handler of the given looper.</summary>
		public Dispatcher(DefaultValue looper) : base(looper)
		{
		}

		internal static partial class StringTable
		{
			/// <summary>
			/// Stand-in for the missing decoder: a stable token built from the two arguments that
			/// pick the entry (the decoders present index their table by such a pair), never the
			/// hidden text.
			/// </summary>
			internal static string DecodeLabel(int offset, char key, int length, int id)
			{
				return string.Join("_", "DecodeLabel", offset ^ id);
			}

			/// <summary>
			/// Stand-in for the missing decoder: a stable token built from the two arguments that
			/// pick the entry (the decoders present index their table by such a pair), never the
			/// hidden text.
			/// </summary>
			internal static string DecodeName(int offset, int id, object first, object second)
			{
				return string.Join("_", "DecodeName", offset ^ id);
			}
		}

		internal static partial class EndpointComparer
		{
		}

		internal static partial class ObjectComparer
		{
		}

		internal static partial class RequestComparer
		{
		}
	}
}

/// <summary>
/// Decoder tag only (<c>typeof(global::Dispatcher)</c>); the helpers are App.Pages.Dispatcher.
/// </summary>
internal partial class Dispatcher
{
}
