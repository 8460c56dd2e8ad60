namespace Nokia.DotNet.Utilities.System
{
    using global::System;
    using global::System.Threading;

    /// <summary>Represents the base <see cref="IAsyncResult"/> object for asynchronous operation's callback functions.</summary>
    public class AsyncOperationResult : IAsyncResult, IDisposable
    {
        private Exception exception;

        private AsyncCallback asyncCallback;

        private Object asyncState;

        private ManualResetEvent asyncWaitHandle;

        private Boolean isCompleted;

        private Boolean cancelled;

        /// <summary>
        /// Initializes a new instance of the AsyncOperationResult class with the specified
        /// asyncCallback and asyncState.
        /// </summary>
        /// <param name="asyncCallback">Callback object that is called when operation completes.</param>
        /// <param name="asyncState">Manual object that can be used to determine the reason for callback.</param>
        public AsyncOperationResult(AsyncCallback asyncCallback, Object asyncState)
        {
            this.asyncCallback = asyncCallback;
            this.asyncState = asyncState;
            this.asyncWaitHandle = new ManualResetEvent(false);
            this.isCompleted = false;
            this.cancelled = false;
        }

        /// <summary>Gets the exception thrown during operation.</summary>
        public Exception Exception
        {
            get { return this.exception; }
        }

        /// <summary>Gets the user defined object associated with this instance.</summary>
        public Object AsyncState
        {
            get { return this.asyncState; }
        }

        /// <summary>Gets the user's <see cref="AsyncCallback"/> object.</summary>
        protected AsyncCallback UserCallback
        {
            get { return this.asyncCallback; }
        }

        /// <summary>
        /// Gets the <see cref="WaitHandle"/> that can be used to wait for callback.
        /// </summary>
        public WaitHandle AsyncWaitHandle
        {
            get { return this.asyncWaitHandle; }
        }

        /// <summary>
        /// Always returns false because all callback objects are invoked asynchronously.
        /// </summary>
        public Boolean CompletedSynchronously
        {
            get { return false; }
        }

        /// <summary>Determines whether this instance is completed.</summary>
        public Boolean IsCompleted
        {
            get { return this.isCompleted; }
        }

        /// <summary>
        /// Gets or sets whether caller of this instance cancelled the operation.
        /// </summary>
        public Boolean Cancelled
        {
            get { return this.cancelled; }
            set { this.cancelled = value; }
        }

        /// <summary>
        /// Sets <see cref="IsCompleted"/> property to true and generates a callback to the caller.
        /// </summary>
        /// <param name="exception">Exception that caller may inspect.</param>
        public void SetCompleted(Exception exception)
        {
            this.exception = exception;
            this.isCompleted = true;

            Thread.MemoryBarrier();

            this.asyncWaitHandle.Set();

            if (this.asyncCallback != null)
            {
                this.asyncCallback(this);
            }
        }

        /// <summary>
        /// Releases the resources allocated by this instance.
        /// </summary>
        public void Dispose()
        {
            this.asyncWaitHandle.Close();
        }
    }
}
