/*
 * Selects which of the lifetime, reboot and update counters to target, as single-bit flags that
 * can be combined.
 */
using System;

namespace Nokia.Sirrah.Info
{
    /// <summary>
    /// The target of the info lifetime (Lifetime, Reboots, Updates)
    /// Flag allow bitwise operations like InfoLifetimeTarget.Lifetime|InfoLifetimeTarget.Reboots and then Lifetime and Reboots will be usable.
    /// </summary>
    [Flags]
    internal enum InfoLifetimeTarget
    {
        /// <summary>
        /// Each value is a distinct bit, so Lifetime|Updates gives 0x05 and each flag can be tested
        /// alone.
        /// </summary>
        Lifetime = 0x01,
        Reboots = 0x02,
        Updates = 0x04
    }

}
