using System;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    internal interface IPapiRefurbishView
    {
        void SetSoftwareVersions(string currentSoftwareVersion, string newSoftwareVersion);

        void SetStartButtonState(bool refurbishAvailable);

        void ShowRefurbishDialog();

        void ShowRefurbishSucceeded(string message);

        void ShowRefurbishFailed(string message, Exception exception);
    }
}
