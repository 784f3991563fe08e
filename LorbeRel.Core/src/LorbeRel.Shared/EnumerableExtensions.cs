/*
 * Small LINQ helpers: a null-tolerant conversion to an array, appending one item, and keeping the
 * first item for each key.
 */
using System;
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

        public static IEnumerable<T> ConcatItem<T>(this IEnumerable<T> source, T item)
        {
            // Lazy like Concat; a null source throws ArgumentNullException.
            return source.Concat(new[] { item });
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector, IEqualityComparer<TKey> comparer = null)
        {
            var seen = new HashSet<TKey>(comparer ?? EqualityComparer<TKey>.Default);
            // The set fills as the result is enumerated, so a second enumeration yields nothing
            // because every key is already seen. For example, keys 1, 2, 1 keep the first two
            // items.
            return source.Where(item => seen.Add(keySelector(item)));
        }
    }
}
