/*
 * Win32 CombineRgn modes with their numeric values. RGN_MIN and RGN_MAX alias the first and last
 * modes.
 */
namespace Nokia.CareSuite.WinForms.Interop
{
    internal enum CombineRgnCombineMode
    {
        RGN_AND = 1,
        RGN_OR = 2,
        RGN_XOR = 3,

        RGN_DIFF = 4,
        RGN_COPY = 5,

        RGN_MIN = RGN_AND,
        RGN_MAX = RGN_COPY,
    }
}
