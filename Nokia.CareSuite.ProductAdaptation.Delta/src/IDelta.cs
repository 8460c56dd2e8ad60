/*
 * The Delta adaptations as the plug-ins import them: IDelta holds what every Delta adaptation
 * offers, IDeltaIsi the adaptation for phones in normal (or test) mode reached over ISI, and
 * IDeltaFlash the one for phones in emergency download (flash) mode.
 */
using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// A Delta product adaptation.
    /// </summary>
    public interface IDelta
    {
        /// <summary>
        /// Gets whether the product is connected and identified.
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Gets whether the connectivity is ready to use.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Stops the connection events, e.g. while a job restarts the phone.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Resumes the connection events.
        /// </summary>
        void ResumeEvents();

        /// <summary>
        /// Refreshes the selected connection.
        /// </summary>
        void Refresh();
    }

    /// <summary>
    /// The Delta adaptation for phones in normal mode reached over ISI.
    /// </summary>
    public interface IDeltaIsi : IDelta
    {
        /// <summary>
        /// Raised when the state of the adaptation changes.
        /// </summary>
        event EventHandler<DeltaIsiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the current state.
        /// </summary>
        DeltaIsiState GetState();

        /// <summary>
        /// Checks the connection and product state right away.
        /// </summary>
        void UpdateState();

        /// <summary>
        /// Opens an ISI connection to the attached phone; the caller disposes it.
        /// </summary>
        ConnectivityProvider GetIsiConnectivity();
    }

    /// <summary>
    /// The Delta adaptation for phones in emergency download (flash) mode.
    /// </summary>
    public interface IDeltaFlash : IDelta
    {
        /// <summary>
        /// Checks the connection and product state right away.
        /// </summary>
        void UpdateState();

        /// <summary>
        /// Opens a connection to the phone in flash mode; the caller disposes it.
        /// </summary>
        ConnectivityProvider GetConnectivity();
    }
}
