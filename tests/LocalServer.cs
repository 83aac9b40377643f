using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A small HTTP server on 127.0.0.1 for the tests: files with byte ranges, pages, redirects and
/// refusals. Nothing the program fetches in the tests leaves this machine.
/// </summary>
sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, Func<HttpListenerRequest, HttpListenerResponse, byte[]>> routes = new Dictionary<string, Func<HttpListenerRequest, HttpListenerResponse, byte[]>>();
    public readonly List<string> Requests = new List<string>();
    public readonly int Port;

    public LocalServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string Url(string path) => "http://127.0.0.1:" + Port + path;

    /// <summary>
    /// Serves the bytes, answering HEAD and "Range: bytes=a-b" requests as a file server does.
    /// </summary>
    public LocalServer File(string path, byte[] content, string type = "application/octet-stream")
    {
        routes[path] = (request, response) =>
        {
            response.ContentType = type;
            response.AddHeader("Accept-Ranges", "bytes");
            long start = 0, end = content.Length - 1;
            string range = request.Headers["Range"];
            if (range != null && range.StartsWith("bytes="))
            {
                string[] parts = range.Substring(6).Split('-');
                start = long.Parse(parts[0]);
                if (parts[1].Length > 0) end = Math.Min(long.Parse(parts[1]), content.Length - 1);
                response.StatusCode = 206;
                response.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + content.Length);
            }
            var slice = new byte[end - start + 1];
            Array.Copy(content, start, slice, 0, slice.Length);
            return slice;
        };
        return this;
    }

    public LocalServer Page(string path, string html) => File(path, Encoding.UTF8.GetBytes(html), "text/html");

    public LocalServer Redirect(string path, string target)
    {
        routes[path] = (request, response) => { response.StatusCode = 302; response.RedirectLocation = target; return new byte[0]; };
        return this;
    }

    /// <summary>
    /// Answers the first requests with the status, the later ones with the bytes (a server that
    /// is busy for a while).
    /// </summary>
    public LocalServer Busy(string path, int failures, int status, byte[] content)
    {
        File(path, content);
        var serve = routes[path];
        int seen = 0;
        routes[path] = (request, response) =>
        {
            if (Interlocked.Increment(ref seen) > failures) return serve(request, response);
            response.StatusCode = status;
            return new byte[0];
        };
        return this;
    }

    public LocalServer Status(string path, int status)
    {
        routes[path] = (request, response) => { response.StatusCode = status; return new byte[0]; };
        return this;
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
        }
    }

    void Answer(HttpListenerContext context)
    {
        try
        {
            string path = context.Request.Url.AbsolutePath;
            lock (Requests) Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + context.Request.Headers["Range"]);
            Func<HttpListenerRequest, HttpListenerResponse, byte[]> route;
            byte[] body = new byte[0];
            if (routes.TryGetValue(path, out route)) body = route(context.Request, context.Response);
            else context.Response.StatusCode = 404;
            context.Response.ContentLength64 = body.Length;
            if (context.Request.HttpMethod != "HEAD") context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
        catch (Exception)
        {
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
