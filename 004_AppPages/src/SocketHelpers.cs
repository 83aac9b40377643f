/*
 * Static wrappers that each hand their arguments unchanged to one call on a .NET, GTK or project
 * object: a socket timeout, a monitor lock, a file write, a notebook page, the OS version, or a
 * single interface method. Whatever that call returns is passed back. The methods that take only
 * an ArchiveReader either do nothing, return null, or return ControlHost.ResolveState with fixed
 * arguments. The methods shown keep no state, so they can be called in any order.
 */
using System;
using System.IO;
using Gtk;

using Contracts;
using Interop;
using o;

namespace App.Pages {
  public partial class SocketHelpers {
    internal static Flag Create(ArchiveReader reader) {
      // Create and Resolve both return ResolveState, differing only in the arguments: true, 17, 62
      // here against false, 772, 811 in Resolve.
      return ControlHost.ResolveState(true, 17, 62);
    }

    internal static Resource Empty(ArchiveReader reader) {
      // Returns null for any reader, so callers must handle a null Resource.
      return null;
    }

    internal static void Reset(ArchiveReader reader, bool value) {
    }

    internal static void Initialize(ArchiveReader reader) {
    }

    internal static void Release(Resource resource) {
    }

    internal static void Bind(ItemList<ArchiveReader> items, Flag flag) {
    }

    internal static void Close(Resource resource) {
    }

    internal static void Unbind(ItemList<ArchiveReader> items) {
    }

    internal static void Attach(Context2 context, ArchiveReader reader) {
    }

    internal static object Lookup(ArchiveReader reader) {
      // Returns null for any reader.
      return null;
    }

    internal static Flag Resolve(ArchiveReader reader) {
      return ControlHost.ResolveState(false, 772, 811);
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetReceiveTimeout<T0>(T0 socket, int timeout, int key1, char key2) where T0 : System.Net.Sockets.Socket {
      // ReceiveTimeout is in milliseconds, and 0 or -1 means wait without limit; values below -1
      // make the socket throw ArgumentOutOfRangeException.
      socket.ReceiveTimeout = timeout;
    }

    [System.Security.SecuritySafeCritical]
    internal static Flag Query<T0, T1>(T1 resource, T0 argument, int key1, short key2) where T1 : Resource {
      return resource.q((object)argument);
    }

    [System.Security.SecuritySafeCritical]
    internal static long GetContentLength<T0>(T0 response, char key1, char key2) where T0 : System.Net.WebResponse {
      // Response types such as HttpWebResponse report -1 here when no Content-Length header was
      // received.
      return response.ContentLength;
    }

    [System.Security.SecuritySafeCritical]
    internal static void EnterLock<T0>(T0 target, ref bool lockTaken, int key1, short key2) {
      // lockTaken must be false on entry and is set true only once the lock is held, so the caller
      // should call Monitor.Exit only when it is true.
      System.Threading.Monitor.Enter((object)target, ref lockTaken);
    }

    [System.Security.SecuritySafeCritical]
    internal static System.OperatingSystem GetOperatingSystem(int key1, short key2) {
      return System.Environment.OSVersion;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetCurrentPage<T0>(T0 notebook, int page, short key1, char key2) where T0 : Gtk.Notebook {
      // GTK treats a negative page as the last page and ignores a page number beyond the last one.
      notebook.CurrentPage = page;
    }

    [System.Security.SecuritySafeCritical]
    internal static void Refresh<T0>(T0 window, short key1, char key2) where T0 : Contracts.DialogWindow {
      window.ll();
    }

    [System.Security.SecuritySafeCritical]
    internal static void Dispatch<T0>(T0 context, int value, int key1, int key2) where T0 : Contracts.Context {
      context.dg(value);
    }

    [System.Security.SecuritySafeCritical]
    internal static void ForwardCall<T0, T1, T2>(T1 dispatcher, T0 request, int first, int second, bool flag, T2 applicable, char key1, short key2) where T0 : IRequest where T1 : IDispatcher2 where T2 : IApplicable {
      dispatcher.i(request, first, second, flag, applicable);
    }

    [System.Security.SecuritySafeCritical]
    internal static void SaveBytes<T0>(T0 path, byte[] bytes, short key1, char key2) where T0 : class {
      // The path is cast to string, so any other T0 throws InvalidCastException; WriteAllBytes
      // creates the file or overwrites an existing one.
      System.IO.File.WriteAllBytes((string)(object)path, bytes);
    }

    [System.Security.SecuritySafeCritical]
    internal static void Apply<T0, T1>(T0 host, T1 resource, short key1, short key2) where T0 : Contracts.IWidgetHost where T1 : Resource {
      host.pp(resource);
    }

    [System.Security.SecuritySafeCritical]
    internal static IChannel ConvertHandle<T0>(T0 source, int key1, int key2) where T0 : IChannelSource {
      // A plain cast with no check, so a source that does not implement IChannel throws
      // InvalidCastException.
      return (IChannel)source;
    }

    [System.Security.SecuritySafeCritical]
    internal static Resource Fetch<T0>(T0 factory, int index, short key1, short key2) where T0 : IFactory {
      return factory.f(index);
    }

    [System.Security.SecuritySafeCritical]
    internal static void Write<T0>(T0 channel, byte[] buffer, int offset, int count, int key1, char key2) where T0 : IChannel {
      channel.x(buffer, offset, count);
    }

    [System.Security.SecuritySafeCritical]
    internal static void Process<T0>(T0 box, int first, int second, int third, int fourth, short key1, int key2) where T0 : Contracts.Box2 {
      box.x(first, second, third, fourth);
    }
  }
}
