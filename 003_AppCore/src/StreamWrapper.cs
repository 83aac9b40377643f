using System;
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace App.Core
{
    public partial class StreamWrapper : System.IO.Stream
    {
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (t != 0)
            {
                return Extensions.ReadBlock(this, buffer, offset, count);
            }
            return ReadCore(buffer, offset, count);
        }

        private int ReadCore(byte[] buffer, int offset, int count)
        {
            // Starts at -1 so that every swallowed failure reports -1 rather than a byte count.
            int read = -1;
            try
            {
                read = StreamException.ReadStream<System.IO.Stream>(v, buffer, offset, count, 651, 692);
            }
            catch (System.Net.Sockets.SocketException socketError)
            {
                if (SocketErrorHelper.GetErrorCode<System.Net.Sockets.SocketException>(socketError, 934, 'έ') == System.Net.Sockets.SocketError.TimedOut)
                {
                    // Timeouts become MessageException with the socket error kept as the inner
                    // exception, so callers can tell them from other failures.
                    throw new MessageException(MessageException.GetMessage<System.Exception>(socketError, 'ǹ', 'Ǒ'), (System.Exception) socketError);
                }
            }
            catch (System.Exception error)
            {
                // A socket exception wrapped as the inner exception is handled like a direct one.
                // Only a timeout rethrows. Any other wrapped socket error is swallowed whatever u
                // holds, so -1 is returned.
                if (BufferWriter.GetInnerException<System.Exception>(error, 'ʩ', 747) != null
                    && SettingsStore.TextEntry.AreSameType<System.Type, System.Type>(BufferWriter.GetExceptionType<System.Exception>(BufferWriter.GetInnerException<System.Exception>(error, 'ϑ', 915), 263, 357), typeof (System.Net.Sockets.SocketException), '˩', 'ʳ'))
                {
                    if (((System.Net.Sockets.SocketException) error.InnerException).SocketErrorCode == System.Net.Sockets.SocketError.TimedOut)
                    {
                        throw new MessageException(error.Message, error);
                    }
                }
                else if (!this.u)
                {
                    throw error;
                }
            }

            return read;
        }

        public new async System.Threading.Tasks.Task<int> ReadAsync(byte[] buffer, int offset, int count)
        {
            return StreamException.ReadStream<System.IO.Stream>(v, buffer, offset, count, 855, 872);
        }

        public StreamWrapper(ReadOnlyFileStream stream) : base()
        {
            this.v = stream;
        }

        public StreamWrapper(System.IO.Stream stream) : base()
        {
            this.v = stream;
        }

        public StreamWrapper() : base()
        {
        }

        public override bool CanRead
        {
            get
            {
                return TextHelpers.StreamReadable<System.IO.Stream>(v, 'ɐ', 557);
            }
        }

        public override bool CanSeek
        {
            get
            {
                return ValueWriter.IsSeekable<System.IO.Stream>(v, 761, '˧');
            }
        }

        public override bool CanWrite
        {
            get
            {
                return IsWritable<System.IO.Stream>(v, 'Ɍ', 605);
            }
        }

        public override bool CanTimeout
        {
            get
            {
                return TextHelpers.StreamReadable<System.IO.Stream>(v, 'à', 158);
            }
        }

        public override int ReadTimeout
        {
            get
            {
                return StreamProcessor.ReadBlock<System.IO.Stream>(v, 725, 689);
            }
            set
            {
                // Timeout failures are ignored, e.g. streams without timeout support throw
                // InvalidOperationException.
                try
                {
                    TimeoutFaultException.SetReadTimeout<System.IO.Stream>(v, value, 'Ō', 269);
                }
                catch (System.Exception)
                {
                }
            }
        }

        public override int WriteTimeout
        {
            get
            {
                return StreamException.GetWriteTimeout<System.IO.Stream>(v, '¦', 237);
            }
            set
            {
                // Same as the read timeout: a failure to set it is ignored.
                try
                {
                    TextDecoder.StreamHelpers.SetWriteTimeout<System.IO.Stream>(v, value, 685, 738);
                }
                catch (System.Exception)
                {
                }
            }
        }

        public override long Length
        {
            get
            {
                return TextDecoder.StreamHelpers.MeasureStream<System.IO.Stream>(v, 503, 413);
            }
        }

        public override long Position
        {
            get
            {
                return TextDecoder.StreamHelpers.MeasureStream<System.IO.Stream>(v, 939, 960);
            }
            set
            {
                AssignPosition<System.IO.Stream>(v, value, '\u009F', 238);
            }
        }

        /// <summary>
        /// Returns 1 when v is readable and 0 otherwise.
        /// </summary>
        public int GetStatusCode()
        {
            if (!TextHelpers.StreamReadable<System.IO.Stream>(v, 'ɏ', 562))
            {
                return 0;
            }

            return 1;
        }

        public int ReadBuffer(byte[] buffer, int offset, int count)
        {
            return StreamException.ReadStream<System.IO.Stream>(this, buffer, offset, count, 142, 177);
        }

        public int ReadBytes(byte[] buffer)
        {
            // Reads through this wrapper, so the same timeout and suppression rules apply.
            int read = StreamException.ReadStream<System.IO.Stream>(this, buffer, 0, buffer.Length, 545, 542);
            // A zero-byte read becomes -1, both at end of stream and for an empty buffer.
            if (read <= 0)
            {
                return -1;
            }

            return read;
        }

        public new void Close()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Flushes bv, then disposes v under a lock. Every failure is swallowed, so releasing never
        /// throws.
        /// </summary>
        internal void ReleaseResources()
        {
            System.Type syncRoot;
            bool lockTaken;
            if (bv != null)
            {
                try
                {
                    bv.Flush();
                }
                catch (System.Exception)
                {
                }
            }

            // The lock object is shared by every caller in the process, so releases across all
            // instances are serialised.
            syncRoot = typeof (System.IO.Stream);
            lockTaken = false;
            try
            {
                // lockTaken is only set once the lock is held, so the finally block exits only a
                // lock that was entered.
                SyncHelper.EnterLock<object>(syncRoot, ref lockTaken, '\u0014', 105);
                try
                {
                    // v stays null after the parameterless constructor, so disposal is skipped
                    // then.
                    if (v != null)
                    {
                        SettingsStore.DisposeStream<System.IO.Stream>(v, 717, 764);
                    }
                }
                catch (System.Exception error)
                {
                    ObjectExtensions.Swallow(error);
                    return;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(syncRoot);
                }
            }
        }

        public void SetPosition(long position)
        {
            RandomSource.SeekStream<System.IO.Stream>(v, position, System.IO.SeekOrigin.Begin, 774, '̖');
        }

        public long GetLength()
        {
            return TextDecoder.StreamHelpers.MeasureStream<System.IO.Stream>(v, 338, 312);
        }

        public override void Flush()
        {
            CodecException.FlushStream<System.IO.Stream>(v, 'Ν', 'ή');
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            return RandomSource.SeekStream<System.IO.Stream>(v, offset, origin, 134, '\u0096');
        }

        public override void SetLength(long value)
        {
            CallbackHost.TruncateStream<System.IO.Stream>(v, value, 950, 921);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            StreamAdapter.WriteBlock<System.IO.Stream>(v, buffer, offset, count, 418, 'Ǖ');
        }

        [SecuritySafeCritical]
        internal static bool IsWritable<T0>(T0 stream, char key, short check) where T0 : System.IO.Stream
        {
            // Reports false without touching the stream when the key and check pair fails the
            // guard. Otherwise it mirrors CanWrite.
            if (((key ^ check) - 17) != 0)
            {
                return false;
            }

            return stream.CanWrite;
        }

        [SecuritySafeCritical]
        internal static void AssignPosition<T0>(T0 stream, long position, char key, int check) where T0 : System.IO.Stream
        {
            // The position is assigned only when the key and check pair passes the guard.
            // Otherwise the call does nothing.
            if (((check ^ key) - 113) == 0)
            {
                stream.Position = position;
            }
        }
    }
}
