/*
 * Declares the main form's UI operations that the presenter drives: filling the tool menu, showing
 * dialogs, the offline menu item's check state, and enabling or disabling feature switching, menus
 * and online-mode change.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Nokia.CareSuite.Features.Incubation;

    /// <summary>
    /// CareSuite main form view
    /// </summary>
    public interface IMultiSoftwareUpdaterMainFormView
    {
        #region Methods

        void SetToolMainMenuItems(IEnumerable<FeatureInfo> menuItemInfo);
        void ShowSupportedProducts();
        void ShowPreferences();
        bool IsWorkOfflineToolStripMenuItemChecked();
        void SetWorkOfflineToolStripMenuItemChecked(bool check);
        /// <summary>
        /// The presenter treats DialogResult.OK as consent to cancel every download; any other
        /// result keeps online mode.
        /// </summary>
        DialogResult ShowModeChangeWarningDialog();
        void SetFeatureSwitchingEnabledState(bool state);
        void SetMenuEnabledState(bool state);
        void ChangeFeature(Control newView);
        void ShowAboutDialog();
        void SetOnlineModeChangeEnabledState(bool state);
        
        void ReservationStateChange();

        void ShowWarningDialog();
        #endregion
    }
}
