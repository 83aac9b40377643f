/*
 * Extends Random with two draws delegated to helpers given this instance, plus static wrappers for
 * date truncation, stream seeking, text conversion and absolute value.
 */
using System;
using System.IO;
using System.Security;

namespace App.Core
{
    public class RandomSource : Random
    {
        public int NextInt()
        {
            return Helpers2.GenerateNumber<Random>(this, 'Υ', 'ξ');
        }

        public int NextBounded(int a)
        {
            return ResolverHelper.NextRandom<Random>(this, a, 733, 733);
        }

        [SecuritySafeCritical]
        internal static DateTime ExtractDate(ref DateTime value, short salt, char key)
        {
            // Drops the time of day, keeping midnight.
            return value.Date;
        }

        [SecuritySafeCritical]
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, short salt, char key) where T0 : Stream
        {
            // Returns the new position; unseekable streams throw NotSupportedException.
            return stream.Seek(offset, origin);
        }

        [SecuritySafeCritical]
        internal static string ToText<T0>(T0 value, int salt, int key)
        {
            // A null value concatenates to an empty string.
            return string.Concat((object)value);
        }

        [SecuritySafeCritical]
        internal static int AbsoluteDifference(int value, int other, short salt)
        {
            // int.MinValue makes Math.Abs throw OverflowException.
            return Math.Abs(value);
        }
    }
}
