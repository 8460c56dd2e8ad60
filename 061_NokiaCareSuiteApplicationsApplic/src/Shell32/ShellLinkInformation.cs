/*
 * Declares a uint-backed flag set for file descriptor fields and a two-value icon size choice.
 */
using System;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Shell32
{
    [Flags]
    public enum FileDescriptorFlags : uint
    {
        None = 0x0000,
        Clsid = 0x0001,
        SizePoint = 0x0002,
        Attributes = 0x0004,
        CreateTime = 0x0008,
        AccessTime = 0x0010,
        WriteTime = 0x0020,
        FileSize = 0x0040,
        /// <summary>
        /// Values jump from 0x0040 to 0x4000, leaving 0x0080 through 0x2000 without a member.
        /// </summary>
        ProgressUI = 0x4000,
        LinkUI = 0x8000
    }

    public enum IconSize
    {
        Small = 0,
        Large = 1
    }
}
