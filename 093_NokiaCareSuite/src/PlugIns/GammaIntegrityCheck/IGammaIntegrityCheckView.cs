using System;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Interface for control IGammaIntegrityCheckView
    /// </summary>
    internal interface IGammaIntegrityCheckView
    {
        /// <summary>
        /// Sets the start button state.
        /// </summary>
        /// <param name="startProcessAvailable">if set to <c>true</c> [start process available].</param>
        void SetStartButtonState(bool startProcessAvailable);

        /// <summary>
        /// Shows the process result cancelled.
        /// </summary>
        /// <param name="processCanceledMessage">The process cancelled message.</param>
        void ShowProcessResultCanceled(string processCanceledMessage);

        /// <summary>
        /// Shows the process result completed.
        /// </summary>
        /// <param name="status">The status.</param>
        void ShowProcessResultCompleted(bool? status);

        /// <summary>
        /// Shows the process result failed.
        /// </summary>
        /// <param name="processFailedMessage">The process failed message.</param>
        /// <param name="exception">The exception.</param>
        void ShowProcessResultFailed(string processFailedMessage, Exception exception);

        /// <summary>
        /// Hides the result.
        /// </summary>
        void HideResult();

        /// <summary>
        /// Shows the process result details.
        /// </summary>
        /// <param name="summary">The summary.</param>
        void ShowProcessResultDetails(string summary);
    }
}
