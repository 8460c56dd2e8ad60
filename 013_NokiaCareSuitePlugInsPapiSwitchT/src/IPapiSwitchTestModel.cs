namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;

    /// <summary>
    /// Provides functionality for papi switch test application.
    /// </summary>
    internal interface IPapiSwitchTestModel : IActivatable
    {
        /// <summary>
        /// Occurs when product state changes.
        /// </summary>
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Gets a SwitchWatcher instance.
        /// </summary>
        SwitchWatcher SwitchWatcher { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IPapiSwitchTestModel"/> should read switch states automatically.
        /// </summary>
        /// <value>
        ///   <c>true</c> if automatically read switch states; otherwise, <c>false</c>.
        /// </value>
        bool ReadSwitchStatesAutomatically { get; set; }

        /// <summary>
        /// Determines whether product is connected to the network.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if product is connected to the network; otherwise, <c>false</c>.
        /// </returns>
        bool IsProductConnected();

        /// <summary>
        /// Determines whether the product is in test mode.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the product is in test mode; otherwise, <c>false</c>.
        /// </returns>
        bool IsProductInTestMode();
    }
}
