using System;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// OS integrity check model.
    /// </summary>
    internal interface IDeltaIntegrityCheckModel : IActivatable
    {
        /// <summary>
        ///  Event handler to notify if current software changed.
        /// </summary>
        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        /// <summary>
        ///  Event handler to notify if new software changed.
        /// </summary>
        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        /// <summary>
        /// Event handler to notify when process OS integrity check is available.
        /// </summary>
        event EventHandler<IntegrityCheckAvailableChangedEventArgs> ProcessStartAvailableChanged;

        /// <summary>
        /// Event handler to notify if OS integrity check process completed.
        /// </summary>
        event EventHandler<ProcessCompletedEventArgs> ProcessCompleted;

        /// <summary>
        /// Sending action report to FiRe application.
        /// </summary>
        /// <param name="exception">Exception object.</param>
        /// <param name="canceled">Process is canceled.</param>
        void SendActionReport(Exception exception, bool canceled);

        /// <summary>
        /// Starts integrity check operation.
        /// </summary>
        void StartOsIntegrityCheck();
    }
}
