/*
 * What the Sirrah refurbish presenter needs from its view: the software version labels, the start
 * button, the availability note, the refurbish dialog and the result messages.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    internal interface ISirrahRefurbishView
    {
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        void SetStartButtonState(bool refurbishAvailable);

        void ShowAvailabilityErrorMessage(string errorMessage);

        void ShowRefurbishDialog();

        void ShowSoftwareUpdateSucceeded(string message, bool success);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
