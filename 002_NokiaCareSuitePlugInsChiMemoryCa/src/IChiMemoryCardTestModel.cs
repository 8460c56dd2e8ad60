using System;

namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    /// <summary>
    /// Interface for memory card test model.
    /// </summary>
    public interface IChiMemoryCardTestModel
    {
        /// <summary>
        /// PlugInStarted event.
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// PlugInStopped event, contains an exception if something fails.
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// ErrorOccured event.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Activates the plugin model.
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivates the plugin model.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Reads status of memory card presence.
        /// </summary>
        /// <returns>Card presence status</returns>
        string ReadSwitchStatus();

        /// <summary>
        /// Makes memory card test.
        /// </summary>
        /// <returns>Result</returns>
        string TestMemoryCard();
    }
}
