using System;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Utility
{
    /// <summary>
    /// Exception utility class
    /// </summary>
    public static class ExceptionUtility
    {
        /// <summary>
        /// Extracts the real exception from Aggregate Exception.
        /// </summary>
        /// <param name="aggregateException">The aggregate exception.</param>
        /// <returns>inner exception</returns>
        public static Exception ExtractOriginalException(
            AggregateException aggregateException)
        {
            // A null aggregate gives null, so callers must handle a null result.
            if (aggregateException == null)
            {
                return null;
            }

            // Using `Flatten()` to unwrap any inner AggregateExceptions
            var flattenedException = aggregateException.Flatten();

            // Return first inner exception
            if (flattenedException.InnerExceptions.Count > 0)
            {
                // Only the first exception of the flattened set is returned; any others are
                // dropped, and nested aggregates never come back because Flatten has already
                // unwrapped them.
                return flattenedException.InnerExceptions[0];
            }

            // If there are no inner exceptions, Return outer exception
            return aggregateException;
        }
    }
}
