namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using Nokia.Gamma.Connectivity.Isi;

    /// <summary>
    /// CareSuite Product Adaptation API (PAA) Gamma ISI interface
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IGammaIsi : IGamma
    {
        /// <summary>
        /// Event that is raised when the GammaIsi state changes
        /// </summary>
        new event EventHandler<GammaIsiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Returns the current GammaIsi state
        /// </summary>
        /// <returns>GammaIsi state for the current connection.</returns>
        new GammaIsiState GetState();

        /// <summary>
        /// Updates the GammaIsi state
        /// </summary>
        void UpdateState();

        /// <summary>
        /// Returns the gamma isi connectivity object
        /// </summary>
        /// <returns>Gamma Isi connectivity object.</returns>
        IGammaIsiConnectivity GetIsiConnectivity();
    }
}
