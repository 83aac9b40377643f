/*
 * Wraps a long tick count with implicit conversions both ways, comparison by Value, and static
 * helpers that parse from and format to TextValue.
 */
using System;

namespace App.Core
{
    public class Ticks
    {
        public long Value;

        /// <summary>
        /// Gives a negative, zero or positive result as long.CompareTo does; a null argument
        /// throws.
        /// </summary>
        public int CompareValue(Ticks val)
        {
            return this.Value.CompareTo(val.Value);
        }

        public static long Parse(TextValue s)
        {
            return ValueReader.ParseLong<string>((string)s, '=', 107);
        }

        public static long MaxTicks
        {
            get { return long.MaxValue; }
        }

        public static long MinTicks
        {
            get { return long.MinValue; }
        }

        public static TextValue ToText(long s)
        {
            return new TextValue(RandomSource.ToText<object>((object)s, 83, 83));
        }

        public Ticks()
        {
            Value = 0;
        }

        public static implicit operator Ticks(long d)
        {
            return new Ticks(d);
        }

        /// <summary>
        /// Converting a null Ticks to long throws, since d.Value is read without a check.
        /// </summary>
        public static implicit operator long(Ticks d)
        {
            return d.Value;
        }

        public Ticks(long value)
        {
            Value = value;
        }
    }
}
