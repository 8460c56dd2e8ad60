namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// BraretixState class
    /// </summary>
    public sealed class BraretixState
    {
        /// <summary>
        /// This is an immutable snapshot taken under the lock, so it stays consistent after later
        /// refreshes.
        /// </summary>
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixState"/> class.
        /// </summary>
        /// <param name="connectionId">Id of the product's connection endpoint.</param>
        /// <param name="isProductConnected">Boolean if product is connected.</param>
        /// <param name="isReady">Boolean if product is ready.</param>
        public BraretixState(string connectionId, bool isProductConnected, bool isReady)
        {
            // IsReady true implies a non-empty connection id and a found endpoint path, given how
            // the refresh builds the state.
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        /// <summary>
        /// Gets if future commands could be sent to this product.
        /// </summary>
        public bool IsReady
        {
            get { return this.isReady; }
        }

        /// <summary>
        /// Gets the connection id.
        /// </summary>
        public string ConnectionId
        {
            get { return this.connectionId; }
        }

        /// <summary>
        /// Gets if product is connected.
        /// </summary>
        public bool IsProductConnected
        {
            get { return this.isProductConnected; }
        }
    }
}
