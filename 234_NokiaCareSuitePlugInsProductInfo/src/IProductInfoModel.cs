/*
 * Contract for a model that exposes the current product picture and display name and raises an
 * event when either changes.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    internal interface IProductInfoModel : IActivatable
    {
        event EventHandler<ProductImageChangedEventArgs> ProductImageChanged;

        event EventHandler<ProductDisplayNameChangedEventArgs> ProductDisplayNameChanged;

        Image ProductImage { get; }

        string ProductDisplayName { get; }
    }
}
