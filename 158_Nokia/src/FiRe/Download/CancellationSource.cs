namespace Nokia.FiRe.Download
{
    /// <summary>
    /// Cancellation source for manual cancellation.
    /// </summary>
    public sealed class CancellationSource : ICancellationContext
    {
        private bool isCancellationRequested;
        private bool isCanceled;

        bool ICancellationContext.IsCancellationRequested
        {
            get
            {
                return this.isCancellationRequested;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the target has been canceled.
        /// </summary>
        public bool IsCanceled
        {
            get
            {
                return this.isCanceled;
            }
        }

        void ICancellationContext.OnCanceled()
        {
            this.isCanceled = true;
        }

        /// <summary>
        /// Request cancellation of the target.
        /// </summary>
        public void Cancel()
        {
            this.isCancellationRequested = true;
        }
    }
}
