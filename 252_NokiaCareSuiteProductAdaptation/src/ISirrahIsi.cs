/*
 * The Sirrah ISI adaptation as the plug-ins import it: its state, the event that reports its
 * changes, and the ISI connectivity of the attached phone.
 */
using System;
using Nokia.Sirrah.Connectivity.Isi;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// The Sirrah adaptation for phones in normal mode reached over ISI.
    /// </summary>
    public interface ISirrahIsi
    {
        /// <summary>
        /// Raised when the state of the adaptation changes.
        /// </summary>
        event EventHandler<SirrahIsiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets whether the product is connected and identified.
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Gets whether the ISI connectivity is ready to use.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Gets the current state.
        /// </summary>
        SirrahIsiState GetState();

        /// <summary>
        /// Gets the ISI connectivity of the attached phone.
        /// </summary>
        ISirrahIsiConnectivity GetIsiConnectivity();

        /// <summary>
        /// Checks the connection and product state right away and sets up the connectivity.
        /// </summary>
        void UpdateState();
    }
}
