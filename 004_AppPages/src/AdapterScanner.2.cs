using System;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The short request calls the download code uses on a scanner (HttpURLConnection style):
	/// each one is the WebFetcher call of the same role.
	/// </summary>
	internal partial class AdapterScanner
	{
		/// <summary>
		/// Sends the request (connect). A request sent before is sent again: its answer is
		/// closed first, so a retry loop can call this once per attempt.
		/// </summary>
		internal void Send()
		{
			if (Response != null)
			{
				DisposeResponse();
				Response = null;
			}
			SendRequest();
		}

		/// <summary>The status code of the answer (getResponseCode).</summary>
		internal int GetStatus()
		{
			return GetStatusCode();
		}

		/// <summary>The status text of the answer (getResponseMessage).</summary>
		internal Resource GetStatusText()
		{
			return (Resource)GetResponseText();
		}

		/// <summary>The body of the answer (getInputStream).</summary>
		internal Stream2 GetResponse()
		{
			return GetResult();
		}

		/// <summary>Closes the connection (disconnect).</summary>
		internal void uc()
		{
			CloseSafely();
		}
	}
}
