namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.EventArgs
{
    /// <summary>
    /// The event data of a refurbish availability event.
    /// </summary>
    internal sealed class RefurbishAvailableChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishAvailableChangedEventArgs"/> class.
        /// </summary>
        /// <param name="available">Indicates if refurbish is available.</param>
        public RefurbishAvailableChangedEventArgs(bool available)
        {
            RefurbishAvailable = available;
        }

        /// <summary>
        /// Gets if refurbish is available on the connected device.
        /// </summary>
        public bool RefurbishAvailable { get; private set; }
    }
}
