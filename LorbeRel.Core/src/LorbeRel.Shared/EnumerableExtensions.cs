using System.Collections.Generic;
using System.Linq;

namespace LorbeRel.Shared
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// An array of the items; an empty array for null.
        /// </summary>
        public static T[] SafeToArray<T>(this IEnumerable<T> items) => items?.ToArray() ?? new T[0];
    }
}
