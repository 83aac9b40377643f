/*
 * Wraps a single HTTP request that is configured through setters and header adds, then sent
 * synchronously by SendRequest, which stores the reply in Response. IsLoaded picks between a
 * RawSocketHttpClient and a plain HttpClient, and every later step casts or branches on that flag,
 * so it should not change after sending. Only GET and HEAD are sent, and both return once the
 * headers arrive. The body is read afterwards through CreateResult or GetCachedResult. The status,
 * header and length readers need Response set first, and CloseSafely or DisposeResponse release
 * it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Contracts;
using Interop;
using App.Pages.u;

namespace App.Pages
{
public partial class WebFetcher
{
/// <summary>
/// Tag passed to Interop.Logger.Write when disposal fails in CloseSafely or DisposeResponse.
/// </summary>
internal static ItemKey Logger = (ItemKey)"WebFetcher";
internal static readonly int StatusOk = 200;
internal static readonly int PartialStatus = 206;

private string url;
private bool handlerFlag;
private int timeout;
private int connectTimeout;
/// <summary>
/// Body wrapper built on the first GetCachedResult call and handed back unchanged on later calls.
/// </summary>
private Stream2 cachedResult;
private bool useCookies;
private HttpClient client;
public HttpResponseMessage Response;
public bool IsLoaded;
private bool addDefaultHeaders;
private HttpContent content;
private ItemKey errorState;
/// <summary>
/// Kept only when IsLoaded is set, and handed to the raw client's SetRequestLines during
/// SendRequest.
/// </summary>
private ItemList<string> pendingHeaders;
private string method = "GET";
/// <summary>
/// Filled by AddHeader and AddRequestHeader, and copied onto the client only inside SendRequest, so
/// headers added after sending are never sent.
/// </summary>
private Accessor<ItemKey, ItemKey> headers = new Accessor<ItemKey, ItemKey>();

public WebFetcher(string a) { url = a; }

internal void SetContentLimit(long a) { }
internal void SetAttemptLimit(int a) { }
internal void SetVerbose(bool a) { }
internal void SetRequestMethod(string a) { method = a; }
internal void SetAllowRedirects(bool a) { }

internal HeaderDictionary<ItemKey, List<ItemKey>> CreateHeaderMap()
{
return new HeaderDictionary<ItemKey, List<ItemKey>>();
}

public void SetUseCookies(bool a) { useCookies = a; }

public void SendRequest()
{
// A new handler and client are built on every call, so settings changed before the next
// SendRequest take effect there.
HttpClientHandler handler = new HttpClientHandler();
StringDecoder3.ConfigureHandler(handler, handlerFlag, 836, '\u034E');
StringDecoder3.ConfigureHandler(handler, useCookies, 710, '\u02CD');
if (IsLoaded)
{
client = new RawSocketHttpClient(handler);
((RawSocketHttpClient)client).SetRequestLines(pendingHeaders);
((RawSocketHttpClient)client).ConnectTimeoutMs = connectTimeout;
}
else client = new HttpClient(handler);
// Zero keeps the client's default timeout; otherwise the value is in seconds, so 30 gives a
// 30-second limit.
if (timeout != 0) client.Timeout = TimeSpan.FromSeconds(timeout);
if (addDefaultHeaders)
{
client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "txdm");
client.DefaultRequestHeaders.TryAddWithoutValidation("From", "contact@mail.example");
}
// TryAddWithoutValidation skips format checks and returns false instead of throwing when a header
// is rejected.
foreach (KeyValuePair<ItemKey, ItemKey> entry in headers.Entries())
{
client.DefaultRequestHeaders.TryAddWithoutValidation(entry.Key.ToString(), (string)entry.Value);
}
if (Response != null) throw new Exception("A response has already been received");
Response = ExecuteRequest();
}

private HttpResponseMessage ExecuteRequest()
{
// ToUpper makes the match case-insensitive, so "get" also works; any method other than GET, HEAD
// or UNSUPPORTED returns null, which leaves Response null and makes the readers throw.
if (method.ToUpper().Equals("GET"))
{
if (IsLoaded) return ((RawSocketHttpClient)client).ExecuteRequest(new IHandle((ItemKey)url), HttpCompletionOption.ResponseHeadersRead);
// ResponseHeadersRead returns as soon as the headers arrive, leaving the body to be streamed by
// CreateResult; .Result blocks the calling thread until then.
return client.GetAsync((Uri)new IHandle((ItemKey)url), HttpCompletionOption.ResponseHeadersRead).Result;
}
if (method.ToUpper().Equals("HEAD"))
{
if (IsLoaded) return ((RawSocketHttpClient)client).SendRequest(new IHandle((ItemKey)url), HttpCompletionOption.ResponseHeadersRead);
return client.SendAsync(new HttpRequestMessage(HttpMethod.Head, (Uri)new IHandle((ItemKey)url)), HttpCompletionOption.ResponseHeadersRead).Result;
}
if (method.ToUpper().Equals("UNSUPPORTED")) throw new Exception("E.G.");
return null;
}

public IChannel GetContentStream()
{
if (Response == null) throw new Exception("There seems to be nothing here to read");
return CreateContentStream();
}

public IChannel CreateContentStream()
{
return new IChannel(CreateResult());
}

public string GetResponseText()
{
return Response.StatusCode.ToString();
}

public void SetBufferSize(int a) { connectTimeout = a; }
public void SetRetryCount(int a) { timeout = a; }

public int GetStatusCode()
{
if (Response == null) throw new Exception("REALLY?");
return (int)Response.StatusCode;
}

public void SetCacheEnabled(bool a) { addDefaultHeaders = a; }

public void AddHeader(string a, string b) { headers.Add((ItemKey)a, (ItemKey)b); }

public Stream2 GetCachedResult()
{
if (Response == null) throw new Exception("There seems to be nothing here to read");
// Returns the same object on every call, so the body is opened only once through this path,
// whereas CreateResult opens a new stream each time.
if (cachedResult != null) return cachedResult;
cachedResult = CreateResult();
cachedResult.Cached = true;
return cachedResult;
}

public Stream2 CreateResult()
{
// On the raw path the body stream comes from the client's own content type rather than
// ReadAsStreamAsync.
if (IsLoaded) return new Stream2(((RawSocketHttpClient.RequestBodyContent)Response.Content).GetStream());
return new Stream2(Response.Content.ReadAsStreamAsync().Result);
}

public Stream2 GetResult()
{
return GetCachedResult();
}

public void SetKeepAlive(bool a) { }

public void InitializeErrorState()
{
errorState = PageWindow.ReadValue(new ErrorInfo(), '\u03E5', 1001);
}

public void Reset() { }

internal void ApplyConfiguration(AdapterScanner.InterfaceCategory a, bool b)
{
if (IsLoaded) ((RawSocketHttpClient)client).ApplyOptions(a, b);
}

internal void SetPendingHeaders(ItemList<string> a)
{
if (IsLoaded) pendingHeaders = a;
}

internal AdapterScanner.InterfaceBinding GetCoreClient()
{
if (IsLoaded && client != null && client is RawSocketHttpClient) return ((RawSocketHttpClient)client).Connection;
return null;
}

public void CloseSafely()
{
// The raw path only closes the client's connections and returns. The plain path disposes content,
// Response and client in turn, each in its own try, so one failure does not skip the rest.
lock (this)
{
if (client == null) return;
try
{
if (IsLoaded)
{
try
{
if (client != null) ((RawSocketHttpClient)client).CloseConnections();
}
catch (Exception) { }
return;
}
try
{
if (content != null) content.Dispose();
}
catch (Exception) { }
try
{
if (Response != null) Response.Dispose();
}
catch (Exception) { }
try
{
if (client != null) client.Dispose();
}
catch (Exception) { }
}
catch (Exception e)
{
global::Interop.Logger.Write(Logger, (ItemKey)("logbreak: disposal" + e));
}
}
}

public void DisposeResponse()
{
lock (this)
{
if (Response != null)
{
try
{
Response.Dispose();
}
catch (Exception e)
{
global::Interop.Logger.Write(Logger, (ItemKey)("Exception: operation. " + e));
}
}
}
}

public void AddRequestHeader(string a, string b) { headers.Add((ItemKey)a, (ItemKey)b); }

public long GetContentLength()
{
// Returns -1 when there is no Content-Length header, or when Response is null, because the
// resulting exception is caught.
long a = -1;
try
{
long? b = Response.Content.Headers.ContentLength;
if (b.HasValue) return b.Value;
}
catch (Exception)
{
}
return a;
}

public ItemKey FindHeaderValue(string name)
{
try
{
IEnumerable<string> values = null;
// Content headers (type, length, disposition) are among the content's headers, the others among
// the response's; names match in any casing.
if (!Response.Content.Headers.TryGetValues(name, out values)) Response.Headers.TryGetValues(name, out values);
// Only the first value is returned; a missing header or a null Response yields an empty ItemKey.
if (values != null)
{
foreach (string value in values)
{
return (ItemKey)value;
}
}
}
catch (Exception) { }
return new ItemKey();
}

internal ItemKey GetRequestUri()
{
ItemKey result = null;
// Returns null until a response with a request URI exists.
if (Response != null && Response.RequestMessage != null && Response.RequestMessage.RequestUri != null)
{
result = (ItemKey)Response.RequestMessage.RequestUri.ToString();
}
return result;
}
}
}
