/*
 * Small helpers that mimic a few LINQ operators: running an action per element, filtering, finding
 * the first match and finding a maximum. A null source throws InvalidOperationException, not
 * ArgumentNullException. FindAll just forwards to Where, and Max runs through the generic
 * ExecuteForEach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    [ExcludeFromCodeCoverage]
    public static class EnumerableExtensions
    {
        public static void ExecuteForEach(this IEnumerable source, Action<object> action)
        {
            if (source == null) { throw new InvalidOperationException("Source can't be null."); }
            // The source is checked before the action, so a null source throws even when the
            // action is null and the call would otherwise do nothing.
            if (action == null) { return; }

            foreach (var element in source)
            {
                action(element);
            }
        }

        public static void ExecuteForEach<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            if (source == null) { throw new InvalidOperationException("Source can't be null."); }
            if (action == null) { return; }

            foreach (var element in source)
            {
                action(element);
            }
        }

        public static IEnumerable<TSource> FindAll<TSource>(IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            return Where(source, predicate);
        }

        public static Object Find(this IEnumerable source, Predicate<Object> predicate)
        {
            if (source == null) { throw new InvalidOperationException("Source can't be null."); }
            if (predicate == null) { throw new ArgumentNullException("predicate"); }

            foreach (var value in source)
            {
                if (predicate(value))
                {
                    return value;
                }
            }

            // A null result cannot be told apart from a null element that matched.
            return null;
        }

        /// <summary>
        /// Emulates LINQ's IEnumerable extensions.
        /// </summary>
        public static IEnumerable<TSource> Where<TSource>(IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            // This check sits inside an iterator, so it runs only when the result is first
            // enumerated, not when Where or FindAll is called.
            if (source == null) { throw new InvalidOperationException("Source can't be null."); }

            foreach (var item in source)
            {
                // A null predicate passes every item through unchanged.
                if (predicate == null)
                    yield return item;
                else
                    if (predicate(item)) { yield return item; }
            }
        }

        /// <summary>
        /// Emulates LINQ's IEnumerable extensions
        /// </summary>
        public static TSource Max<TSource>(IEnumerable<TSource> source, IComparer<TSource> comparer)
        {
            // The first item is the starting maximum, so an empty source returns default; with
            // items -3 and -1, -1 is returned.
            if (source == null) { throw new InvalidOperationException("Source can't be null."); }

            var maximum = default(TSource);
            var hasValue = false;
            ExecuteForEach(source, item =>
            {
                // Only a strictly greater item replaces the maximum, so among equal maxima the
                // first one is kept: for 2, 5, 5 the first 5 is returned.
                if (!hasValue || comparer.Compare(item, maximum) > 0)
                {
                    maximum = item;
                    hasValue = true;
                }
            });

            return maximum;
        }
    }
}
