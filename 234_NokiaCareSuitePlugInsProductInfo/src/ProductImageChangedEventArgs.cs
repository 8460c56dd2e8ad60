/*
 * Event data that hands a newly chosen product picture to handlers of the picture-change event.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    internal class ProductImageChangedEventArgs : EventArgs
    {
        public ProductImageChangedEventArgs(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }
    }
}
