/*
 * Wraps another IAsyncResult so that a callback receives this wrapper, which carries a non-null
 * target object, instead of the underlying result. Every IAsyncResult member forwards to
 * BaseResult, so BaseResult must be assigned before any of them is read, either directly or by the
 * callback from GetAsyncCallback.
 */
namespace Nokia.FiRe
{
    using System;
    using System.Threading;

    internal sealed class AsyncResult<TTarget> : IAsyncResult
        where TTarget : class
    {
        private readonly TTarget target;
        
        public AsyncResult(TTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            this.target = target;
        }

        public IAsyncResult BaseResult { get; set; }

        public bool IsCompleted
        {
            get
            {
                return this.BaseResult.IsCompleted;
            }
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                return this.BaseResult.AsyncWaitHandle;
            }
        }

        public object AsyncState
        {
            get
            {
                return this.BaseResult.AsyncState;
            }
        }

        public bool CompletedSynchronously
        {
            get
            {
                return this.BaseResult.CompletedSynchronously;
            }
        }

        public TTarget Target
        {
            get
            {
                return this.target;
            }
        }

        /// <summary>
        /// Returns null for a null callback. Otherwise the returned delegate stores the incoming
        /// result as BaseResult before it calls baseCallback with this wrapper, so the forwarded
        /// properties already work when the callback reads them.
        /// </summary>
        public AsyncCallback GetAsyncCallback(AsyncCallback baseCallback)
        {
            if (baseCallback == null)
            {
                return null;
            }

            return ar =>
                {
                    this.BaseResult = ar;
                    baseCallback(this);
                };
        }
    }
}
