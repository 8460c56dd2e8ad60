using NE = Nokia.FiRe.Repository.ServiceModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// Information about a report that is an outcome of an installation.
    /// </summary>
    public sealed class ReportMessage3
    {
        private readonly int status;
        private readonly long transactionId;
        
        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="status">Number that describes the status of the reported action.</param>
        /// <param name="transactionId">
        /// The transaction ID that should be echoed in the REPORT message that carries
        /// feedback on failures in the installation of the packet.
        /// </param>
        public ReportMessage3(int status, long transactionId)
        {
            this.status = status;
            this.transactionId = transactionId;
        }

        internal ReportMessage3(NE.ReportMessage3 reportMessage3)
        {
            this.status = reportMessage3.status;
            this.transactionId = reportMessage3.transactionID;
        }
        
        /// <summary>
        /// Number that describes the status of the reported action.
        /// </summary>
        public int Status
        {
            get { return status; }
        }
        
        /// <summary>
        /// The transaction ID that should be echoed in the REPORT message that carries
        /// feedback on failures in the installation of the packet.
        /// </summary>
        public long TransactionId
        {
            get { return transactionId; }
        }
    }
}
