/*
 * Second bit mask of version fields, separate from VersionInfoTarget. The same bit names different
 * fields in the two enums; for example, 1 is Bootcode here but Mcusw there.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum VersionInfoTarget2 : int
    {
        Bootcode = 1,
        ApeSwCore = 2,
        Variant = 4,
        ApeTest = 8,
        EmAsic = 16,
        ApeHw = 64,
        ApeAdspSw = 128,
        Camera = 256,
        ApeBtVersion = 512,
        ContentPack = 1024,
        SystemAsic = 2048,
        /// <summary>
        /// Bits 5, 12 to 19, 22 and 31 have no member; BomId jumps to bit 20.
        /// </summary>
        BomId = 1048576,
        Naviscroll = 2097152,
        CwsChipId = 8388608,
        TouchSensorId = 16777216,
        ProximitySensorId = 33554432,
        NfcVersion = 67108864,
        FwidVersion = 134217728,
        MagnetometerId = 268435456,
        Dbi = 536870912,
        HwDriverVersion = 1073741824
    }
}
