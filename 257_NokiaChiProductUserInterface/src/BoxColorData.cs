/*
 * Chi copy of the Braretix user interface library's BoxColorData.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// One 8-bit-per-channel colour, so each component runs from 0 to 255.
    /// </summary>
    public struct BoxColorData
    {
        public byte Red;
        public byte Green;
        public byte Blue;

    }
}
