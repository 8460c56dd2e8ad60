/*
 * Gives each of 32 E-UTRAN bands its own bit of a 32-bit int, band n at bit n-1, so a set of bands
 * is one value built with OR and tested with AND. No [Flags] attribute is applied, so ToString on
 * a combination prints the number rather than band names.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum EutranBand : int
    {
        EutranBand1 = 1,
        EutranBand2 = 2,
        EutranBand3 = 4,
        EutranBand4 = 8,
        EutranBand5 = 16,
        EutranBand6 = 32,
        EutranBand7 = 64,
        EutranBand8 = 128,
        EutranBand9 = 256,
        EutranBand10 = 512,
        EutranBand11 = 1024,
        EutranBand12 = 2048,
        EutranBand13 = 4096,
        EutranBand14 = 8192,
        EutranBand15 = 16384,
        EutranBand16 = 32768,
        EutranBand17 = 65536,
        EutranBand18 = 131072,
        EutranBand19 = 262144,
        EutranBand20 = 524288,
        EutranBand21 = 1048576,
        EutranBand22 = 2097152,
        EutranBand23 = 4194304,
        EutranBand24 = 8388608,
        EutranBand25 = 16777216,
        EutranBand26 = 33554432,
        EutranBand27 = 67108864,
        EutranBand28 = 134217728,
        EutranBand29 = 268435456,
        EutranBand30 = 536870912,
        EutranBand31 = 1073741824,
        /// <summary>
        /// Band 32 holds the sign bit, so its value is int.MinValue and any mask containing it is
        /// negative; test bits with AND, not with a greater-than-zero check.
        /// </summary>
        EutranBand32 = -2147483648
    }
}
