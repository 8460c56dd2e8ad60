namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Represents the state of <see cref="IPapi"/> components.
    /// </summary>
    public sealed class PapiState
    {
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        /// <summary>
        /// Initializes a new instance of <see cref="PapiState"/> class.
        /// </summary>
        /// <param name="connectionId">Connection id of the product.</param>
        /// <param name="isProductConnected">Specifies whether this instance is connected or not.</param>
        /// <param name="isReady">Specifies whether this instance is ready to use or not.</param>
        public PapiState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        /// <summary>
        /// Gets a value indicating whether the instance is ready to use or not.
        /// </summary>
        public bool IsReady
        {
            get { return this.isReady; }
        }

        /// <summary>
        /// Gets the id of connected product.
        /// </summary>
        public string ConnectionId
        {
            get { return this.connectionId; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected or not.
        /// </summary>
        public bool IsProductConnected
        {
            get { return this.isProductConnected; }
        }
    }
}
