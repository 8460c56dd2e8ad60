/*
 * Stands in for the Chi Connections library (Nokia.Chi.Product.Connections), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's IBraretixConnections.cs (170_NokiaBraretixProductConnections), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
namespace Nokia.Chi.Product.Connections
{
    using System;
    using Nokia.Chi;

    /// <summary>
    /// Implementers also fulfil IInitializable and IReleasable, so one object carries both
    /// contracts.
    /// </summary>
    public interface IChiConnections : IInitializable, IReleasable
    {
        /// <summary>
        /// Memory card product test
        /// </summary>
        /// <param name="driveNumber">The drive number.</param>
        int MMCProductionTest(MMCardType driveNumber);

        /// <summary>
        /// To get Hot Swap Switch State
        /// </summary>
        /// <param name="driveNumber">The drive number.</param>
        int HotSwapSwitchState(MMCardType driveNumber);

        /// <summary>
        /// Memory card status of test
        /// </summary>
        /// <param name="cardnumber">The memory card number</param>
        /// <returns>int</returns>
        int MemoryCardStatus(int cardnumber);

        /// <summary>
        /// Port ID of GPIO device that you want to read the status
        /// </summary>
        /// <param name="switchId">SwitchState ID</param>
        /// <returns>SwitchStateInfoStruct instance</returns>
        SwitchStateInfoStruct[] SwitchStateRead(int switchId);

        /// <summary>
        /// AV Plug Status (Connected or disconnected)
        /// </summary>
        /// <returns>int</returns>
        int AvPlugStatus();

        /// <summary>
        /// This is a plain long, so the type does not fix its unit, unlike ResponseTimeout. Callers
        /// and implementers must agree on the unit, and must not assume it matches the TimeSpan
        /// value.
        /// </summary>
        long ConfigureTimeout { get; set; }

        /// <summary>
        /// As a TimeSpan, this value carries its own unit. It is a separate setting from
        /// ConfigureTimeout.
        /// </summary>
        TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// Supported switches
        /// </summary>
        /// <returns>SupportedSwitches array type. Contains the supported switch IDs</returns>
        SupportedSwitches[] SupportedSwitchRead();
    }
}
