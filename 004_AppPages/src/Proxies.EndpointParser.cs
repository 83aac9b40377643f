using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The request RequestFactory builds for a secure (https) address. The .NET HTTP stack
	/// handles TLS by itself, so it is an AdapterScanner with nothing added. The class also holds
	/// the string proxies that the pages use everywhere.
	/// </summary>
	internal partial class EndpointParser : AdapterScanner
	{
		public EndpointParser(string url) : base(url)
		{
		}
	}
}
