namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Connectivity interface
    /// </summary>
    [CLSCompliant(false)]
    public interface IBraretix
    {
        /// <summary>
        /// Occurs when state changes
        /// </summary>
        event EventHandler<BraretixStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the connection id.
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Gets if product is connected.
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Gets if the product is ready for use.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <returns>State of the product connection.</returns>
        BraretixState GetState();

        /// <summary>
        /// Suppress endpoint events.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Resume endpoint events.
        /// </summary>
        void ResumeEvents();

        /// <summary>
        /// Refresh endpoint events.
        /// </summary>
        void Refresh();
    }
}
