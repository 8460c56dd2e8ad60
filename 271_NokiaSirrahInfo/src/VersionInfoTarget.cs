/*
 * Gives thirteen version fields one bit each, bits 0 to 12, so they combine into one mask;
 * VersionInfoTarget2 continues the fields in a separate mask.
 */
using System;
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum VersionInfoTarget : int
    {
        Mcusw = 1,
        Hw = 2,
        Pci = 4,
        SimSwitch = 8,
        Memory = 16,
        Rfic = 32,
        Dsp = 64,
        Lcd = 128,
        Ppm = 256,
        BtMcm = 512,
        Pmu = 1024,
        Wlan = 2048,
        Gps = 4096
    }
}
