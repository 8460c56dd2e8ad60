#region [Using directives]

using System;
using System.Collections.ObjectModel;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    /// <summary>
    /// The product mode of one connected product as the product mode view sees it: the modes that
    /// can be chosen, the current mode, and the change to another mode.
    /// </summary>
    public interface IProductModeState
    {
        /// <summary>
        /// Raised when the product becomes available or unavailable for mode queries.
        /// </summary>
        event EventHandler<ProductModeStateEventArgs> ProductModeStateChanged;

        /// <summary>
        /// Raised when the product reports a new current mode.
        /// </summary>
        event EventHandler<ProductModeEventArgs> ProductModeChanged;

        /// <summary>
        /// Raised with progress texts while a mode change runs.
        /// </summary>
        event EventHandler<ChangingModeInfoEventArgs> ModeChangingInfoReceived;

        /// <summary>
        /// Gets the modes that the product can be set to.
        /// </summary>
        ReadOnlyCollection<string> QueryAvailableProductModes();

        /// <summary>
        /// Gets the current mode of the product.
        /// </summary>
        string QueryCurrentMode();

        /// <summary>
        /// Changes the product to the given mode.
        /// </summary>
        /// <param name="mode">One of the available modes.</param>
        void SetCurrentMode(string mode);

        /// <summary>
        /// Gets whether the product can be asked for its mode.
        /// </summary>
        bool QueryProductModeAvailable();

        /// <summary>
        /// Gets whether the product's mode can be changed now.
        /// </summary>
        bool QueryCanChangeProductMode();
    }
}
