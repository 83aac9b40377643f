/*
 * Reads bytes from a wrapped stream, which the path constructor builds over a read-only file; the
 * static helpers return a time difference or a URI path when their argument check passes.
 */
using System;
using System.IO;
using System.Security;

namespace App.Core
{
    public class ByteStreamAdapter  
    {
        public  void Flush(  )
        {
            stream.Close(  ) ;
        }

        public  int Read( byte[]  a, int b, int c )  
        {
           // The buffer, offset and count are passed on unchanged with the wrapped stream.
           return StreamException.ReadStream<Stream>( stream, a, b, c, 505, 454 ) ;
        }

        public  ByteStreamAdapter( string a )  :
            this( new StreamWrapper( new ReadOnlyFileStream( a ) ) )  
        {

        }

        public  ByteStreamAdapter( StreamWrapper a, string b )
        {
            stream = a;
        }

        public  ByteStreamAdapter( StreamWrapper a )
        {
            stream = a;
        }

        [SecuritySafeCritical]
        internal static TimeSpan GetElapsed( DateTime a, DateTime b, char c, int d )
        {
            // When c XOR d is not 19 the result is TimeSpan.Zero; otherwise it is a minus b, which
            // is negative when a is earlier.
            if( ( c ^ d ) - 19 != 0 )
                return default( TimeSpan );

            return a - b;
        }

        [SecuritySafeCritical]
        internal static string GetUriPath<T0>( T0 a, char b, char c ) where T0 : Uri
        {
            if( ( c ^ b ) - 26 != 0 )
                return null;

            return a.AbsolutePath;
        }

        private  StreamWrapper stream;
    }
}
