using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal static partial class TransportHelpers
	{
		/// <summary>
		/// The origin of an address: its scheme, host and port ("http://example.org:8080"), the
		/// value of an Origin header. Null when the text is not an absolute address.
		/// </summary>
		internal static Resource ResolveHandler(Resource location)
		{
			Uri address;
			if (location == null || !Uri.TryCreate((string)location, UriKind.Absolute, out address))
			{
				return null;
			}
			return (Resource)address.GetLeftPart(UriPartial.Authority);
		}
	}
}
