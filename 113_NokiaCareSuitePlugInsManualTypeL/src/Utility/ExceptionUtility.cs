/*
 * Unwraps an AggregateException to the first exception it holds, once nested aggregates are
 * flattened, so callers see the underlying failure instead of the wrapper.
 */
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Utility
{
    using System;
    
    /// <summary>
    /// <placeholder>
    /// Describes exception utility.
    /// </placeholder>
    /// </summary>
    internal static class ExceptionUtility
    {
        /// <summary>
        /// <placeholder>
        /// Extracts the original exception.
        /// </placeholder>
        /// </summary>
        /// <param name="aggregateException">Aggregate exception.</param>
        /// <returns>Exception.</returns>
        public static Exception ExtractOriginalException(this AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return null;
            }
            else
            {
                // Flatten lifts the exceptions inside nested AggregateExceptions to one level, so
                // index 0 is never another aggregate wrapper.
                AggregateException exceptionCollection = aggregateException.Flatten();
                if (exceptionCollection.InnerExceptions.Count > 0)
                {
                    return exceptionCollection.InnerExceptions[0];
                }
                else
                {
                    // With no inner exceptions, the original aggregate is returned, so non-null
                    // input never yields null.
                    return aggregateException;
                }
            }
        }
    }
}
