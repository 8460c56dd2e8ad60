/*
 * XyzPoints holds one X, Y, Z triple, and DisplayCalibTargetsData groups the white, red, blue and
 * green targets with an integer status.
 */
namespace Nokia.Braretix.Product.UserInterface
{
    public  struct XyzPoints
    {

        public float X;
        public float Y;
        public float Z;
     
    };

     public struct DisplayCalibTargetsData
    {
        public int testStatus;
        public XyzPoints WhitePoint;
        public XyzPoints RedPoint;
        public XyzPoints BluePoint;
        public XyzPoints GreenPoint; 
    };
}
