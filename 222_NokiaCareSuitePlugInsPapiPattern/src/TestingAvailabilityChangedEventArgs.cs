namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest;

    /// <summary>
    /// Event argument class for TestingAvailabilityChanged event.
    /// </summary>
    internal sealed class TestingAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the TestingAvailabilityChangedEventArgs class.
        /// Constructor method for TestingAvailabilityChangedEventArgs.
        /// </summary>
        /// <param name="dataPackageAvailable">Indicates are the required data packages available.</param>
        /// <param name="testMode">Indicates is the product in test mode.</param>
        /// <param name="displayPatterns">Available display test patterns.</param>
        public TestingAvailabilityChangedEventArgs(bool dataPackageAvailable, bool testMode, ICollection<Pattern> displayPatterns)
        {
            this.DataPackageAvailable = dataPackageAvailable;
            this.IsTestMode = testMode;
            this.DisplayPatterns = displayPatterns;
        }

        /// <summary>
        /// Gets a value indicating whether the required data packages are available.
        /// </summary>
        public bool DataPackageAvailable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the product is in test mode.
        /// </summary>
        public bool IsTestMode { get; private set; }

        /// <summary>
        /// Gets the available display patterns.
        /// </summary>
        public ICollection<Pattern> DisplayPatterns { get; private set; }
    }
}
