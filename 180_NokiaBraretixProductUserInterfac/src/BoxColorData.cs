/*
 * Holds one box's colour as red, green and blue bytes, each 0 to 255.
 */
namespace Nokia.Braretix.Product.UserInterface
{
    public struct BoxColorData
    {
        public byte Red;
        public byte Green;
        public byte Blue;

    }
}
