using System;
using System.Collections.Generic;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// Interface for the product accessor.
    /// </summary>
    public interface IProductAccessor
    {
        /// <summary>
        /// Occurs when product state is changed.
        /// </summary>
        event EventHandler<PapiStateChangedEventArgs> StateChanged;
        
        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Gets the display patterns.
        /// </summary>
        ICollection<Pattern> DisplayPatterns { get; }
        
        /// <summary>
        /// Gets the product displays.
        /// </summary>
        ICollection<ProductDisplayInfo> Displays { get; }

        /// <summary>
        /// Resets the product.
        /// </summary>
        void Reset();

        /// <summary>
        /// Starts the pattern test.
        /// </summary>
        /// <param name="pattern">Pattern to test.</param>
        /// <param name="displayId">Display id the pattern is related to.</param>
        void StartPatternTest(Pattern pattern, int displayId);
    }
}
