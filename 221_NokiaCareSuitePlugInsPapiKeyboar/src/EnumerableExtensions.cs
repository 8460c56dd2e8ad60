/*
 * Static helpers that run an action over a sequence, search it, filter it lazily and pick its
 * largest element with a comparer. Each helper rejects a null source with
 * InvalidOperationException rather than ArgumentNullException. FindAll forwards to Where, and Max
 * walks its input through the generic ExecuteForEach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    [ExcludeFromCodeCoverage]
    public static class EnumerableExtensions
    {
        #region Public static methods

        /// <summary>
        /// A null action makes the call do nothing, but the null source check runs first, so a null
        /// source still throws.
        /// </summary>
        public static void ExecuteForEach(IEnumerable source, Action<object> action)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            if (action == null)
            {
                return;
            }

            foreach (object item in source)
            {
                action(item);
            }
        }

        public static void ExecuteForEach<TSource>(IEnumerable<TSource> source, Action<TSource> action)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            if (action == null)
            {
                return;
            }

            foreach (TSource item in source)
            {
                action(item);
            }
        }

        public static IEnumerable<TSource> FindAll<TSource>(IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            return EnumerableExtensions.Where(source, predicate);
        }

        /// <summary>
        /// Returns the first item the predicate accepts, or null when none does or the sequence is
        /// empty, so a matching null item cannot be told apart from no match.
        /// </summary>
        public static object Find(IEnumerable source, Predicate<object> predicate)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            foreach (object item in source)
            {
                if (predicate(item))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Written as an iterator, so nothing here runs until the result is enumerated: a null
        /// source throws on the first MoveNext, not at the call. A null predicate lets every item
        /// through.
        /// </summary>
        public static IEnumerable<TSource> Where<TSource>(IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            foreach (var item in source)
            {
                if (predicate == null)
                {
                    yield return item;
                }
                else if (predicate(item))
                {
                    yield return item;
                }
            }
        }

        public static TSource Max<TSource>(IEnumerable<TSource> source, IComparer<TSource> comparer)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            // hasValue makes the first item become the maximum even if it compares below
            // default(TSource). With an empty source the result stays default(TSource), for
            // example 0 for int. Ties keep the earlier item because only a strictly greater
            // comparison replaces it.
            TSource maximum = default(TSource);
            bool hasValue = false;

            ExecuteForEach(source, item =>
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

        #endregion
    }
}
