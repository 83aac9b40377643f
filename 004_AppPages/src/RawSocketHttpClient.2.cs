using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;

namespace App.Pages
{
	internal sealed partial class RawSocketHttpClient
	{
		/// <summary>The stream of the connection, made by RequestBodyContent.GetStream.</summary>
		private ConnectionStream connectionStream;

		/// <summary>
		/// The stream over the client's socket: TLS (SslStream) when the request uses it
		/// (RequestBodyContent.UsesProxy), the plain socket otherwise. Made before the request
		/// head is written (TLS) it carries the head, the status line and the headers too; the
		/// body starts after the empty line that ends the headers. The body ends after the
		/// client's contentLength bytes when that is known, otherwise when the server closes.
		/// A read at the end gives 0.
		/// </summary>
		internal sealed partial class ConnectionStream : Stream
		{
			private readonly RawSocketHttpClient client;

			private readonly Stream inner;

			private readonly StreamState state = new StreamState();

			internal ConnectionStream(RawSocketHttpClient client)
			{
				this.client = client;
				Stream network = new NetworkStream(client.socket, false);
				if (client.requestContent != null && client.requestContent.UsesProxy)
				{
					SslStream secure = new SslStream(network, false);
					secure.AuthenticateAsClient(client.requestUri.Host);
					inner = secure;
					state.InHead = true;
				}
				else
				{
					inner = network;
					state.InHead = false;
				}
				client.bytesRead = 0L;
			}

			/// <summary>
			/// Where the stream is: still in the response head (the last bytes of it are kept to
			/// find the empty line), or in the body.
			/// </summary>
			internal sealed partial class StreamState
			{
				internal bool InHead;

				internal int LineEndMatched;
			}

			public override bool CanRead
			{
				get
				{
					return true;
				}
			}

			public override bool CanSeek
			{
				get
				{
					return false;
				}
			}

			public override bool CanWrite
			{
				get
				{
					return true;
				}
			}

			public override long Length
			{
				get
				{
					throw new NotSupportedException();
				}
			}

			public override long Position
			{
				get
				{
					return client.bytesRead;
				}
				set
				{
					throw new NotSupportedException();
				}
			}

			public override int Read(byte[] buffer, int offset, int count)
			{
				if (count <= 0)
				{
					return 0;
				}
				if (state.InHead)
				{
					int read = inner.Read(buffer, offset, state.InHead ? 1 : count);
					if (read > 0)
					{
						Watch(buffer[offset]);
					}
					return read;
				}
				if (client.contentLength > 0L)
				{
					long left = client.contentLength - client.bytesRead;
					if (left <= 0L)
					{
						return 0;
					}
					if (count > left)
					{
						count = (int)left;
					}
				}
				int done = inner.Read(buffer, offset, count);
				if (done > 0)
				{
					client.bytesRead += done;
				}
				return done;
			}

			/// <summary>Follows the head byte by byte up to the empty line (CR LF CR LF).</summary>
			private void Watch(byte value)
			{
				bool expectReturn = state.LineEndMatched % 2 == 0;
				if ((expectReturn && value == 13) || (!expectReturn && value == 10))
				{
					state.LineEndMatched++;
				}
				else
				{
					state.LineEndMatched = value == 13 ? 1 : 0;
				}
				if (state.LineEndMatched == 4)
				{
					state.InHead = false;
					client.bytesRead = 0L;
				}
			}

			public override void Write(byte[] buffer, int offset, int count)
			{
				inner.Write(buffer, offset, count);
				inner.Flush();
			}

			public override void Flush()
			{
				inner.Flush();
			}

			public override long Seek(long offset, SeekOrigin origin)
			{
				throw new NotSupportedException();
			}

			public override void SetLength(long value)
			{
				throw new NotSupportedException();
			}

			public override void Close()
			{
				try
				{
					inner.Close();
				}
				finally
				{
					base.Close();
				}
			}
		}
	}
}
