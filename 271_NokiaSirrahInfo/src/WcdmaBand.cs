/*
 * Gives each of 32 WCDMA FDD bands one bit of an int, band n at bit n-1, so a band set is one
 * OR-combined value. For example, bands 1 and 5 give 1 | 16 = 17. Without a [Flags] attribute,
 * ToString prints such a combination as a number.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    public enum WcdmaBand : int
    {
        WcdmaFddBand1 = 1,
        WcdmaFddBand2 = 2,
        WcdmaFddBand3 = 4,
        WcdmaFddBand4 = 8,
        WcdmaFddBand5 = 16,
        WcdmaFddBand6 = 32,
        WcdmaFddBand7 = 64,
        WcdmaFddBand8 = 128,
        WcdmaFddBand9 = 256,
        WcdmaFddBand10 = 512,
        WcdmaFddBand11 = 1024,
        WcdmaFddBand12 = 2048,
        WcdmaFddBand13 = 4096,
        WcdmaFddBand14 = 8192,
        WcdmaFddBand15 = 16384,
        WcdmaFddBand16 = 32768,
        WcdmaFddBand17 = 65536,
        WcdmaFddBand18 = 131072,
        WcdmaFddBand19 = 262144,
        WcdmaFddBand20 = 524288,
        WcdmaFddBand21 = 1048576,
        WcdmaFddBand22 = 2097152,
        WcdmaFddBand23 = 4194304,
        WcdmaFddBand24 = 8388608,
        WcdmaFddBand25 = 16777216,
        WcdmaFddBand26 = 33554432,
        WcdmaFddBand27 = 67108864,
        WcdmaFddBand28 = 134217728,
        WcdmaFddBand29 = 268435456,
        WcdmaFddBand30 = 536870912,
        WcdmaFddBand31 = 1073741824,
        /// <summary>
        /// Band 32 is the sign bit, int.MinValue, so any mask including it is negative.
        /// </summary>
        WcdmaFddBand32 = -2147483648
    }
}
