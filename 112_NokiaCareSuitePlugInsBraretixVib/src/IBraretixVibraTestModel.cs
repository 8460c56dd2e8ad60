using System;

namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    /// <summary>
    /// Interface for the braretix vibra test plug-in.
    /// </summary>
    public interface IBraretixVibraTestModel
    {
        /// <summary>
        /// Occurs when [raised while starting the vibra test].
        /// </summary>
        event EventHandler<EventArgs> VibraTestStarted;

        /// <summary>
        /// Occurs when [raised while stopping the vibra test].
        /// </summary>
        event EventHandler<ErrorEventArgs> VibraTestStopped;

        /// <summary>
        /// Occurs when [raised when generic error is happened].
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Activates the model.
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivates the model.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Sets the vibration level.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetVibrationLevel(int value);
    }
}
