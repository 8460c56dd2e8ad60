/*
 * What every Sirrah adaptation offers: its state and the event that reports its changes.
 */
using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// A Sirrah product adaptation.
    /// </summary>
    public interface ISirrah
    {
        /// <summary>
        /// Raised when the state of the adaptation changes.
        /// </summary>
        event EventHandler<SirrahStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the current state.
        /// </summary>
        SirrahState GetState();
    }
}
