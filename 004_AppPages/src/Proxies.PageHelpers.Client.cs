using System;
using System.Collections.Generic;
using System.Net;
using Contracts;
using Interop;

namespace App.Pages
{
	partial class PageHelpers : IItemFactory
	{
		/// <summary>Time a thumbnail request may take, in milliseconds.</summary>
		private const int TimeoutMs = 15000;

		/// <summary>
		/// Sends the request (GET, with its header lines, following redirects) and waits for the
		/// response. An answer with an error status is a response too; only a failure to get any
		/// answer throws.
		/// </summary>
		public RequestHelpers Build(Dispatch request)
		{
			HttpWebRequest message = (HttpWebRequest)WebRequest.Create((string)request.Url);
			message.Timeout = TimeoutMs;
			message.ReadWriteTimeout = TimeoutMs;
			message.AllowAutoRedirect = true;
			foreach (KeyValuePair<string, string> header in request.Headers)
			{
				SetHeader(message, header.Key, header.Value);
			}
			try
			{
				return new RequestHelpers((HttpWebResponse)message.GetResponse());
			}
			catch (WebException error)
			{
				HttpWebResponse answer = error.Response as HttpWebResponse;
				if (answer == null)
				{
					throw;
				}
				return new RequestHelpers(answer);
			}
		}

		/// <summary>Sets one header line; the headers .NET keeps apart go to their own properties.</summary>
		private static void SetHeader(HttpWebRequest message, string name, string value)
		{
			if (value == null)
			{
				return;
			}
			if (string.Equals(name, "User-Agent", StringComparison.OrdinalIgnoreCase))
			{
				message.UserAgent = value;
			}
			else if (string.Equals(name, "Referer", StringComparison.OrdinalIgnoreCase))
			{
				message.Referer = value;
			}
			else if (string.Equals(name, "Accept", StringComparison.OrdinalIgnoreCase))
			{
				message.Accept = value;
			}
			else if (!WebHeaderCollection.IsRestricted(name))
			{
				message.Headers[name] = value;
			}
		}
	}

	partial class RequestHelpers
	{
		private readonly HttpWebResponse response;

		internal RequestHelpers(HttpWebResponse response)
		{
			this.response = response;
		}

		/// <summary>The status line of the response.</summary>
		internal StatusLine GetHeaderInfo()
		{
			return new StatusLine((int)response.StatusCode);
		}

		/// <summary>The body of the response.</summary>
		internal Body ResolveHandle()
		{
			return new Body(response);
		}

		/// <summary>The status of a response (its code).</summary>
		internal sealed partial class StatusLine
		{
			private readonly int code;

			internal StatusLine(int code)
			{
				this.code = code;
			}

			/// <summary>The status code (200 for success).</summary>
			internal int v()
			{
				return code;
			}
		}

		/// <summary>The body of a response.</summary>
		internal sealed partial class Body
		{
			private readonly HttpWebResponse response;

			internal Body(HttpWebResponse response)
			{
				this.response = response;
			}

			/// <summary>The body as a stream (byteStream); closing it closes the response.</summary>
			internal ILengthSource bw()
			{
				return new ILengthSource(response.GetResponseStream());
			}
		}
	}
}
