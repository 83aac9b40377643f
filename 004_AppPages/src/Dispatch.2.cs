using System;
using System.Collections.Generic;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// A request to build (the request builder of the thumbnail fetch, ResourceLoader): its
	/// address and the header lines set with Configure.
	/// </summary>
	internal sealed partial class Dispatch
	{
		/// <summary>The address of the request.</summary>
		internal Resource Url;

		/// <summary>The header lines of the request, by name, in the order set.</summary>
		internal readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();

		internal Dispatch(Resource url)
		{
			Url = url;
		}

		/// <summary>Sets a header line; a second value for the same name replaces the first.</summary>
		internal void Configure(string name, object value)
		{
			if (name == null)
			{
				return;
			}
			Headers.RemoveAll(entry => string.Equals(entry.Key, name, StringComparison.OrdinalIgnoreCase));
			Headers.Add(new KeyValuePair<string, string>(name, value == null ? null : value.ToString()));
		}
	}
}
