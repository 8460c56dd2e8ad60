using System;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.Utility
{
    /// <summary>
    /// Provides methods facilitating the extraction of original exceptions from the
    /// <see cref="AggregateException"/> thrown by a <see cref="Task"/>.
    /// </summary>
    public static class ExceptionUtility
    {
        /// <summary>
        /// Extracts the first original exception from a <see cref="AggregateException"/>.
        /// </summary>
        /// <param name="aggregateException">
        /// A <see cref="AggregateException"/> containing the original exception.
        /// </param>
        /// <returns>First original exception or the provided aggregate exception if there are no inner exceptions</returns>
        public static System.Exception ExtractOriginalException(AggregateException aggregateException)
        {
            if (aggregateException == null)
            {
                return null;
            }

            // Flatten merges nested AggregateExceptions so the first entry is an original
            // exception, not another wrapper. For example, an aggregate holding an aggregate that
            // holds an IOException yields the IOException.
            var flattenedException = aggregateException.Flatten();

            // An aggregate with no inner exceptions is returned unchanged. Null input gives null,
            // so callers must allow for a null result.
            if (flattenedException.InnerExceptions.Count > 0)
            {
                return flattenedException.InnerExceptions[0];
            }

            return aggregateException;
        }
    }
}
