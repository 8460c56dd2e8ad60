using System;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    /// <summary>
    /// IPapiSoftwareResetView provides operations for PapiSoftwareReset plug-ins View.
    /// </summary>
    internal interface IPapiSoftwareResetView
    {
        /// <summary>
        /// Sets current software version to label.
        /// </summary>
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        /// <summary>
        /// Sets new software version to label.
        /// </summary>
        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        /// <summary>
        /// Set the state of start button to enable or disable .
        /// </summary>
        void SetStartButtonState(bool softwareResetAvailable);

        /// <summary>
        /// Shows the SoftwareResetDialog window.
        /// </summary>
        void ShowSoftwareResetDialog();

        /// <summary>
        /// Shows message box for success of software update with provided <paramref name="message"/>.
        /// </summary>
        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        /// <summary>
        /// Shows error message box for failure of software update with provided <paramref name="message"/>.
        /// </summary>
        /// <param name="message">Message shown in message box.</param>
        /// <param name="exception">Exception related to error.</param>
        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
