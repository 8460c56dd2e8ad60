/*
 * Extension methods over IEnumerable and IEnumerable<T> that run an action on each item, filter,
 * find the first match, and take a maximum with a supplied comparer. A null source always raises
 * InvalidOperationException, not ArgumentNullException. Null delegates are handled per method:
 * ExecuteForEach ignores them, Where treats them as match-all, and Find rejects them. FindAll is
 * built on Where, and Max on ExecuteForEach.
 */
namespace Nokia.CareSuite.PlugIns
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Set of utility functions for easier use of types inheriting IEnumerable.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Invoke specific method for all items from collection.
        /// </summary>
        /// <param name="source">Collection of items.</param>
        /// <param name="action">Method that should be invoked with items from collection.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This extension can be executed on null instance to through an expectable exception.")]
        public static void ExecuteForEach(this IEnumerable source, Action<object> action)
        {
            // Checked before the action, so a null source throws even when the action is null.
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            // A null action makes the call do nothing instead of raising an error.
            if (action == null)
            {
                return;
            }

            // Items are visited in the source's own order. An exception thrown by action ends the
            // loop at that item.
            foreach (var item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Invoke specific method for all items from collection.
        /// </summary>
        /// <typeparam name="TSource">Type of collection items.</typeparam>
        /// <param name="source">Collection of items.</param>
        /// <param name="action">Method that should be invoked with items from collection.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This extension can be executed on null instance to through an expectable exception.")]
        public static void ExecuteForEach<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            if (action == null)
            {
                return;
            }

            // Same rules as the non-generic overload; the view uses this overload to add grid
            // rows.
            foreach (var item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Finds all items from collection that match specified condition.
        /// </summary>
        /// <typeparam name="TSource">Type of collection items.</typeparam>
        /// <param name="source">Collection of items.</param>
        /// <param name="predicate">Method that should reliably conduct whether item should be included in return value.</param>
        /// <returns>Collection of items that satisfy condition or empty collection.</returns>
        public static IEnumerable<TSource> FindAll<TSource>(this IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            // Binds to the Predicate-based Where in this class, so a null predicate returns every
            // item.
            return source.Where(predicate);
        }

        /// <summary>
        /// Finds item from collection that matches specified condition.
        /// </summary>
        /// <param name="source">Collection of items.</param>
        /// <param name="predicate">Method that should reliably conduct whether item is searched for.</param>
        /// <returns>Object that matches condition or null.</returns>
        public static object Find(this IEnumerable source, Predicate<object> predicate)
        {
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            if (predicate == null)
            {
                // Unlike the other methods here, this one treats a missing predicate as an
                // argument error.
                throw new ArgumentNullException("predicate");
            }

            foreach (var item in source)
            {
                if (predicate(item))
                {
                    // Returns the first match only; later items are not examined.
                    return item;
                }
            }

            // A matching item that is itself null also returns null, so the caller cannot tell it
            // from no match.
            return null;
        }

        /// <summary>
        /// Filters collection for items that match specific condition.
        /// </summary>
        /// <typeparam name="TSource">Type of collection items.</typeparam>
        /// <param name="source">Collection of items.</param>
        /// <param name="predicate">Method that should reliably conduct whether item should be included in returned collection.</param>
        /// <returns>Collection of items that satisfy condition.</returns>
        public static IEnumerable<TSource> Where<TSource>(this IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            // This method is an iterator, so this check and the filtering run only when the result
            // is enumerated, not when Where is called.
            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            foreach (var item in source)
            {
                // A null predicate lets every item through.
                if (predicate != null)
                {
                    if (predicate(item))
                    {
                        yield return item;
                    }
                }
                else
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns the maximum value in a generic sequence.
        /// </summary>
        /// <typeparam name="TSource">Type of collection items.</typeparam>
        /// <param name="source">Collection of items.</param>
        /// <param name="comparer">Instance of an object used to compare values.</param>
        /// <returns>The maximum value in the sequence.</returns>
        public static TSource Max<TSource>(this IEnumerable<TSource> source, IComparer<TSource> comparer)
        {
            TSource maximum;

            if (source == null)
            {
                throw new InvalidOperationException("Source can't be null.");
            }

            // The first item becomes the starting maximum; a later item replaces it only when
            // comparer ranks it above the current one. An empty source returns default(TSource).
            maximum = default(TSource);
            var hasValue = false;
            source.ExecuteForEach(item =>
            {
                // Example with an integer comparer over 3, 7, 5: maximum goes 0, 3, 7 and stays 7.
                // On a tie the earlier item stays, because only a strictly greater result replaces
                // it.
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
