/*
 * Reads and changes the product mode of a Pegasus phone through its MTC server.
 */
using System;

namespace Nokia.Draco.Pegasus.OperatingMode
{
    /// <summary>
    /// Product mode component of the device.
    /// </summary>
    public interface IMtcMode
    {
        /// <summary>
        /// Takes the messaging of the connection into use.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Stops using the messaging of the connection.
        /// </summary>
        void Release();

        /// <summary>
        /// Reads the current product mode.
        /// </summary>
        /// <returns>The product mode.</returns>
        ProductModeType ReadProductMode();

        /// <summary>
        /// Asks the device to change to the mode; the device restarts into it.
        /// </summary>
        /// <param name="productModeType">The new product mode.</param>
        void StartChangeMode(ProductModeType productModeType);

        /// <summary>
        /// Waits until the device answers again after a mode change.
        /// </summary>
        /// <param name="timeout">How long to wait.</param>
        void WaitForOnline(TimeSpan timeout);
    }
}
