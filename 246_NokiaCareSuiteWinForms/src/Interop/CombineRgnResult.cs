/*
 * Return codes of Win32 CombineRgn, where zero means ERROR and the others describe region
 * complexity.
 */
namespace Nokia.CareSuite.WinForms.Interop
{
    internal enum CombineRgnResult
    {
        ERROR = 0,
        NULLREGION = 1,
        SIMPLEREGION = 2,
        COMPLEXREGION = 3
    }
}
