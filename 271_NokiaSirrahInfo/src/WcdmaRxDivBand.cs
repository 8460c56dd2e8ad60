/*
 * Uses the same one-bit-per-band layout for 32 WCDMA receive-diversity bands, band n at bit n-1;
 * for example, bands 2 and 8 give 2 | 128 = 130. Values equal the WcdmaBand ones for the same band
 * number, but the two enums are distinct types and need an explicit cast between them.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum WcdmaRxDivBand : int
    {
        WcdmaRxDivBand1 = 1,
        WcdmaRxDivBand2 = 2,
        WcdmaRxDivBand3 = 4,
        WcdmaRxDivBand4 = 8,
        WcdmaRxDivBand5 = 16,
        WcdmaRxDivBand6 = 32,
        WcdmaRxDivBand7 = 64,
        WcdmaRxDivBand8 = 128,
        WcdmaRxDivBand9 = 256,
        WcdmaRxDivBand10 = 512,
        WcdmaRxDivBand11 = 1024,
        WcdmaRxDivBand12 = 2048,
        WcdmaRxDivBand13 = 4096,
        WcdmaRxDivBand14 = 8192,
        WcdmaRxDivBand15 = 16384,
        WcdmaRxDivBand16 = 32768,
        WcdmaRxDivBand17 = 65536,
        WcdmaRxDivBand18 = 131072,
        WcdmaRxDivBand19 = 262144,
        WcdmaRxDivBand20 = 524288,
        WcdmaRxDivBand21 = 1048576,
        WcdmaRxDivBand22 = 2097152,
        WcdmaRxDivBand23 = 4194304,
        WcdmaRxDivBand24 = 8388608,
        WcdmaRxDivBand25 = 16777216,
        WcdmaRxDivBand26 = 33554432,
        WcdmaRxDivBand27 = 67108864,
        WcdmaRxDivBand28 = 134217728,
        WcdmaRxDivBand29 = 268435456,
        WcdmaRxDivBand30 = 536870912,
        WcdmaRxDivBand31 = 1073741824,
        /// <summary>
        /// Band 32 sets the sign bit, so its value, and any mask holding it, is negative.
        /// </summary>
        WcdmaRxDivBand32 = -2147483648
    }
}
