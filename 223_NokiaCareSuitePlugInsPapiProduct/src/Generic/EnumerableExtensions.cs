/*
 * Small LINQ-style helpers over IEnumerable<T>: a foreach runner, a Predicate-based filter and a
 * Max that uses an explicit IComparer. Max is built on ExecuteForEach, and FindAll is built on
 * Where.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.Generic
{
    public static class EnumerableExtensions
    {
        public static void ExecuteForEach<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            // A null source raises InvalidOperationException, not ArgumentNullException. A null
            // action makes the call a no-op without enumerating.
            if (source == null)
                throw new InvalidOperationException(
                    "Source can't be null.");

            if (action == null)
                return;

            foreach (TSource current in source)
                action(current);
        }
        public static IEnumerable<TSource> FindAll<TSource>(this IEnumerable<TSource> source,
            Predicate<TSource> predicate)
        {
            // Resolves to the Predicate-based Where below, since a Predicate<T> is not a Func<T,
            // bool>.
            return source.Where(predicate);
        }

        /// <summary>
        /// Because this is an iterator method, the null-source check and the filtering run only
        /// when the result is enumerated. A null predicate passes every item through.
        /// </summary>
        public static IEnumerable<TSource> Where<TSource>(this IEnumerable<TSource> source,
            Predicate<TSource> predicate)
        {
            if (source == null)
                throw new InvalidOperationException(
                    "Source can't be null.");

            foreach (TSource current in source)
            {
                if (predicate != null)
                {
                    if (predicate(current) == true)
                        yield return current;
                }
                else
                    yield return current;
            }
        }

        public static TSource Max<TSource>(this IEnumerable<TSource> source, IComparer<TSource> comparer)
        {
            if (source == null)
                throw new InvalidOperationException(
                    "Source can't be null.");

            // An empty source returns default(TSource), which is null for reference types. The
            // first item always becomes the maximum, and later items replace it only when Compare
            // returns greater than zero, so with ranks 3, 5, 5 the first 5 wins.
            TSource maximum = default(TSource);
            bool hasValue = false;

            source.ExecuteForEach(
                (item) =>
                {
                    if (!hasValue || comparer.Compare(item, maximum) > 0)
                    {
                        maximum = item;
                        hasValue = true;
                    }
                }
            );

            return maximum;
        }
    }
}
