/*
 * IMEI target ids; IMEI2 targets are 100 to 102, while the matching subblocks are 122 to 124.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum SerialNumberTarget : int
    {
        ImeiPlain = 65,
        ImeiSpareToNet = 66,
        ImeiSvToNet = 67,
        Imei2Plain = 100,
        Imei2SpareToNet = 101,
        Imei2SvToNet = 102
    }
}
