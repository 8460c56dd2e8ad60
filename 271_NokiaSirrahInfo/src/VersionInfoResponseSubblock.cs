/*
 * Gives version-info response subblock ids. Every member except VersionByDspCoreSrv shares its
 * name with a member of VersionInfoTarget or VersionInfoTarget2. The values are plain ids, not
 * bits, and are listed unsorted.
 */
using System;
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum VersionInfoResponseSubblock : int
    {
        Mcusw = 72,
        Hw = 73,
        Pci = 74,
        SimSwitch = 133,
        Memory = 134,
        Rfic = 84,
        Dsp = 85,
        Lcd = 87,
        /// <summary>
        /// Ppm and BtMcm both equal 88, so a switch on this enum can hold only one case label for
        /// 88, and ToString on 88 returns only one of the two names.
        /// </summary>
        Ppm = 88,
        BtMcm = 88,
        Pmu = 135,
        Wlan = 136,
        Gps = 137,
        VersionByDspCoreSrv = 100,
        Bootcode = 104,
        ApeSwCore = 105,
        Variant = 106,
        ApeTest = 107,
        EmAsic = 132,
        ApeHw = 110,
        ApeAdspSw = 111,
        Camera = 112,
        ApeBtVersion = 113,
        ContentPack = 114,
        SystemAsic = 131,
        BomId = 119,
        Naviscroll = 167,
        CwsChipId = 120,
        TouchSensorId = 169,
        ProximitySensorId = 121,
        NfcVersion = 170,
        FwidVersion = 171,
        MagnetometerId = 172,
        Dbi = 127,
        HwDriverVersion = 129
    }
}
