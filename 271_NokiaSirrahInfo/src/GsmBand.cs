/*
 * Names GSM bands: plain bands take bits 1 to 8, while the Edge variants run on as 9 to 12.
 * Compare Edge members by equality, since as bits 9 equals Gsm850 | Gsm1900.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    public enum GsmBand : int
    {
        Gsm850 = 1,
        Gsm900 = 2,
        Gsm1800 = 4,
        Gsm1900 = 8,
        Gsm850Edge = 9,
        Gsm900Edge = 10,
        Gsm1800Edge = 11,
        Gsm1900Edge = 12
    }
}
