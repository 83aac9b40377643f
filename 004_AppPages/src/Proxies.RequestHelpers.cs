using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// Text and match helpers. An instance is also the response of a thumbnail request
	/// (PageHelpers as IItemFactory): its status line and its body.
	/// </summary>
	internal partial class RequestHelpers
	{
		/// <summary>The text as a Codec (the Codec's string conversion).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Codec CastToTarget<T0>(T0 text, int key, int seed) where T0 : class
		{
			return (Codec)(string)(object)text;
		}

		/// <summary>Finds the next match (Matcher.find); false when there is none.</summary>
		[System.Security.SecuritySafeCritical]
		internal static bool EvaluateState<T0>(T0 matcher, int key, int seed) where T0 : Cursor2
		{
			return matcher.Advance();
		}

		/// <summary>The host of the address (Uri.getHost).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource FetchValue<T0>(T0 uri, int key, int seed) where T0 : IHandle
		{
			return (Resource)uri.Host;
		}

		/// <summary>The value's text.</summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource WrapAsResult<T0>(T0 value, int key, int seed)
		{
			return (Resource)((object)value).ToString();
		}
	}
}
