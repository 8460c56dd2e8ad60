/*
 * Renders given text as a two-dimensional barcode bitmap of a requested size.
 */
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.BarCodeGenerator
{
    public interface ITwoDimensionalBarCodeGenerator
    {
        Bitmap GetBarcodeBitmap(string text, Size barcodeSize);
    }
}
