/*
 * Pairs one byte RGB triple with three float X, Y and Z readings; ColorCalibrationData keeps a
 * list of these.
 */
namespace Nokia.Braretix.Product.UserInterface
{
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
