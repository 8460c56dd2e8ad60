/*
 * The Sirrah AT adaptation as the plug-ins import it: its state, the event that reports its
 * changes, event suppression and refresh, and the AT connectivity of the attached phone.
 */
using Nokia.Sirrah.Connectivity.At;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// The Sirrah adaptation for phones in normal mode reached over AT commands.
    /// </summary>
    public interface ISirrahAt : ISirrah
    {
        /// <summary>
        /// Gets whether the product is connected and identified.
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Suppresses the connection events.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Resumes the connection events.
        /// </summary>
        void ResumeEvents();

        /// <summary>
        /// Refreshes the connection.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Gets the AT connectivity of the attached phone.
        /// </summary>
        ISirrahAtConnectivity GetAtConnectivity();
    }
}
