/*
 * Numbers product-info targets 1 to 10 sequentially, not as bits, with the same values as
 * ProductInfoSubblocks.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum ProductInfoTarget : int
    {
        Name = 1,
        Category = 2,
        Xid = 3,
        DevName = 4,
        Comp01 = 5,
        NameCompressed = 6,
        Manufacturer = 7,
        XcvrId = 8,
        NumId = 9,
        TypeId = 10
    }
}
