namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides the basing capabilities for all products
    /// </summary>
    public interface IProductAccessor
    {
        /// <summary>
        /// The interface to products.
        /// </summary>
        event System.EventHandler<ProductStateEventArgs> StateChanged;

        /// <summary>
        /// Gets the product type.
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Gets the collection of displays
        /// </summary>
        ICollection<ProductDisplayInfo> Displays { get; }

        /// <summary>
        /// Resets this instance to initial state.
        /// </summary>
        void Reset();

        /// <summary>
        /// Starts the pattern test.
        /// </summary>
        /// <param name="pattern">The pattern to start.</param>
        /// <param name="displayId">The display id to start pattern.</param>
        void StartPatternTest(Pattern pattern, int displayId);

        /// <summary>
        /// Stops the pattern test.
        /// </summary>
        /// <param name="displayId">The display id to stop pattern.</param>
        void StopPatternTest(int displayId);

        /// <summary>
        /// Reads the display patterns.
        /// </summary>
        /// <returns>Collection of patterns</returns>
        ICollection<Pattern> ReadDisplayPatterns();

        /// <summary>
        /// Checks for old product (not supporting Pattern Test).
        /// </summary>
        /// <returns>True if connected product does not support Pattern test</returns>
        bool IsOldProduct();

        /// <summary>
        /// Fires the state changed event.
        /// </summary>
        /// <param name="ready">if set to <c>true</c> [ready].</param>
        void OnStateChanged(bool ready);
    }
}
