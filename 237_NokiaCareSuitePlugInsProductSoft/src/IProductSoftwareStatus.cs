namespace Nokia.CareSuite.PlugIns.ProductSoftwareStatus
{
    using System;

    /// <summary>
    /// Encapsulates the logic for the software status.
    /// </summary>
    public interface IProductSoftwareStatus
    {
        /// <summary>
        /// Occurs when the <see cref="SoftwareStatus"/> property changes.
        /// </summary>
        event EventHandler<SoftwareStatusChangedEventArgs> SoftwareStatusChanged;

        /// <summary>
        /// Gets the software status.
        /// </summary>
        /// <value>
        /// The software status.
        /// </value>
        /// <remarks>
        /// If the <see cref="SoftwareStatus"/> property value is UP TO DATE if the sofware version of the connected device equals the software version from the connected data package.
        /// The <see cref="SoftwareStatus"/> value is OUT OF DATE if the software version of the connected device differs from the software version from the connected data package.
        /// The <see cref="SoftwareStatus"/> value is NOT AVAILABLE if there is no software available in the local software data repository or if there is no connected device. 
        /// </remarks>
        SoftwareStatus SoftwareStatus { get; }
    }
}
