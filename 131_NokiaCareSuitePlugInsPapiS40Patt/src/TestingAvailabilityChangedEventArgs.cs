using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// Class represents testing availability changed event arguments.
    /// </summary>
    internal sealed class TestingAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestingAvailabilityChangedEventArgs" /> class.
        /// </summary>
        /// <param name="testMode">Test mode.</param>
        /// <param name="displayPatterns">Display patterns.</param>
        public TestingAvailabilityChangedEventArgs(bool testMode, ICollection<Pattern> displayPatterns)
        {
            this.IsTestMode = testMode;
            this.DisplayPatterns = displayPatterns;
        }

        /// <summary>
        /// Gets the value that indicates whether it is possible to do testing.
        /// </summary>
        public bool IsTestMode { get; private set; }

        /// <summary>
        /// Gets the display patterns for the device.
        /// </summary>
        public ICollection<Pattern> DisplayPatterns { get; private set; }
    }
}
