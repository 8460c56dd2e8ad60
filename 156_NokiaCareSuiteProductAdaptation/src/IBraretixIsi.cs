namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Connectivity interface
    /// </summary>
    [CLSCompliant(false)]
    public interface IBraretixIsi : IBraretix
    {
        /// <summary>
        /// Occurs when state changes
        /// </summary>
        event EventHandler<BraretixIsiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <returns>State of the product connection.</returns>
        BraretixIsiState GetState();

        /// <summary>
        /// Updates the state.
        /// </summary>
        void UpdateState();

        /// <summary>
        /// Returns a new provider wrapping a new connection on every call. The caller must dispose
        /// it.
        /// </summary>
        ConnectivityProvider GetIsiConnectivity();
    }
}
