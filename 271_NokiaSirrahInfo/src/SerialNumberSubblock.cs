/*
 * IMEI subblock ids; IMEI values match SerialNumberTarget, but IMEI2 uses 122 to 124 rather than
 * 100 to 102.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum SerialNumberSubblock : int
    {
        ImeiPlain = 65,
        ImeiSpareToNet = 66,
        ImeiSvToNet = 67,
        Imei2Plain = 122,
        Imei2SpareToNet = 123,
        Imei2SvToNet = 124
    }
}
