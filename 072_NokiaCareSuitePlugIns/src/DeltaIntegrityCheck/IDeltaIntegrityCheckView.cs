using System;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// OS integrity check view interface.
    /// </summary>
    internal interface IDeltaIntegrityCheckView
    {
        /// <summary>
        /// Show current software version label.
        /// </summary>
        /// <param name="currentSoftwareVersion">Text for current software version label.</param>
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        /// <summary>
        ///  Show new software version label.
        /// </summary>
        /// <param name="newSoftwareVersion">Software version text.</param>
        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        /// <summary>
        /// Set state for Start button.
        /// </summary>
        /// <param name="startProcessAvailable">Active or inactive state for Start button.</param>
        void SetStartButtonState(bool startProcessAvailable);

        /// <summary>
        /// Show canceled result.
        /// </summary>
        /// <param name="processCanceledMessage">Canceled message.</param>
        void ShowProcessResultCanceled(string processCanceledMessage);

        /// <summary>
        /// Show state of OS Integrity check operation.
        /// </summary>
        /// <param name="status">State of OS integrity check operation.</param>
        void ShowProcessResultCompleted(bool? status);

        /// <summary>
        /// Show error result.
        /// </summary>
        /// <param name="processFailedMessage">Error message.</param>
        /// <param name="exception">Exception.</param>
        void ShowProcessResultFailed(string processFailedMessage, Exception exception);

        /// <summary>
        /// Hide OS Integrity result.
        /// </summary>
        void HideResult();
    }
}
