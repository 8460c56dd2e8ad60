/*
 * Recovers the typed AsyncResult from an IAsyncResult handed back by a caller, throwing
 * ArgumentNullException on null and ArgumentException when it is any other result type.
 */
using System;

namespace Nokia.FiRe
{
    internal static class AsyncResultUtility
    {
        public static AsyncResult<TTarget> GetAsyncResult<TTarget>(IAsyncResult asyncResult)
            where TTarget : class
        {
            if (asyncResult == null)
                throw new ArgumentNullException("asyncResult");

            var result = asyncResult as AsyncResult<TTarget>;
            if (result == null)
                throw new ArgumentException("asyncResult");

            return result;
        }
    }
}
