/*
 * Modes for CombineRgn; RGN_MIN and RGN_MAX repeat the lowest and highest values.
 */
namespace Nokia.CareSuite.UI.Controls
{
    enum CombineRgnCombineMode
    {
        RGN_AND = 1,
        RGN_COPY = 5,
        RGN_DIFF = 4,
        RGN_MIN = 1,
        RGN_MAX = 5,
        RGN_OR = 2,
        RGN_XOR = 3,
    }
}
