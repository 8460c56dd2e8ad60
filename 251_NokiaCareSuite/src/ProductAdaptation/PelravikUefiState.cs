namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Represents the state of Pelravik for UEFI connection.
    /// </summary>
    public sealed class PelravikUefiState
    {
        private readonly string connectionId; // the connection id
        private readonly bool isProductConnected; // true if the product is connected         
        private readonly bool isReady; // true if the state is ready       

        public PelravikUefiState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        /// <summary>
        /// True if the state is ready.
        /// </summary>
        public bool IsReady { get { return isReady; } }

        /// <summary>
        /// The connection id.
        /// </summary>
        public string ConnectionId { get { return connectionId; } }


        /// <summary>
        /// True if the product is connected.
        /// </summary>
        public bool IsProductConnected { get { return isProductConnected; } }
    }
}
