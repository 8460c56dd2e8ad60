/*
 * Chi copy of the Braretix user interface library's DisplayPattern.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{

    /// <summary>
    /// Values are phone pattern codes and are not contiguous, so casting an arbitrary int may give
    /// no named pattern.
    /// </summary>
    public enum DisplayPattern
    {
        AllOn=0,
        AllOff=2,
        AllBlue = 0x1A,
        AllGreen = 0x19,
        AllRed = 0x18,
        CrosstalkPattern = 0x0F,
        ContrastPattern = 0x0E,
        ChessPattern = 0x0B,
        InvertedContrastPattern = 0x70,
        RgbPattern=0x1B,
        BlackPattern=0x1C,
        WhitePattern = 0x1D,
    }
}
