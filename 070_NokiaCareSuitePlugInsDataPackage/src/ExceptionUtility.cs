namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using System;

    /// <summary>
    /// The exception utility class.
    /// </summary>
    internal static class ExceptionUtility
    {
        /// <summary>
        /// Extracts the original exception.
        /// </summary>
        /// <param name="aggregateException">The aggregate exception.</param>
        /// <returns>The original exception.</returns>
        public static Exception ExtractOriginalException(AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return null;
            }

            AggregateException flattenedAException = aggregateException.Flatten();

            if (flattenedAException.InnerExceptions.Count > 0)
            {
                return flattenedAException.InnerExceptions[0];
            }

            return aggregateException;
        }
    }
}
