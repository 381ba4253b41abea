/*
 * Null-tolerant helpers for sequences, lists and dictionaries, plus a checked ulong sum and an int
 * tweak read with a fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra.Configuration.Tweaks;
using Ixdavan.Infra.DataStructures;

namespace Ixdavan.Infra.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> items) where T : class
        {
            // Filtering is lazy; a null source gives an empty sequence.
            return items == null ? Enumerable.Empty<T>() : items.Where(item => item != null);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            // Any stops at the first item, so a lazy sequence is not run to its end.
            return items == null || !items.Any();
        }

        /// <summary>
        /// A new list with the same items, or null for null.
        /// </summary>
        public static List<T> SafeCopy<T>(this List<T> list)
        {
            // The copy is shallow: the new list holds the same item references.
            return list == null ? null : new List<T>(list);
        }

        public static T SafeCopy<T>(this T item) where T : class, ICopyable<T>
        {
            return item?.Copy();
        }

        public static void AddIfNotExists<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // An existing key keeps its value, and the new one is dropped.
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);
            }
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            // A missing key and a key stored with the default value both give default(TValue).
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        public static ulong Sum<T>(this IEnumerable<T> items, Func<T, ulong> selector)
        {
            ulong sum = 0;
            foreach (T item in items)
            {
                // Checked, so going past ulong.MaxValue throws OverflowException instead of
                // wrapping.
                sum = checked(sum + selector(item));
            }
            return sum;
        }

        /// <summary>
        /// The tweak's value, or fallback while the tweak is left at int.MinValue (unset).
        /// </summary>
        public static int OrIfIntMin(this TweakRef<int> tweak, int fallback)
        {
            int value = tweak.Value;
            // For a tweak with default int.MinValue and nothing loaded, OrIfIntMin(5) gives 5; any
            // other value is returned as it is.
            return value == int.MinValue ? fallback : value;
        }
    }
}
