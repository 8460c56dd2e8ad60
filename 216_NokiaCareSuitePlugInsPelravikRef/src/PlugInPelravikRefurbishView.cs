/*
 * Declares what the main refurbish screen offers its presenter. It shows the current and new
 * software version text, enables the start button from refurbish availability, opens the refurbish
 * dialog and shows a success or failure message. An enum holds the outcome of comparing two
 * software versions.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.Policy;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    internal interface IPelravikRefurbishView
    {
        void SetCurrentSoftwareVersionLabel(string currentSoftwareVersion);

        void SetNewSoftwareVersionLabel(string newSoftwareVersion);

        void SetStartButtonState(bool refurbishAvailable);

        void ShowRefurbishDialog();

        void ShowSoftwareUpdateSucceeded(string message, bool sucess);

        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }

    /// <summary>
    /// The values -1, 0 and 1 follow the sign convention of CompareTo with the first version
    /// compared to the second. CompareError is 2, which lies outside that range, so an error cannot
    /// be read as an ordering.
    /// </summary>
    public enum SoftwareVersionCompareResult
    {
        SecondVersionIsGreater = -1,
        VersionsAreEqual = 0,
        FirstVersionIsGreater = 1,
        CompareError = 2
    }
}
