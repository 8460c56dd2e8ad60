using System;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs
{
    /// <summary>
    /// Event args for IntegrityCheckAvailableChanged event.
    /// </summary>
    internal sealed class IntegrityCheckAvailableChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes <see cref="IntegrityCheckAvailableChangedEventArgs"/>.
        /// </summary>
        /// <param name="available">Is performing OS Integrity Check available.</param>
        public IntegrityCheckAvailableChangedEventArgs(bool available)
        {
            IsAvailable = available;
        }

        /// <summary>
        /// Is performing OS Integrity Check available.
        /// </summary>
        public bool IsAvailable { get; private set; }
    }
}
