#region Usings

using System;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductSelection
{
    /// <summary>
    /// ISelectedProduct interface.
    /// </summary>
    public interface ISelectedProduct
    {
        #region Events

        /// <summary>
        /// Raised when product type changes.
        /// </summary>
        event EventHandler<SelectedProductEventArgs> ProductTypeChanged;
        
        #endregion
        
        #region Properties

        /// <summary>
        /// Gets product type.
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Gets product name.
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Gets a value indicating whether product type is forced.
        /// </summary>
        bool IsProductTypeForced { get; }

        #endregion
    }
}
