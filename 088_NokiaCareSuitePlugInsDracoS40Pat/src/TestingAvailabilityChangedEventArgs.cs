/*
 * Bundles an AvailabilityState with the display patterns for the model's
 * TestingAvailabilityChanged event; both values are set once in the constructor, and the private
 * setters keep them fixed afterwards.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// TestingAvailabilityChangedEventArgs class that inherits EventArgs
    /// </summary>
    internal sealed class TestingAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Neither argument is checked, so a null pattern collection is kept as passed.
        /// </summary>
        public TestingAvailabilityChangedEventArgs(AvailabilityState state, ICollection<Pattern> displayPatterns)
        {
            this.AvailabilityState = state;
            this.DisplayPatterns = displayPatterns;
        }

        /// <summary>
        /// Gets AvailabilityState
        /// </summary>
        public AvailabilityState AvailabilityState { get; private set; }

        /// <summary>
        /// Gets DisplayPatterns
        /// </summary>
        public ICollection<Pattern> DisplayPatterns { get; private set; }
    }
}
