using System;

namespace Nokia.Fuse.Handlers
{
    internal sealed class AsyncResult<TDelegate> : IAsyncResult
    {
        internal AsyncCallback userCallback;
        internal object stateObj;
        internal TDelegate originalDelegate;
        internal IAsyncResult originalResult;

        internal AsyncResult() { }

        internal AsyncResult(IAsyncResult originalResult, AsyncCallback userCallback, object stateObj, TDelegate originalDelegate)
        {
            this.userCallback = userCallback;
            this.originalResult = originalResult;
            this.stateObj = stateObj;
            this.originalDelegate = originalDelegate;
        }

        /// <summary>
        /// Returns the state object if one was provided.
        /// </summary>
        public object AsyncState { get { return this.stateObj; } }

        /// <summary>
        /// Returns the wait handle of the original asynchronous operation.
        /// </summary>
        public System.Threading.WaitHandle AsyncWaitHandle { get { return this.originalResult.AsyncWaitHandle; } }

        /// <summary>
        /// Indicates that the call was completed synchronously.
        /// </summary>
        public bool CompletedSynchronously { get { return this.originalResult.CompletedSynchronously; } }

        /// <summary>
        /// Indicates that the call has been completed.
        /// </summary>
        public bool IsCompleted { get { return this.originalResult.IsCompleted; } }

    }
}
