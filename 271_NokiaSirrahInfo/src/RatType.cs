/*
 * Radio access types as single bits; NoRat is zero, the empty mask.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum RatType : int
    {
        NoRat = 0,
        Gsm = 1,
        WcdmaFdd = 2,
        WcdmaRxDivFdd = 4,
        Eutran = 8
    }
}
