/*
 * Reduces an AggregateException to a single exception, typically the first real failure inside it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.Utility
{
    public static class ExceptionUtility
    {
        /// <summary>
        /// Flatten unwraps nested aggregates first. For example, an aggregate wrapping another
        /// aggregate that holds an IOException and a TimeoutException yields the IOException.
        /// </summary>
        public static Exception ExtractOriginalException(this AggregateException aggregateException)
        {
            // Null input gives null rather than an exception, so callers can pass a possibly
            // missing task exception directly.
            if (aggregateException == null)
            {
                return null;
            }

            var flattenAggregateException = aggregateException.Flatten();

            // Only the first inner exception is returned; any later ones are dropped.
            if (flattenAggregateException.InnerExceptions.Count > 0)
            {
                return flattenAggregateException.InnerExceptions[0];
            }

            // An aggregate with no inner exceptions is returned unchanged, so the result is
            // non-null whenever the input is.
            return aggregateException;
        }
    }
}
