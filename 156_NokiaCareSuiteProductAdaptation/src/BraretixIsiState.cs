namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// BraretixIsiState class
    /// </summary>
    public sealed class BraretixIsiState
    {
        /// <summary>
        /// This is an immutable snapshot, so handing it to listeners cannot change the component's
        /// live state.
        /// </summary>
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixIsiState"/> class.
        /// </summary>
        /// <param name="connectionId">Id of the product's connection endpoint.</param>
        /// <param name="isProductConnected">Boolean if product is connected.</param>
        /// <param name="isReady">Boolean if product is ready.</param>
        public BraretixIsiState(string connectionId, bool isProductConnected, bool isReady)
        {
            // A null connection id is accepted and is used for the empty state. It comes with
            // false for both flags.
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
