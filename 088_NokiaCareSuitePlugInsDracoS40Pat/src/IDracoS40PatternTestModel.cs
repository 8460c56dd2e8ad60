namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;

    /// <summary>
    /// Interface for Draco S40 DracoS40PatternTest plugin model
    /// </summary>
    internal interface IDracoS40PatternTestModel : IActivatable
    {
        /// <summary>
        /// Raises when the model product changes
        /// </summary>
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <summary>
        /// Occurs when testing availability changed.
        /// </summary>
        event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        /// <summary>
        /// Creates the test data.
        /// </summary>
        /// <returns>New instance of pattern test data</returns>
        PatternTestsData CreateTestData();

        /// <summary>
        /// Starts the pattern test.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        void StartPatternTest(Pattern pattern);
    }
}
