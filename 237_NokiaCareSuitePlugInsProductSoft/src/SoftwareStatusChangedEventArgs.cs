namespace Nokia.CareSuite.PlugIns.ProductSoftwareStatus
{
    using System;

    /// <summary>
    /// Provides data for the <see cref="IProductSoftwareStatus.SoftwareStatusChanged"/>.
    /// </summary>
    public sealed class SoftwareStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareStatusChangedEventArgs"/> class.
        /// </summary>
        /// <param name="softwareStatus">The new <see cref="SoftwareStatus"/>.</param>
        public SoftwareStatusChangedEventArgs(SoftwareStatus softwareStatus)
        {
            this.SoftwareStatus = softwareStatus;
        }

        /// <summary>
        /// Gets the software status.
        /// </summary>
        /// <value>The device software status.</value>
        public SoftwareStatus SoftwareStatus
        {
            get;
            private set;
        }
    }
}
