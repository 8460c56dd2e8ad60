namespace Nokia.FiRe.Repository
{

    /// <summary>
    /// Provides report message 2.
    /// </summary>
    public sealed class ReportMessage2
    {
        private readonly int status;
        private readonly long transactionId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportMessage2"/> class.
        /// </summary>
        /// <param name="status">The status for reporting.</param>
        /// <param name="transactionId">The transaction id.</param>
        public ReportMessage2(int status, long transactionId)
        {
            this.status = status;
            this.transactionId = transactionId;
        }

        internal ReportMessage2(ServiceModel.ReportMessage2 reportMessage2)
        {
            this.status = reportMessage2.status;
            this.transactionId = reportMessage2.transactionID;
        }

        /// <summary>
        /// Gets the status for reporting.
        /// </summary>
        public int Status
        {
            get
            {
                return this.status;
            }
        }

        /// <summary>
        /// Gets the transaction id.
        /// </summary>
        public long TransactionId
        {
            get
            {
                return this.transactionId;
            }
        }
    }
}
