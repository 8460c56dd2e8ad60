namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// Adaptation of a Papi phone: its state and its Product API product object.
    /// </summary>
    [CLSCompliant(false)]
    public interface IPapi
    {
        /// <summary>
        /// Event raised when the Papi state is changed.
        /// </summary>
        event EventHandler<PapiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the current connection id for currently connected unique cable connection.
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Gets a value indicating whether a product is connected to cable.
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Gets a value indicating whether the product is detected and ready for usage.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Gets the Product API product object of the connected product.
        /// </summary>
        IProduct GetProduct();

        PapiState GetState();

        /// <summary>
        /// Suppresses sending of update events. Events will be supressed until
        /// ResumeEvents(void) is called.
        /// </summary>
        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        void SuppressEvents(bool suppress);

        /// <summary>
        /// Suppresses sending of update events. Events will be supressed until
        /// ResumeEvents(void) is called.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Event sending will be resumed and update event and status request be sent to listeners.
        /// </summary>
        void ResumeEvents();

        void Refresh();
    }
}
