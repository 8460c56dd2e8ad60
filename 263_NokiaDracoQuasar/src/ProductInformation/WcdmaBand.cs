namespace Nokia.Draco.Quasar.ProductInformation
{
    /// <summary>
    /// This enumeration defines WCDMA bands that are supported
    /// in the platform. Since the Fuse-phones can be very different
    /// in their supported bands, the correct version MUST be verified
    /// with Fuse support.
    /// 
    /// These adapted from RM-996.
    /// </summary>
    public enum WcdmaBand
    {
        /// <summary>
        /// IMT 2100 - EU, US.
        /// </summary>
        WcdmaFddBand1 = 1,
        /// <summary>
        /// PCS 1900 - US.
        /// </summary>
        WcdmaFddBand2 = 2,
        /// <summary>
        /// DCS 1800 - EU.
        /// </summary>
        WcdmaFddBand3 = 4,
        /// <summary>
        /// 1700/2100 - US.
        /// </summary>
        WcdmaFddBand4 = 8,
        /// <summary>
        /// Extended Cell 850 - US.
        /// </summary>
        WcdmaFddBand5 = 16,
        /// <summary>
        /// Cell Band (Japan).
        /// </summary>
        WcdmaFddBand6 = 32,
        /// <summary>
        /// EMEA/LatAm.
        /// </summary>
        WcdmaFddBand7 = 64,
        /// <summary>
        /// ER GSM 900 - EU.
        /// </summary>
        WcdmaFddBand8 = 128,
        /// <summary>
        /// IMT 1800 - EU, Japan.
        /// </summary>
        WcdmaFddBand9 = 256,
        /// <summary>
        /// IMT 1700 - US.
        /// </summary>
        WcdmaFddBand10 = 512,
        /// <summary>
        /// Lower 1500 - Japan.
        /// </summary>
        WcdmaFddBand11 = 1024,
        /// <summary>
        /// 700 - US.
        /// </summary>
        WcdmaFddBand12 = 2048,
        /// <summary>
        /// 700a - US.
        /// </summary>
        WcdmaFddBand13 = 4096,
        /// <summary>
        /// PSPC 900 - US.
        /// </summary>
        WcdmaFddBand14 = 8192,
        /// <summary>
        /// 1700/1900 - Russia.
        /// </summary>
        WcdmaFddBand15 = 16384,
        /// <summary>
        /// 2000 - Russia.
        /// </summary>
        WcdmaFddBand16 = 32768,
        /// <summary>
        /// 700b - US.
        /// </summary>
        WcdmaFddBand17 = 65536,
        /// <summary>
        /// Lower 800 - Japan.
        /// </summary>
        WcdmaFddBand18 = 131072,
        /// <summary>
        /// Upper 800 - Japan.
        /// </summary>
        WcdmaFddBand19 = 262144,
        /// <summary>
        /// 800 - EU.
        /// </summary>
        WcdmaFddBand20 = 524288,
        /// <summary>
        /// Upper 1500 - Japan.
        /// </summary>
        WcdmaFddBand21 = 1048576,
        /// <summary>
        /// 3500 - Restricted on US.
        /// </summary>
        WcdmaFddBand22 = 2097152,
        /// <summary>
        /// S-band - Restricted on US.
        /// </summary>
        WcdmaFddBand23 = 4194304,
        /// <summary>
        /// L-band - Restricted on US.
        /// </summary>
        WcdmaFddBand24 = 8388608,
        /// <summary>
        /// PCS 1900+ - US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand25 = 16777216,
        /// <summary>
        /// 850+ - US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand26 = 33554432,
        /// <summary>
        /// 850- - US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand27 = 67108864,
        /// <summary>
        /// 700 - Australia. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand28 = 134217728,
        /// <summary>
        /// SDL - Restricted on US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand29 = 268435456,
        /// <summary>
        /// 2300 - Restricted on US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand30 = 536870912,
        /// <summary>
        /// 450 - Restricted on US and Europe. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand31 = 1073741824,
        /// <summary>
        /// SDL - Restricted on US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaFddBand32 = -2147483648,
    }

    internal enum WcdmaRxDivBand
    {
        /// <summary>
        /// IMT 2100 - EU, US.
        /// </summary>
        WcdmaRxDivBand1 = 1,
        /// <summary>
        /// PCS 1900 - US.
        /// </summary>
        WcdmaRxDivBand2 = 2,
        /// <summary>
        /// DCS 1800 - EU.
        /// </summary>
        WcdmaRxDivBand3 = 4,
        /// <summary>
        /// 1700/2100 - US.
        /// </summary>
        WcdmaRxDivBand4 = 8,
        /// <summary>
        /// Extended Cell 850 - US.
        /// </summary>
        WcdmaRxDivBand5 = 16,
        /// <summary>
        /// Cell Band (Japan).
        /// </summary>
        WcdmaRxDivBand6 = 32,
        /// <summary>
        /// EMEA/LatAm.
        /// </summary>
        WcdmaRxDivBand7 = 64,
        /// <summary>
        /// ER GSM 900 - EU.
        /// </summary>
        WcdmaRxDivBand8 = 128,
        /// <summary>
        /// IMT 1800 - EU, Japan.
        /// </summary>
        WcdmaRxDivBand9 = 256,
        /// <summary>
        /// IMT 1700 - US.
        /// </summary>
        WcdmaRxDivBand10 = 512,
        /// <summary>
        /// Lower 1500 - Japan.
        /// </summary>
        WcdmaRxDivBand11 = 1024,
        /// <summary>
        /// 700 - US.
        /// </summary>
        WcdmaRxDivBand12 = 2048,
        /// <summary>
        /// 700a - US.
        /// </summary>
        WcdmaRxDivBand13 = 4096,
        /// <summary>
        /// PSPC 900 - US.
        /// </summary>
        WcdmaRxDivBand14 = 8192,
        /// <summary>
        /// 1700/1900 - Russia.
        /// </summary>
        WcdmaRxDivBand15 = 16384,
        /// <summary>
        /// 2000 - Russia.
        /// </summary>
        WcdmaRxDivBand16 = 32768,
        /// <summary>
        /// 700b - US.
        /// </summary>
        WcdmaRxDivBand17 = 65536,
        /// <summary>
        /// Lower 800 - Japan.
        /// </summary>
        WcdmaRxDivBand18 = 131072,
        /// <summary>
        /// Upper 800 - Japan.
        /// </summary>
        WcdmaRxDivBand19 = 262144,
        /// <summary>
        /// 800 - EU.
        /// </summary>
        WcdmaRxDivBand20 = 524288,
        /// <summary>
        /// Upper 1500 - Japan.
        /// </summary>
        WcdmaRxDivBand21 = 1048576,
        /// <summary>
        /// 3500 - Restricted on US.
        /// </summary>
        WcdmaRxDivBand22 = 2097152,
        /// <summary>
        /// S-band - Restricted on US.
        /// </summary>
        WcdmaRxDivBand23 = 4194304,
        /// <summary>
        /// L-band - Restricted on US.
        /// </summary>
        WcdmaRxDivBand24 = 8388608,
        /// <summary>
        /// PCS 1900+ - US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand25 = 16777216,
        /// <summary>
        /// 850+ - US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand26 = 33554432,
        /// <summary>
        /// 850- - US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand27 = 67108864,
        /// <summary>
        /// 700 - Australia. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand28 = 134217728,
        /// <summary>
        /// SDL - Restricted on US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand29 = 268435456,
        /// <summary>
        /// 2300 - Restricted on US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand30 = 536870912,
        /// <summary>
        /// 450 - Restricted on US and Europe. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand31 = 1073741824,
        /// <summary>
        /// SDL - Restricted on US. Does not exist in iPhone 4S.
        /// </summary>
        WcdmaRxDivBand32 = -2147483648,
    }
}
