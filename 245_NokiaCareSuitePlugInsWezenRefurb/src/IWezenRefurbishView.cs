/*
 * Receives display updates: the version labels, the start button state, the refurbish dialog, and
 * success or failure messages, with the exception on failure.
 */
using System;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal interface IWezenRefurbishView
    {
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        void SetStartButtonState(bool refurbishAvailable);

        void ShowRefurbishDialog();

        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
