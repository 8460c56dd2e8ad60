/*
 * Declares what the main refurbish screen exposes: labels for the current and new software
 * versions, the start button's enabled state, opening the refurbish dialog, and success or failure
 * messages.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    using System;

    internal interface IDeltaRefurbishView
    {
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        void SetStartButtonState(bool refurbishAvailable);

        void ShowRefurbishDialog();

        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
