/*
 * Fixes expected string lengths for production and hardware-version fields, plus a separate Min
 * value of 7.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum InfoStringLength : int
    {
        HwVersionStrLen = 5,
        ProductionSnStrLen = 10,
        ProductCodeStrLen = 16,
        BasicProductCodeStrLen = 16,
        ModuleCodeStrLen = 16,
        Min = 7,
    }
}
