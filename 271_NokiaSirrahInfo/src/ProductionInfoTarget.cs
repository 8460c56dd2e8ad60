/*
 * Gives each production-info field one bit, from Psn at bit 0 to SecureChipSn at bit 10, so
 * several fields can be combined in one mask.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum ProductionInfoTarget : int
    {
        Psn = 1,
        ProductCode = 2,
        ModuleCode = 4,
        BasicProductCode = 8,
        FlashCode = 16,
        OrderNumber = 32,
        ProductSpecificData = 64,
        LongPsn = 128,
        Ato = 256,
        SnDefaultType = 512,
        SecureChipSn = 1024
    }
}
