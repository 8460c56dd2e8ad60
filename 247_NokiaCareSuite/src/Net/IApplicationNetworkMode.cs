using System;

namespace Nokia.CareSuite.Net
{
    /// <summary>
    /// Interface for accessing the currently selected operation mode
    /// </summary>
    public interface IApplicationNetworkMode
    {
        /// <summary>
        /// Event raised when the application network mode has changed
        /// </summary>
        event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;

        /// <summary>
        /// Event raised when the IsOnlineMode property is about to change.
        /// Handlers can choose to cancel the change if needed and the
        /// IsOnlineMode property will not be updated.
        /// </summary>
        event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        /// <summary>
        /// Returns true if we are in online mode, false if we are in offline mode
        /// </summary>
        bool IsOnlineMode { get; }

        /// <summary>
        /// True if a network path can be found. This is regardless of
        /// whether the user has selected online or offline mode and non-domain
        /// computers will also be detected as available if a network path is present.
        /// </summary>
        bool IsNetworkAvailable { get; }

        /// <summary>
        /// Returns information relating to the current mode
        /// </summary>
        ApplicationNetworkModeInfo GetCurrentMode();


        /// <summary>
        /// It is used to force the request to the server when the mode is offline
        /// returns tru if connection was successfull otherwise false.
        /// </summary>
        /// <param name="isOnlineMode">if true connect to the server checking the network availability and manifest file health</param>
        bool SetOnlineMode(bool isOnlineMode);
    }
}
