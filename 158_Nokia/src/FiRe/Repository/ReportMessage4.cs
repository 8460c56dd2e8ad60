using NE = Nokia.FiRe.Repository.ServiceModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// Information about a report that is an outcome of an installation.
    /// </summary>
    public sealed class ReportMessage4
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
        public ReportMessage4(int status, long transactionId)
        {
            this.status = status;
            this.transactionId = transactionId;
        }

        internal ReportMessage4(NE.ReportMessage4 reportMessage4)
        {
            this.status = reportMessage4.status;
            this.transactionId = reportMessage4.transactionID;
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
