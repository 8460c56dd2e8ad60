/*
 * Chi copy of the Braretix user interface library's CalibrationDataMeasured.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// Pairs the RGB value shown with the X, Y and Z values measured for it.
    /// </summary>
    public struct CalibrationDataMeasured
    {
        public byte Red;
        public byte Green;
        public byte Blue;
        public float X;
        public float Y;
        public float Z;
    }

}
