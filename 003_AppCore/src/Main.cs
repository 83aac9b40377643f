/*
 * Small static helpers each wrap one framework call: sleeping, reading an object's runtime type,
 * lowercasing a string, reading a stream timeout, creating a file, listing fields, flushing a
 * stream, marking a thread as background and pulsing a monitor. None of them reads its tag or seed
 * parameter. Request keeps a label and offset and turns them into a RegexMatchCursor for a given
 * input. FileOpener and ViewFactory build new objects, and ViewFactory reads shared static
 * settings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace App.Core {
    public class StreamProcessor {
        public BufferState CreateState() {
            return new BufferState();
        }

        /// <summary>
        /// No initializer or static constructor here assigns these fields, so each one reads as
        /// null.
        /// </summary>
        public class Priority {
            public static readonly Priority Low;
            public static readonly Priority Normal;
            public static readonly Priority High;
        }

        public class StreamDirection {
            public static readonly StreamDirection Input;
            public static readonly StreamDirection Output;
            public static readonly StreamDirection Both;
        }

        public class BufferState {
            public float Progress;

            /// <summary>
            /// This blocks the calling thread for the given number of milliseconds.
            /// </summary>
            internal static void Throttle(int milliseconds, short tag, int seed) {
                Thread.Sleep(milliseconds);
            }

            internal static Type ResolveType<T0>(T0 value, short tag, int seed) {
                // Casting to object makes GetType report the runtime type, so a boxed struct gives
                // its own type; a null value throws NullReferenceException.
                return ((object) value).GetType();
            }

            internal static string ToLowerName<T0>(T0 value, short tag, int seed) where T0 : class {
                // The cast succeeds only for a string at run time and throws InvalidCastException
                // otherwise; ToLower uses the current culture, and a null value throws there.
                return ((string) (object) value).ToLower();
            }
        }

        /// <summary>
        /// This returns the stream's ReadTimeout in milliseconds and reads no data; streams without
        /// timeout support throw InvalidOperationException.
        /// </summary>
        internal static int ReadBlock<T0>(T0 stream, int tag, int seed) where T0 : Stream {
            return stream.ReadTimeout;
        }

        /// <summary>
        /// File.Create creates or truncates the file and returns an open FileStream that the caller
        /// must dispose.
        /// </summary>
        internal static FileStream OpenFile<T0>(T0 path, short tag, int seed) where T0 : class {
            return File.Create((string) (object) path);
        }
    }

    public class CodecException : Exception {
        /// <summary>
        /// Stand-in for the missing decoder: a stable token built from the two arguments that pick
        /// the entry (the decoders present index their table by such a pair), never the hidden
        /// text.
        /// </summary>
        internal static string Decode(int id, int offset, int length) {
            // For id 5 and offset 3, 5 ^ 3 is 6, giving "Decode_6"; length is not used.
            return string.Join("_", "Decode", id ^ offset);
        }

        internal static FieldInfo[] ReadFieldInfos<T0>(T0 type, short tag, int seed) where T0 : Type {
            // Called without binding flags, GetFields returns only public fields, both instance
            // and static.
            return type.GetFields();
        }

        internal static void FlushStream<T0>(T0 stream, char tag, char seed) where T0 : Stream {
            stream.Flush();
        }
    }

    public class TokenDecoder {
        /// <summary>
        /// Stand-in for the missing decoder: a stable token built from the two arguments that pick
        /// the entry (the decoders present index their table by such a pair), never the hidden
        /// text.
        /// </summary>
        internal static string DecodeSegment(int id, int offset, int length) {
            // For id 5 and length 3, 5 ^ 3 is 6, giving "DecodeSegment_6"; offset is not used.
            return string.Join("_", "DecodeSegment", id ^ length);
        }

        /// <summary>
        /// The argument must be a Thread at run time, and a background thread does not keep the
        /// process alive.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetBackground<T0>(T0 thread, int tag, int seed) where T0 : class {
            ((Thread)(object)thread).IsBackground = true;
        }

        internal static void NotifyWaiter<T0>(T0 target, int tag, int seed) {
            // The caller must hold the lock on target, or Monitor.Pulse throws
            // SynchronizationLockException; it wakes one waiting thread.
            Monitor.Pulse((object) target);
        }
    }

    public class Request {
        /// <summary>
        /// This holds the input from the latest CreateRequest call and is only written.
        /// </summary>
        private TextValue lastInput;
        public string Label;
        public int Offset;

        public static int DefaultFlag = 1;

        public RegexMatchCursor CreateRequest(TextValue input) {
            lastInput = input;
            // Label becomes a TextValue through an explicit conversion before it is passed on with
            // Offset.
            return new RegexMatchCursor(input, (TextValue) Label, Offset);
        }

        public static Request Create(string label, int offset) {
            Request request = new Request();
            request.Label = label;
            request.Offset = offset;
            return request;
        }

        public static Request CreateDefault(string label) {
            return Create(label, 0);
        }
    }

    public class FileOpener {
        /// <summary>
        /// Both factory methods ignore their arguments and return a new instance.
        /// </summary>
        public static FileOpener Open(TypeRegistry registry, int mode, TypeDescriptor descriptor, int flags) {
            return new FileOpener();
        }

        public static FileOpener OpenShared(TypeRegistry registry, int mode, TypeDescriptor descriptor, int flags) {
            return new FileOpener();
        }

        public static int MaxAttempts = 2;

        public static int MinAttempts = 1;
    }

    public class ViewFactory {
        public TaskState CreateView(int level, TextValue target) {
            return new TaskState(level, target);
        }

        public bool IsEnabled() {
            // Enabled is static, so every instance reports the same value.
            return Enabled;
        }

        public static int Index = 0;

        public static bool Enabled = true;
    }
}
