namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest;

    /// <summary>
    /// Model of the Papi pattern test: tells whether the test can run on the connected product and
    /// shows a pattern on the product's display.
    /// </summary>
    internal interface IPapiPatternTestModel : IActivatable
    {
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        /// <summary>
        /// Creates the displays and patterns of the connected product.
        /// </summary>
        PatternTestsData CreateTestData();

        /// <summary>
        /// Shows the pattern on the product's display; an <see cref="ArgumentNullException"/> for
        /// no pattern.
        /// </summary>
        void StartPatternTest(Pattern pattern);
    }
}
