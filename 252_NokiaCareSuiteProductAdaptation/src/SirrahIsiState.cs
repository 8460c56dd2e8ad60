/*
 * The state of the Sirrah ISI adaptation: the connection id of the attached ISI endpoint, whether
 * the product is connected and identified, and whether its ISI connectivity is ready to use.
 */
namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Represents the state of the <see cref="ISirrahIsi"/> component.
    /// </summary>
    public sealed class SirrahIsiState
    {
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        /// <summary>
        /// Initializes a new instance of <see cref="SirrahIsiState"/> class.
        /// </summary>
        /// <param name="connectionId">Connection id of the product.</param>
        /// <param name="isProductConnected">Specifies whether the product is connected or not.</param>
        /// <param name="isReady">Specifies whether this instance is ready to use or not.</param>
        public SirrahIsiState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        /// <summary>
        /// Gets the id of connected product.
        /// </summary>
        public string ConnectionId
        {
            get { return this.connectionId; }
        }

        /// <summary>
        /// Gets a value indicating whether the product is connected or not.
        /// </summary>
        public bool IsProductConnected
        {
            get { return this.isProductConnected; }
        }

        /// <summary>
        /// Gets a value indicating whether the instance is ready to use or not.
        /// </summary>
        public bool IsReady
        {
            get { return this.isReady; }
        }
    }
}
