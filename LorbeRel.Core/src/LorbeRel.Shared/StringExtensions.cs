using System;

namespace LorbeRel.Shared
{
    public static class StringExtensions
    {
        public static bool StartsWithIgnoringCase(this string value, string prefix)
            => value != null && value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
