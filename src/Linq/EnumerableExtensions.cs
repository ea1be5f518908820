using System;
using System.Collections.Generic;
using System.Linq;

namespace Linq
{
    /// <summary>
    /// Random picks over sequences, drawn with UnityEngine.Random so they follow the engine's seed.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// One random element; an empty sequence throws.
        /// </summary>
        public static T Random<T>(this IEnumerable<T> source)
        {
            var list = source as IList<T> ?? source.ToList();
            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        /// <summary>
        /// One random element among those that match; none matching throws.
        /// </summary>
        public static T Random<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Where(predicate).Random();
        }

        /// <summary>
        /// Up to count distinct elements (by position) in random order, taken at once, so the
        /// result does not change when it is enumerated again.
        /// </summary>
        public static List<T> TakeRandom<T>(this IEnumerable<T> source, int count)
        {
            var pool = source.ToList();
            var result = new List<T>();
            while (result.Count < count && pool.Count > 0)
            {
                var index = UnityEngine.Random.Range(0, pool.Count);
                result.Add(pool[index]);
                pool.RemoveAt(index);
            }

            return result;
        }

        /// <summary>
        /// Every pair of an element of source with an element of other, e.g. 2 colours by 3
        /// textures gives 6 results.
        /// </summary>
        public static List<TResult> Multiply<T1, T2, TResult>(this IEnumerable<T1> source, IEnumerable<T2> other,
            Func<T1, T2, TResult> selector)
        {
            var others = other.ToList();
            var result = new List<TResult>();
            foreach (var first in source)
            {
                foreach (var second in others)
                {
                    result.Add(selector(first, second));
                }
            }

            return result;
        }
    }
}
