/*
 * Converts 64-bit values and rounded millisecond counts to int by clamping to int's range instead
 * of letting the cast wrap.
 */
using System;

namespace LorbeRel.Shared
{
    public static class NumberExtensions
    {
        public static int SafeLongToInt(this long value)
        {
            // For example, 3,000,000,000 gives 2,147,483,647, not a wrapped negative number.
            return value > int.MaxValue ? int.MaxValue : value < int.MinValue ? int.MinValue : (int)value;
        }

        public static int TotalMilisecondsRounded(this TimeSpan value)
        {
            // Math.Round rounds midpoints to even, so 2.5 ms gives 2.
            return ((long)Math.Round(value.TotalMilliseconds)).SafeLongToInt();
        }
    }
}
