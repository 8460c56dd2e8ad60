/*
 * Reduces an AggregateException to the first exception it carries.
 */
using System;
using Nokia.Sirrah.Flash.Brom.Exceptions;
using Nokia.CareSuite.Log;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.Utility
{
    public static class ExceptionUtility
    {
        public static Exception ExtractOriginalException(AggregateException aggregateException)
        {
            if (aggregateException == null)
                return null;

            // Flatten lifts nested aggregates to one level, so index 0 holds a non-aggregate
            // exception.
            var flattenedAggregateException = aggregateException.Flatten();

            if (flattenedAggregateException.InnerExceptions.Count > 0)
                return flattenedAggregateException.InnerExceptions[0];

            // With no inner exceptions, the aggregate itself is returned, not null.
            return aggregateException;
        }
    }
}
