using System;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Utility
{
    public static class ExceptionUtility
    {
        /// <summary>
        /// Extracts the first found original exception which led to the given <paramref name="aggregateException"/>.
        /// </summary>
        /// <param name="aggregateException">Parent exception</param>
        /// <returns>Original exception if any inner exception or the original parent exception if no inner exceptions</returns>
        public static Exception ExtractOriginalException(AggregateException aggregateException)
        {
            // Null input yields null instead of throwing.
            if (aggregateException == null)
            {
                return null;
            }

            // Flattening first unwraps nested AggregateExceptions, so the first inner entry is an
            // underlying exception rather than another aggregate wrapper.
            AggregateException result = aggregateException.Flatten();

            if (result.InnerExceptions.Count > 0)
            {
                return result.InnerExceptions[0];
            }

            // Reached only when there are no inner exceptions; the parent itself is returned.
            return aggregateException;
        }
    }
}
