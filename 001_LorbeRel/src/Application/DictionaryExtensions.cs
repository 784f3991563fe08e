/*
 * Small IDictionary helpers for a key-to-list map and for a lookup with a fallback.
 */
using System;
using System.Collections.Generic;

namespace LorbeRel.Application
{
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the value to the key's list, creating a one-item list when the key is new;
        /// duplicate values are kept.
        /// </summary>
        public static void Append<TKey, TVal>(this IDictionary<TKey, List<TVal>> dict, TKey key, TVal value)
        {
            if (dict.TryGetValue(key, out var vals))
            {
                vals.Add(value);
            }
            else
            {
                dict.Add(key, new List<TVal> {value});
            }
        }

        /// <summary>
        /// Calls func on the stored value when the key exists, otherwise funcDefault; only one of
        /// the two runs.
        /// </summary>
        public static TResult TryGetFrom<TKey, TValue, TResult>(
            this IDictionary<TKey, TValue> dict,
            TKey key,
            Func<TValue, TResult> func,
            Func<TResult> funcDefault)
        {
            return !dict.TryGetValue(key, out var val)
                ? funcDefault()
                : func(val);
        }
    }
}
