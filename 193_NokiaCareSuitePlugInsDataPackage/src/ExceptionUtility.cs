/*
 * Turns an AggregateException from a failed task into the first exception it holds after nested
 * aggregates are flattened; null gives null, and an aggregate with no inner exceptions is returned
 * as it is.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal static class ExceptionUtility
    {
        public static Exception ExtractOriginalException(this AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return null;
            }

            AggregateException flattened = aggregateException.Flatten();
            return flattened.InnerExceptions.Count > 0 ? flattened.InnerExceptions[0] : aggregateException;
        }
    }
}
