/*
 * Production-info subblock ids; pair them with ProductionInfoTarget by name, not by order, since
 * here BasicProductCode 79 comes before ModuleCode 80 while the target bits give ModuleCode 4
 * before BasicProductCode 8.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum ProductionInfoSubblocks : int
    {
        PsnSubblock = 77,
        ProductCode = 78,
        BasicProductCode = 79,
        ModuleCode = 80,
        FlashCode = 81,
        OrderNumber = 82,
        ProductSpecificData = 83,
        Ato = 92,
        LongPsnSubblock = 89,
        SnDefaultType = 94,
        SecureChipSn = 144
    }
}
