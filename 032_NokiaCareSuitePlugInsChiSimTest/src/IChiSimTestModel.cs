using System;


namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
    /// <summary>
    /// Handle CHI SIM Test Model actions
    /// </summary>
    public interface IChiSimTestModel
    {
        /// <summary>
        /// Occurs when plugin is started.
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when plugin is stopped.
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when error is occured.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Activates the model
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// SIM test can only be executed in product mode.
        /// -or-
        /// A connection to the mobile product could not be established.
        /// </exception>
        void Activate();
        
        /// <summary>
        /// Deactivates the model.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Reads SIM test status in from product.
        /// </summary>
        string ReadSimTestStatus();

        /// <summary>
        /// Reads SIM presence status from product.
        /// </summary>
        string ReadSimPresenceStatus();
    }
}
