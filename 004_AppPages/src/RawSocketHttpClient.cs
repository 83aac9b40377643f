/*
 * Sends HTTP requests by writing the request head straight to a TCP socket and parsing the
 * response head itself, instead of going through the base HttpClient send pipeline. ExecuteRequest
 * drives a redirect loop over SendOverSocket. SendOverSocket resolves the host to IPv4 and
 * connects, either unbound or through the first interface id set by SetRequestLines that binds and
 * connects. It then calls WriteRequestHead and ReadResponseStatus, which fill the shared host text
 * and contentLength. ReadResponseHeaders turns that text into the status and headers of the
 * response field. When the nested RequestBodyContent has UsesProxy set, reads and writes go
 * through connectionStream rather than the socket.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Interop;

namespace App.Pages
{
    /// <summary>
    /// Http client that sends its requests over raw sockets, optionally bound to a selected network interface.
    /// (It never throws an Exception if the HTTP Response is not 200 OK).
    /// </summary>
    internal sealed partial class RawSocketHttpClient : HttpClient
    {
        public static readonly Resource DefaultUserAgent = StringTable.DecodeString(typeof(az), null, 422490961, 4);

        /// <summary>The URI.</summary>
        private Uri requestUri;

        /// <summary>The completion option.</summary>
        private HttpCompletionOption completionOption;

        /// <summary>The socket.</summary>
        private Socket socket;

        /// <summary>The received response head.</summary>
        private string host;

        /// <summary>The request content.</summary>
        private RequestBodyContent requestContent;

        /// <summary>The response.</summary>
        private HttpResponseMessage response;

        /// <summary>
        /// First IPv4 address resolved for the request host; it is the only remote address tried.
        /// </summary>
        private IPAddress address;

        /// <summary>The local device IP addresses.</summary>
        private IPAddress[] addresses;

        /// <summary>The remote host IP addresses.</summary>
        private IPAddress[] filteredAddresses;

        /// <summary>The selected interface.</summary>
        public AdapterScanner.InterfaceBinding Connection;

        private long bytesRead;

        private bool isConnected;

        private InterfaceHolder interfaceInfo;

        /// <summary>The ids of the network interfaces to connect through.</summary>
        private ItemList<string> requestLines;

        public string UserAgent;

        /// <summary>The client handler.</summary>
        private HttpClientHandler handler;

        /// <summary>
        /// Stays -1 until a response head is read; ReadResponseStatus resets it to 0 and
        /// TryComputeLength reports only positive values.
        /// </summary>
        private long contentLength = -1L;

        /// <summary>
        /// Method used in the request line; SendRequest swaps it for HEAD for the length of one
        /// call.
        /// </summary>
        private HttpMethod method = StartupForm.GetHttpMethod('ʭ', 'ʠ');

        internal int ConnectTimeoutMs = 15000;

        private bool followRedirects = true;

        /// <param name="e">
        /// Defines the <see cref="HttpClientHandler"/> that'll manage the requests.
        /// </param>
        public RawSocketHttpClient(HttpClientHandler e) : base(e)
        {
            // Kept because ExecuteRequest reads AllowAutoRedirect and MaxAutomaticRedirections
            // from it.
            handler = e;
        }

        public void ApplyOptions(AdapterScanner.InterfaceCategory e, bool g)
        {
        }

        /// <summary>Disconnects this object.</summary>
        public void CloseConnections()
        {
            // Each close has its own try so a failing stream close still lets the socket close.
            // The finally clears both fields so GetStream and SendOverSocket start fresh next
            // time.
            try
            {
                if (connectionStream != null)
                
                    try
                    {
                        connectionStream.Close();
                    }
                    catch (Exception)
                    {
                    }
                
                if (socket != null)
                
                    try
                    {
                        socket.Close();
                    }
                    catch (Exception)
                    {
                    }
                
            }
            catch (Exception)
            {
            }
            finally
            {
                socket = null;
                connectionStream = null;
            }
        }

        /// <summary>
        /// Sends the request as HEAD; the earlier method is restored in finally even if
        /// ExecuteRequest throws, so later calls are unaffected.
        /// </summary>
        public HttpResponseMessage SendRequest(Uri u, HttpCompletionOption n)
        {
            var previous = method;
            method = HttpMethod.Head;
            try
            {
                return ExecuteRequest(u, n);
            }
            finally
            {
                method = previous;
            }
        }

        public HttpResponseMessage ExecuteRequest(Uri u, HttpCompletionOption n)
        {
            completionOption = n;
            var current = u;
            // Follows redirects until one stop condition holds. With MaxAutomaticRedirections = 2,
            // responses at redirects 0 and 1 are followed, and the third response is returned even
            // if it is itself a redirect.
            for (var redirects = 0; ; redirects++)
            {
                var result = SendOverSocket(current);
                if (!handler.AllowAutoRedirect || !IsRedirect(result) || result.Headers.Location == null || redirects >= handler.MaxAutomaticRedirections)
                    return result;

                // The old connection is closed because SendOverSocket opens a new socket for every
                // hop.
                CloseConnections();
                var location = result.Headers.Location;
                current = !location.IsAbsoluteUri ? new Uri(current, location) : location;
                // Compared with the first URI's scheme, not the previous hop's, so any hop that
                // changes scheme throws.
                if (!string.Equals(u.Scheme, current.Scheme))
                    throw new Exception(StringDecoder.LookupPrimary(3, null, 1138035179));
            }
        }

        /// <summary>
        /// Only 301, 302 and 303 count as redirects; 307 and 308 are returned to the caller as they
        /// are.
        /// </summary>
        private bool IsRedirect(HttpResponseMessage u)
        {
            if (u.StatusCode == HttpStatusCode.Found)
                return true;

            if (u.StatusCode == HttpStatusCode.MovedPermanently)
                return true;

            return u.StatusCode == HttpStatusCode.SeeOther;
        }

        /// <summary>Sends a HTTP request.</summary>
        /// <param name="u">The address to request.</param>
        public HttpResponseMessage SendOverSocket(Uri u)
        {
            // Holds the latest connect failure so it can be rethrown when no attempt succeeds.
            Exception exception = null;
            var connected = false;

            requestUri = u;
            response = new HttpResponseMessage();
            // The content is built from the URI scheme, and its constructor decides UsesProxy from
            // it.
            requestContent = new RequestBodyContent(u.Scheme);
            requestContent.Client = this;
            response.Content = requestContent;
            // NotFound is the default that stays unless ReadResponseHeaders finds a status line.
            response.StatusCode = HttpStatusCode.NotFound;
            response.RequestMessage = new HttpRequestMessage(method, u);

            addresses = Array.FindAll(Dns.GetHostAddresses(string.Empty), ip => ip.AddressFamily == AddressFamily.InterNetwork);
            // Only IPv4 addresses are kept; with none, SocketException NoData is thrown before any
            // socket exists.
            filteredAddresses = Array.FindAll(Dns.GetHostAddresses(u.Host), ip => ip.AddressFamily == AddressFamily.InterNetwork);
            if (filteredAddresses.Length == 0)
                throw new SocketException((int)SocketError.NoData);
            address = filteredAddresses[0];
            var e = new IPEndPoint(address, u.Port);

            // Interface ids are tried in list order; the first that binds and connects wins, and
            // each failure is recorded before moving on.
            if (requestLines != null)
            {
                foreach (var deviceId in requestLines)
                {
                    Connection = SelectInterface(deviceId);
                    try
                    {
                        // Ids that match no running, non-loopback IPv4 interface are skipped
                        // without recording an error.
                        if (Connection == null || Connection.Owner == null || ReferenceEquals(Connection.Owner.Target, null))
                            continue;

                        IPAddress selip = null;
                        // If the text does not parse, selip stays null and the IPEndPoint
                        // constructor throws, which the general catch records.
                        IPAddress.TryParse(Connection.Owner.Target.ToString(), out selip);
                        // Port 0 lets the operating system choose the local port.
                        var lp = new IPEndPoint(selip, 0);

                        // Creates the Socket for sending data over TCP
                        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        // Derived from HttpClient.Timeout and applied to receives only;
                        // Socket.Connect is not limited by it.
                        socket.ReceiveTimeout = (int)Timeout.TotalMilliseconds;

                        // Binding the socket to a local ip
                        socket.Bind(lp);
                        socket.Connect(e);
                        connected = true;
                        break;
                    }
                    catch (SocketException socketException)
                    {
                        // Timeouts are wrapped in ProtocolException with the original as inner
                        // exception; other socket errors are kept unchanged.
                        if (socketException.SocketErrorCode == SocketError.TimedOut)
                            exception = new ProtocolException(StringDecoder2.DecodeString(1479466817, 5, typeof(DownloadDialog.PartialUpdate)), socketException);
                        else
                            exception = socketException;

                        // The failed socket is closed so the next id starts with a new one.
                        if (socket != null)
                            try
                            {
                                socket.Close();
                                socket.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                        if (socket != null)
                            try
                            {
                                socket.Close();
                                socket.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                    }
                }
            }
            else
            {
                // Without an interface list, a single unbound connect is made and the operating
                // system picks the route.
                try
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socket.ReceiveTimeout = (int)Timeout.TotalMilliseconds;
                    socket.Connect(e);
                    connected = true;
                }
                catch (SocketException socketException)
                {
                    if (socketException.SocketErrorCode != SocketError.TimedOut)
                        exception = socketException;
                    else
                        exception = new ProtocolException(StringDecoder2.DecodeString(1479466828, 8, typeof(Bounds)), socketException);

                    if (socket != null)
                        try
                        {
                            socket.Close();
                            socket.Dispose();
                        }
                        catch (Exception)
                        {
                        }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    if (socket != null)
                        try
                        {
                            socket.Close();
                            socket.Dispose();
                        }
                        catch (Exception)
                        {
                        }
                }
            }

            // Rethrows the last recorded failure, or a generic Exception when the list was empty
            // or every id was skipped.
            if (!connected)
            {
                if (socket != null)
                    try
                    {
                        socket.Close();
                        socket.Dispose();
                    }
                    catch (Exception)
                    {
                    }

                if (exception != null)
                    throw exception;

                throw new Exception(NativeBridge.DecodeString(3, 1286139231, null));
            }

            // A timeout while writing the head or reading the response head closes the connection
            // and surfaces as ProtocolException; other socket errors are rethrown after closing.
            try
            {
                WriteRequestHead();
                ReadResponseStatus();
            }
            catch (SocketException socketException)
            {
                CloseConnections();
                if (socketException.SocketErrorCode != SocketError.TimedOut)
                    throw;

                throw new ProtocolException(StringDecoder2.DecodeString(1479466828, 8, typeof(Dispatcher)), socketException);
            }

            // The body is not read here; the caller reads it through the returned content.
            return response;
        }

        /// <summary>
        /// Scans every interface and takes the first IPv4 unicast address of each. Returns a
        /// binding only for the interface whose Id equals e and that is up, not loopback and has an
        /// IPv4 address; otherwise null.
        /// </summary>
        private AdapterScanner.InterfaceBinding SelectInterface(string e)
        {
            var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            for (var i = 0; i < networkInterfaces.Length; i++)
            {
                var networkInterface = networkInterfaces[i];
                var networkScheme = new InterfaceHolder(networkInterface);
                string ip = null;
                var deviceIps = networkInterface.GetIPProperties().UnicastAddresses;
                foreach (var unicastIPAddressInformation in deviceIps)
                
                    if (unicastIPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ip = unicastIPAddressInformation.Address.ToString();
                        break;
                    }
                if (ip != null)
                
                    if (networkInterface.OperationalStatus == OperationalStatus.Up &&
                        networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        networkInterface.Id.Equals(e))
                        return new AdapterScanner.InterfaceBinding(new ResourceLocator(ip), networkScheme);
            }

            return null;
        }

        /// <summary>
        /// Builds the request line and Host header from method, path and query, host and an
        /// optional port suffix, then appends the headers from BuildHeaderBlock.
        /// </summary>
        private void WriteRequestHead()
        {
            var body = BuildHeaderBlock();
            var portText = StringDecoder.LookupPrimary(6, null, 1138035181);
            // Port 80 adds no suffix; any other port, e.g. 8080 or 443, is appended after a
            // separator.
            if (requestUri.Port != 80)
            {
                portText = string.Concat(StringTable.DecodeString(typeof(CodeEmitter.ViewBinder), null, 422490961, 0), requestUri.Port);
            }

            var requestString = string.Concat(new[]
            {
                method.Method,
                NativeBridge.DecodeString(0, 1286139259, null),
                requestUri.PathAndQuery,
                StringDecoder.LookupPrimary(5, null, 1138035191),
                requestUri.Host,
                portText,
                StringDecoder2.DecodeString(1479466838, 5, typeof(StringTable.id)),
                body,
                NativeBridge.DecodeString(0, 1286139255, null)
            });

            // Encoding.Default depends on the runtime, so non-ASCII header values can be encoded
            // differently across platforms.
            var requestBytes = Encoding.Default.GetBytes(requestString);

            // With UsesProxy, the head goes through the stream from GetStream, which is created on
            // first use; otherwise it is sent on the raw socket.
            if (requestContent.UsesProxy)                
                requestContent.GetStream().Write(requestBytes, 0, requestBytes.Length);
            else            
                socket.Send(requestBytes);
        }

        /// <summary>
        /// Each value of each default header becomes its own entry, with the separator placed only
        /// between entries. With no headers it returns null, which string.Concat treats as empty.
        /// </summary>
        private string BuildHeaderBlock()
        {
            string str = null;
            foreach (var pair in DefaultRequestHeaders)
            {
                foreach (var value in pair.Value)
                {
                    if (str != null)
                    {
                        str = string.Concat(str, StringDecoder2.DecodeString(1479466832, 3, typeof(ConnectionFactory)));
                    }

                    str = string.Concat(str, pair.Key, StringDecoder.LookupPrimary(4, null, 1138035138), value);
                }
            }

            return str;
        }

        /// <summary>
        /// Reads one byte at a time until the text holds the end marker or the peer closes, so no
        /// byte after the head is taken from the connection.
        /// </summary>
        private void ReadResponseStatus()
        {
            host = StringDecoder.LookupPrimary(7, null, 1138035180);
            contentLength = 0L;
            do
            {
                var tempByte = new byte[1];
                var count = requestContent.UsesProxy
                    ? connectionStream.Read(tempByte, 0, 1)
                    : socket.Receive(tempByte, 0, 1, SocketFlags.None);
                if (count == 0)
                {
                    break;
                }

                // Each byte is decoded alone, so a multi-byte character is not rebuilt as one
                // character.
                host = string.Concat(host, Encoding.Default.GetString(tempByte));
            }
            while (!host.Contains(NativeBridge.DecodeString(7, 1286139248, null)));

            var match = new Regex(StringDecoder3.DecodeString(817424674, 7, typeof(IItemFactory), 15L)).Match(host);
            // Group 1 is parsed as the length unless it is missing or equals one excluded value;
            // long.Parse throws on non-numeric text.
            if (match.Groups[1].Success && !match.Groups[1].ToString().Equals(StringDecoder.LookupPrimary(2, null, 1138035177)))
            {
                contentLength = long.Parse(match.Groups[1].ToString());
            }

            ReadResponseHeaders();
        }

        private void ReadResponseHeaders()
        {
            // Splits the collected head into lines and drops empty ones, such as the blank line
            // that ends the head.
            var lines = host.Split(new[] { StringDecoder2.DecodeString(1479466836, 7, typeof(Downloader)) }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < lines.Length; i++)
            {
                var rec = lines[i];
                if (rec.Contains(StringTable.DecodeString(typeof(LockedScope), null, 422490963, 2)))
                {
                    var statusParts = rec.Split(new[] { NativeBridge.DecodeString(8, 1286139251, null) }, StringSplitOptions.RemoveEmptyEntries);
                    // The token at index 1 becomes the status code, e.g. tokens [x, 200, y] give
                    // 200; int.Parse throws if it is not numeric.
                    var code = int.Parse(statusParts[1]);
                    response.StatusCode = (HttpStatusCode)code;
                }
                else
                {
                    // A limit of 2 keeps separators inside the value intact; only the first one
                    // splits name from value.
                    var header = rec.Split(new[] { StringTable.DecodeString(typeof(SessionController.SearchStarter), null, 422490960, 1) }, 2, StringSplitOptions.None);
                    // One header name goes to the content headers and all others to the response
                    // headers; TryAddWithoutValidation returns false and drops a header the
                    // collection rejects.
                    if (string.Equals(header[0], NativeBridge.DecodeString(3, 1286139245, null)))                    
                        requestContent.Headers.TryAddWithoutValidation(header[0].Trim(), header[1].Trim());                                            
                    else                    
                        response.Headers.TryAddWithoutValidation(header[0].Trim(), header[1].Trim());                                            
                }
            }
        }

        /// <summary>
        /// Sets the interface ids tried in order by SendOverSocket; null means connecting without
        /// binding.
        /// </summary>
        internal void SetRequestLines(ItemList<string> e)
        {
            requestLines = e;
        }

        public sealed partial class RequestBodyContent : HttpContent
        {
            private long length;

            public RawSocketHttpClient Client;

            private string body;

            public bool UsesProxy;

            public RequestBodyContent(string e)
            {
                body = e;
                // UsesProxy is true only when the scheme passed in equals one specific value.
                if (string.Equals(e, StringDecoder2.DecodeString(1479466825, 5, typeof(ha))))
                    UsesProxy = true;
            }

            /// <summary>
            /// Creates the shared ConnectionStream on first use; CloseConnections clears it so the
            /// next call builds a new one.
            /// </summary>
            public Stream GetStream()
            {
                if (Client.connectionStream == null)
                    Client.connectionStream = new ConnectionStream(Client);

                return Client.connectionStream;
            }

            protected override Task SerializeToStreamAsync(Stream q, TransportContext c)
            {
                return null;
            }

            /// <summary>
            /// A length is reported only when positive; 0 or -1 means the length is unknown.
            /// </summary>
            protected override bool TryComputeLength(out long result)
            {
                result = Client.contentLength;
                return result > 0;
            }
        }
    }
}
