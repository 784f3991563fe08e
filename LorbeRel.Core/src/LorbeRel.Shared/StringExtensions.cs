/*
 * String helpers that accept a null value; the case-insensitive ones compare ordinally and ignore
 * culture.
 */
namespace LorbeRel.Shared
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// A null value gives false, but a null prefix still throws from StartsWith.
        /// </summary>
        public static bool StartsWithIgnoringCase(this string value, string prefix)
            => value != null && value.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// A null value gives false, but a null part still throws from IndexOf.
        /// </summary>
        public static bool ContainsIgnoringCase(this string value, string part) => value != null && value.IndexOf(part, System.StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// Two nulls count as equal, and null compared with any string gives false.
        /// </summary>
        public static bool EqualsIgnoringCase(this string value, string other)
            => string.Equals(value, other, System.StringComparison.OrdinalIgnoreCase);

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
