using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// View for PELRAVIK CDMA ProductInfo plugin
    /// </summary>
    internal interface IPelravikCdmaProductInfoView : IActivatable
    {
        /// <summary>
        /// Sets all controls enabled or disabled.
        /// </summary>
        /// <param name="enabled">Whether controls should be enabled.</param>
        void SetEnabled(bool enabled);

        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        /// <param name="error">The error.</param>
        void ShowWarningDialog(Exception error);

        /// <summary>
        /// Sets checked state of Read Info Automatically check box
        /// </summary>
        /// <param name="readProductInfoAutomatically">True if need read product info automatically, otherwise False.</param>
        void SetReadInfoAutomaticallyCheckBoxChacked(bool readProductInfoAutomatically);

        /// <summary>
        /// Expands the basic info section.
        /// </summary>
        void ExpandBasicInfoSection();

        /// <summary>
        /// Collapses the basic info section.
        /// </summary>
        void CollapseBasicInfoSection();

        /// <summary>
        /// Shows the basic info spinning control.
        /// </summary>
        void ShowBasicInfoSpinningControl();

        /// <summary>
        /// Hides the basic info spinning control.
        /// </summary>
        void HideBasicInfoSpinningControl();

        /// <summary>
        /// Determines whether [is basic info section expanded].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is basic info section expanded]; otherwise, <c>false</c>.
        /// </returns>
        bool IsBasicInfoSectionExpanded();

        /// <summary>
        /// Adds the basic product info row.
        /// </summary>
        /// <param name="name">The info name.</param>
        /// <param name="value">The info value.</param>
        /// <param name="error">The error.</param>
        /// <param name="foreColor">The fore color of the info value.</param>
        void AddBasicProductInfoRow(string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// Updates the basic product info row.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="error">The error.</param>
        /// <param name="foreColor">Color of the fore.</param>
        void UpdateBasicProductInfoRow(string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// Clears the basic info.
        /// </summary>
        void ClearBasicInfo();
        
        /// <summary>
        /// Fits the basic product info height.
        /// </summary>
        void FitBasicProductInfoHeight();

        /// <summary>
        /// Set the visibility of the warning column of basic product info
        /// </summary>
        /// <param name="visible">is visible</param>
        void SetBasicWarningColumnVisible(bool visible);

        /// <summary>
        /// Collapses the extended info section.
        /// </summary>
        void CollapseExtendedInfoSection();

        /// <summary>
        /// Shows the extended info spinning control.
        /// </summary>
        void ShowExtendedInfoSpinningControl();

        /// <summary>
        /// Hides the extended info spinning control.
        /// </summary>
        void HideExtendedInfoSpinningControl();

        /// <summary>
        /// Determines whether [is extended info section expanded].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is extended info section expanded]; otherwise, <c>false</c>.
        /// </returns>
        bool IsExtendedInfoSectionExpanded();

        /// <summary>
        /// Adds the extended product info row.
        /// </summary>
        /// <param name="name">The info name.</param>
        /// <param name="value">The info value.</param>
        /// <param name="error">The error.</param>
        /// <param name="foreColor">The fore color of the info value.</param>
        void AddExtendedProductInfoRow(string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// Clears the extended info.
        /// </summary>
        void ClearExtendedInfo();
        
        /// <summary>
        /// Fits the extended product info height.
        /// </summary>
        void FitExtendedProductInfoHeight();

        /// <summary>
        /// Set the visibility of the warning column of extended product info
        /// </summary>
        /// <param name="visible">is visible</param>
        void SetExtendedWarningColumnVisible(bool visible);

        /// <summary>
        /// Collapses the life timer info section.
        /// </summary>
        void CollapseLifeTimerInfoSection();

        /// <summary>
        /// Shows the life timer info spinning control.
        /// </summary>
        void ShowLifeTimerInfoSpinningControl();

        /// <summary>
        /// Hides the life timer info spinning control.
        /// </summary>
        void HideLifeTimerInfoSpinningControl();

        /// <summary>
        /// Determines whether [is life timer info section expanded].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is life timer info section expanded]; otherwise, <c>false</c>.
        /// </returns>
        bool IsLifeTimerInfoSectionExpanded();

        /// <summary>
        /// Adds the life timer info row.
        /// </summary>
        /// <param name="name">The info name.</param>
        /// <param name="value">The info value.</param>
        /// <param name="error">The error.</param>
        /// <param name="foreColor">The fore color of the info value.</param>
        void AddLifeTimerProductInfoRow(string name, string value, Exception error, Color foreColor);
                
        /// <summary>
        /// Clears the life timer info.
        /// </summary>
        void ClearLifeTimerInfo();

        /// <summary>
        /// Set the visibility of the warning column of life timer info info
        /// </summary>
        /// <param name="visible">is visible</param>
        void SetLifeTimerWarningColumnVisible(bool visible);

        /// <summary>
        /// Fits the life timer product info height.
        /// </summary>
        void FitLifeTimerProductInfoHeight();

        /// <summary>
        /// Collapses the TestModePhone info section.
        /// </summary>
        void CollapseTestModePhoneInfoSection();

        /// <summary>
        /// Shows the TestModePhone info spinning control.
        /// </summary>
        void ShowTestModePhoneInfoSpinningControl();

        /// <summary>
        /// Hides the TestModePhone info spinning control.
        /// </summary>
        void HideTestModePhoneInfoSpinningControl();
        
        /// <summary>
        /// Set the visibility of the warning column of TestModePhone product info
        /// </summary>
        /// <param name="visible">is visible</param>
        void SetTestModePhoneInfoWarningColumnVisible(bool visible);

        /// <summary>
        /// Determines whether [is TestModePhone info section expanded].
        /// </summary>
        /// <returns>
        /// <c>true</c> if [is TestModePhone info section expanded]; otherwise, <c>false</c>.
        /// </returns>
        bool IsTestModePhoneInfoSectionExpanded();

        /// <summary>
        /// Adds the TestModePhone info row.
        /// </summary>
        /// <param name="name">The info name.</param>
        /// <param name="value">The info value.</param>
        /// <param name="error">The error.</param>
        /// <param name="foreColor">The fore color of the info value.</param>
        void AddTestModeProductInfoRow(string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// Clears the TestModePhone info.
        /// </summary>
        void ClearTestModePhoneInfo();

        /// <summary>
        /// Fits the TestModePhone product info height.
        /// </summary>
        void FitTestModePhoneProductInfoHeight();
    }
}
