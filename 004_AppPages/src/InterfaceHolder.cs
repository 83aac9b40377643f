/*
 * Holds a network interface and provides static generic helpers that each cast a constrained
 * argument to its declared base type and forward to one member. The helpers set a request method,
 * convert or combine Resource values, query a factory, concatenate three values, read a content
 * length, call sink and notification interfaces, and pick a dispatcher call from two keys.
 */
namespace App.Pages {
    internal sealed partial class InterfaceHolder {
        public System.Net.NetworkInformation.NetworkInterface Interface;
        public InterfaceHolder(System.Net.NetworkInformation.NetworkInterface networkInterface) {
            // Stored as given, so a null interface is kept as null.
            Interface = networkInterface;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetRequestMethod<T0, T1>(T1 request, T0 method, char key, int seed) where T0 : class where T1 : System.Net.WebRequest {
            // The cast through object is a reference conversion, so a method value that is not a
            // string throws InvalidCastException instead of being converted.
            request.Method = (string)(object)method;
        }
        [System.Security.SecuritySafeCritical]
        internal static Interop.Codec ConvertToOfResult<T0>(T0 resource, char first, char second) where T0 : Resource {
            return (Interop.Codec)(Resource)resource;
        }
        [System.Security.SecuritySafeCritical]
        internal static Resource CombineOperands<T0, T1>(T1 left, T0 right, char key, short seed) where T0 : Resource where T1 : Resource {
            // Uses the + operator that Resource defines; the result is boxed and then cast
            // back.
            object combined = (Resource)left + (Resource)right;
            return (Resource)combined;
        }
        [System.Security.SecuritySafeCritical]
        internal static bool CheckSupported<T0>(T0 factory, int first, int second) where T0 : Interop.Factory {
            return ((Interop.Factory)factory).d();
        }
        [System.Security.SecuritySafeCritical]
        internal static string JoinText<T0, T1, T2>(T1 first, T2 second, T0 third, int key, int seed) {
            // Concat with object arguments treats null as empty, so ("a", null, 1) yields "a1".
            return string.Concat((object)first, (object)second, (object)third);
        }
        [System.Security.SecuritySafeCritical]
        internal static void FlushStream<T0>(T0 sink, int value, int key, char seed) where T0 : Contracts.IRequestSink {
            ((Contracts.IRequestSink)sink).so(value);
        }
        [System.Security.SecuritySafeCritical]
        internal static void NotifyProgress<T0>(T0 target, float progress, short key, char seed) where T0 : Contracts.ChangeNotifiable {
            ((Contracts.ChangeNotifiable)target).uy(progress);
        }
        [System.Security.SecuritySafeCritical]
        internal static long GetContentLength<T0>(T0 request, char key, short seed) where T0 : System.Net.WebRequest {
            // A null request throws NullReferenceException here.
            return request.ContentLength;
        }
        [System.Security.SecuritySafeCritical]
        internal static void RunPipeline<T0>(T0 dispatcher, int first, int second, char keyA, char keyB) where T0 : Interop.IDispatcher {
            // The two keys choose the call: keyA 'A' (65) and keyB 'd' (100) XOR to 37, giving 0,
            // so a runs; an XOR of 38 runs q, and any other value does nothing.
            switch ((keyB ^ keyA) - 37) {
            case 0:
                ((Interop.IDispatcher)dispatcher).a(first, second);
                break;
            case 1:
                ((Interop.IDispatcher)dispatcher).q(first, second);
                break;
            }
        }
        /// <summary>
        /// Uses the same sink interface as FlushStream, here passing a bool.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SendPayload<T0>(T0 sink, bool value, char key, int seed) where T0 : Contracts.IRequestSink {
            ((Contracts.IRequestSink)sink).sp(value);
        }
    }
}
