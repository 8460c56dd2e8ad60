using System;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    /// <summary>
    /// The interface for model.
    /// </summary>
    public interface IBraretixMemoryCardTestModel
    {
        /// <summary>
        /// This event is raised when the plug-in has started.
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// This event is raised when the plug in has stopped, e.g. because an exception has occurred.
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// This event is raised when error occurs.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// This method lets the plug-in activate.
        /// </summary>
        void Activate();

        /// <summary>
        /// This method let the plug-in to deactive.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Attempt to read switch status.
        /// </summary>
        /// <returns>String with switch status.</returns>
        string ReadSwitchStatus();

        /// <summary>
        /// This method tests Memory Card for damages, compatibility issues, etc.
        /// </summary>
        string TestMemoryCard();
    }
}
