using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// The interface for Papi-S40 Pattern test model.
    /// </summary>
    internal interface IPapiS40PatternTestModel : IActivatable
    {
        /// <summary>
        /// Occurs when product is changed.
        /// </summary>
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <summary>
        /// Occurs when testing mode availability changed.
        /// </summary>
        event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        /// <summary>
        /// Creates the test data.
        /// </summary>
        /// <returns>Test data.</returns>
        PatternTestsData CreateTestData();

        /// <summary>
        /// Starts pattern test.
        /// </summary>
        /// <param name="pattern">Pattern id.</param>
        void StartPatternTest(Pattern pattern);
    }
}
