/*
 * Unwraps an AggregateException to the first exception it holds after nested aggregates are
 * flattened; null input gives null.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Utility
{
    public static class ExceptionUtility
    {
        public static Exception ExtractOriginalException(AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return null;
            }

            // Flatten lifts the contents of nested aggregates into one level, so index 0 is never
            // another AggregateException.
            var flattenedException = aggregateException.Flatten();

            if (flattenedException.InnerExceptions.Count > 0)
            {
                return flattenedException.InnerExceptions[0];
            }

            // Reached only when the aggregate holds no inner exceptions.
            return aggregateException;
        }
    }
}
