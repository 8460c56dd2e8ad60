namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System;

    /// <summary>
    /// Main refurbish view showing the software versions and starting the refurbish dialog.
    /// </summary>
    internal interface IGammaRefurbishView
    {
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        void SetStartButtonState(bool refurbishAvailable);

        void ShowRefurbishDialog();

        void ShowSoftwareUpdateSucceeded(string message, bool success);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
