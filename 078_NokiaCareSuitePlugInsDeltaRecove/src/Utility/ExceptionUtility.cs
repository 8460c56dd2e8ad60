/*
 * Unwraps an AggregateException to the first exception underneath it.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery.Utility
{
    using System;

    public static class ExceptionUtility
    {
        public static Exception ExtractOriginalException(AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return null;
            }

            // Flatten lifts the inner exceptions of nested AggregateExceptions, so element 0 is an
            // underlying exception and not another wrapper.
            var flattenedAggregateException = aggregateException.Flatten();
            
            // When there are no inner exceptions, the original aggregate is returned rather than
            // null.
            return flattenedAggregateException.InnerExceptions.Count > 0 ? 
                flattenedAggregateException.InnerExceptions[0] 
                : aggregateException;
        } 
    }
}
