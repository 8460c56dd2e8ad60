/*
 * Declares shortcut options: two flag enums whose members combine by bitwise OR, and one plain
 * enum.
 */
using System;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Shell32.ShellLinkCreator
{
    #region Enumerations        

    [Flags]
    public enum PathStyle
    {
        ShortPath = 0x0001,
        UncPath = 0x0002,
        RawPath = 0x0004
    }

    [Flags]
    public enum ResolveStyle
    {
        NoUI = 0x0001,
        Update = 0x0004,
        NoUpdate = 0x0008,
        NoSearch = 0x0010,
        NoTrack = 0x0020,
        NoLinkInfo = 0x0040,
        InvokeMSI = 0x0080
    }

    /// <summary>
    /// Lacks the Flags attribute, so combined values don't print as names; the numbers 2 and 4 to 6
    /// have no member.
    /// </summary>
    public enum ShowCommand
    {
        None = 0,
        Normal = 1,
        Maximized = 3,
        Minimized = 7
    }
    #endregion
}
