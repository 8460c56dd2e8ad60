/*
 * Chi copy of the Braretix user interface library's DisplayCalibTargetsData.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    public  struct XyzPoints
    {

        public float X;
        public float Y;
        public float Z;
     
    };

     /// <summary>
     /// Targets for the white point and the three primaries in XYZ, with the read status in
     /// testStatus.
     /// </summary>
     public struct DisplayCalibTargetsData
    {
        public int testStatus;
        public XyzPoints WhitePoint;
        public XyzPoints RedPoint;
        public XyzPoints BluePoint;
        public XyzPoints GreenPoint; 
    };
}
