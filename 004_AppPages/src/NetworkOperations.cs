/*
 * Thin static wrappers that each forward one call to a framework or app object: socket reads, HTTP
 * response status, content and headers, monitor release, substring, entry-assembly lookup and
 * several app interfaces. TryApply is the only one with logic; it evaluates options built from a
 * context against a resource and turns an OptionException into a false flag. Generic constraints
 * let callers pass derived types straight through.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Contracts;
using Interop;

namespace App.Pages
{
  internal sealed partial class SharedBuffers
  {
    /// <summary>
    /// Static, so every instance and caller shares this one 54-element array, and its contents
    /// persist between uses.
    /// </summary>
    internal static char[] ScratchChars = new char[54];
    internal void Reset() { }
  }

  internal sealed partial class InteropUtilities
  {
    /// <summary>
    /// Starts from the flag ResolveState gives for false and replaces it with the true result only
    /// if Evaluate returns normally. Any exception other than OptionException reaches the caller.
    /// </summary>
    internal static Flag TryApply(Context context, Resource resource)
    {
      Options options = PageWindow.GetResult<Context2>(context, 957, (char)924);
      Flag result = ControlHost.ResolveState(false, 458, 485);
      try
      {
        Dispatcher.RequestComparer.Evaluate<Resource, Options, object>(options, resource, Options.Default, 818, '\u0356');
        result = ControlHost.ResolveState(true, 777, 806);
      }
      catch (Options.OptionException)
      {
        // Set by a direct cast rather than through ResolveState, so this path skips that method
        // entirely.
        result = (Flag)false;
      }
      return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static X509ChainStatusFlags GetChainStatusFlags(ref X509ChainStatus status, short key1, char key2)
    {
      // The ref parameter lets the struct be read without copying it. Only its Status flags are
      // returned, not the status text.
      return status.Status;
    }

    [System.Security.SecuritySafeCritical]
    internal static HttpStatusCode GetStatusCode<T0>(T0 response, char key1, int key2) where T0 : HttpResponseMessage
    {
      return response.StatusCode;
    }

    [System.Security.SecuritySafeCritical]
    internal static Assembly LoadEntryAssembly(char key1, int key2)
    {
      return Assembly.GetEntryAssembly();
    }

    [System.Security.SecuritySafeCritical]
    internal static bool TryValidate<T0>(T0 options, short key1, char key2) where T0 : AppOptions
    {
      return options.Validate();
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetOption<T0, T1>(T0 holder, T1 value, int key1, short key2) where T0 : IStateHolder where T1 : class
    {
      // The double cast throws InvalidCastException if a non-null value is not actually a string
      // at run time.
      holder.SetState((string)(object)value);
    }

    [System.Security.SecuritySafeCritical]
    internal static int ComputeCount<T0>(T0 source, int index, char key1, int key2) where T0 : ICountProvider
    {
      return source.GetCount(index);
    }
  }

  internal sealed partial class TransportException : Exception
  {
    [System.Security.SecuritySafeCritical]
    internal static int ReceiveData<T0>(T0 socket, byte[] buffer, int offset, int size, SocketFlags flags, short key1, int key2) where T0 : Socket
    {
      // Returns the count actually read, which can be less than size. A count of 0 means the
      // remote side shut down the connection.
      return socket.Receive(buffer, offset, size, flags);
    }

    [System.Security.SecuritySafeCritical]
    internal static Resource ReadValue<T0>(T0 source, char key1, char key2) where T0 : ConfigSource
    {
      object value = source.GetResource();
      // A direct cast, so an object of another type throws InvalidCastException instead of giving
      // null.
      return (Resource)value;
    }

    [System.Security.SecuritySafeCritical]
    internal static void Subscribe<T0, T1>(T0 dialog, T1 presenter, short key1, int key2) where T0 : Dialog2 where T1 : IPresenter
    {
      dialog.SetPresenter(presenter);
    }

    [System.Security.SecuritySafeCritical]
    internal static string ExtractText<T0>(T0 text, int start, int length, char key1, short key2) where T0 : class
    {
      // Throws ArgumentOutOfRangeException when start plus length runs past the end of the string.
      return ((string)((object)text)).Substring(start, length);
    }

    [System.Security.SecuritySafeCritical]
    internal static void ReleaseLock<T0>(T0 lockObject, char key1, short key2)
    {
      // The calling thread must hold the monitor on this same reference. A value-type argument is
      // boxed to a new object that no thread holds, so Exit throws SynchronizationLockException.
      System.Threading.Monitor.Exit((object)lockObject);
    }

    [System.Security.SecuritySafeCritical]
    internal static Flag LookupItem<T0, T1>(T0 resource, T1 name, short key1, char key2) where T0 : Resource where T1 : class
    {
      return resource.Lookup((string)(object)name);
    }

    [System.Security.SecuritySafeCritical]
    internal static int CountItems<T0>(T0 counter, char key1, char key2) where T0 : Counter
    {
      return counter.GetCount();
    }

    [System.Security.SecuritySafeCritical]
    internal static void Bind<T0, T1>(T0 context, T1 source, char key1, char key2) where T0 : Context where T1 : ConfigSource
    {
      context.SetSource(source);
    }

    [System.Security.SecuritySafeCritical]
    internal static ILengthSource FetchRecord<T0>(T0 binding, int index, int key1, int key2) where T0 : Binding
    {
      Stream stream = binding.OpenStream(index);
      // The as cast gives null when the opened stream does not implement ILengthSource.
      return stream as ILengthSource;
    }

    [System.Security.SecuritySafeCritical]
    internal static HttpContent GetContent<T0>(T0 response, short key1, int key2) where T0 : HttpResponseMessage
    {
      return response.Content;
    }

    [System.Security.SecuritySafeCritical]
    internal static int MeasureEntries<T0>(T0 handle, char key1, char key2) where T0 : IHandle
    {
      return handle.GetSize();
    }

    [System.Security.SecuritySafeCritical]
    internal static bool TryGetHeaderValues<T0, T1>(T0 headers, T1 name, ref System.Collections.Generic.IEnumerable<string> values, int key1, int key2) where T0 : HttpHeaders where T1 : class
    {
      // The ref argument is passed as out. When the header is absent, the call returns false and
      // values is set to null.
      return headers.TryGetValues((string)(object)name, out values);
    }
  }
}
