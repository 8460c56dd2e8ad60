using System;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Interface for contorl gammaIntegrityModel
    /// </summary>
    internal interface IGammaIntegrityCheckModel : IActivatable
    {
        /// <summary>
        /// Occurs when [process start available changed].
        /// </summary>
        event EventHandler<IntegrityCheckAvailableChangedEventArgs> ProcessStartAvailableChanged;

        /// <summary>
        /// Occurs when [process completed].
        /// </summary>
        event EventHandler<ProcessCompletedEventArgs> ProcessCompleted;

        /// <summary>
        /// Occurs when [current software version changed].
        /// </summary>
        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        /// <summary>
        /// Occurs when [new software version changed].
        /// </summary>
        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        /// <summary>
        /// Starts the OS integrity check.
        /// </summary>
        void StartOsIntegrityCheck();

        /// <summary>
        /// Sends the action report.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="canceled">if set to <c>true</c> [canceled].</param>
        void SendActionReport(Exception exception, bool canceled);
    }
}
