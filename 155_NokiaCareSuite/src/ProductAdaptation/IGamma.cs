namespace Nokia.CareSuite.ProductAdaptation
{
    using System;

    /// <summary>
    /// CareSuite Product Adaptation API (PAA) Gamma interface
    /// This is not thread safe API. API methods may NOT be accessed concurrently from multiple threads simultaneously.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IGamma
    {
        /// <summary>
        /// Event that is raised when the Gamma state changes
        /// </summary>
        event EventHandler<GammaStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Returns the connection identifier which attached to gamma instance
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Returns the indication whether product is physically connected to host or not
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Returns true when gamma is ready
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Returns the current Gamma state
        /// </summary>
        /// <returns>Gamma state for the gamma instance.</returns>
        GammaState GetState();

        /// <summary>
        /// Constructs connection variant configuration
        /// </summary>
        /// <returns>string containing variant configuration</returns>
        string GetVariantPackage();

        /// <summary>
        /// Method used to suppress the connectivity events.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Method used to resume the connectivity events.
        /// </summary>
        void ResumeEvents();

        /// <summary>
        /// Method used to refresh the connectivity.
        /// </summary>
        void Refresh();
    }
}
