/*
 * Forwards each barcode bitmap request, made of text and a target size, unchanged to the
 * two-dimensional generator supplied at construction.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.BarCodeGenerator
{
    internal class BarCodeGenerator
    {
        private readonly ITwoDimensionalBarCodeGenerator implementor;

        public BarCodeGenerator(ITwoDimensionalBarCodeGenerator specificGenerator)
        {
            // Rejecting null here means GetBarcodeBitmap never has to check the implementor.
            if (specificGenerator == null)
            {
                throw new ArgumentNullException("specificGenerator");
            }

            implementor = specificGenerator;
        }

        public Bitmap GetBarcodeBitmap(string text, Size barcodeSize)
        {
            return implementor.GetBarcodeBitmap(text, barcodeSize);
        }
    }
}
