/*
 * Lists the operations the presenter performs on the product information screen. There are four
 * collapsible sections (basic, extended, life-timer and CDMA), and each one has the same set of
 * operations: clear, show or hide a spinner, fit height, collapse, report whether it is expanded,
 * add rows, and show or hide a warning column. Only the basic section can also be expanded from
 * code and have existing rows updated. SetEnabled and ShowWarningDialog act on the whole screen.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Drawing;

    internal interface IWezenCdmaProductInfoView : IActivatable
    {
        #region Public methods and operators

        void ClearBasicInfo();

        void FitBasicProductInfoHeight();

        void SetEnabled(bool enabled);

        void ShowWarningDialog(Exception error);

        void SetReadInfoAutomaticallyCheckBoxChacked(bool readProductInfoAutomatically);
       
        void ExpandBasicInfoSection();

        void CollapseBasicInfoSection();

        void ShowBasicInfoSpinningControl();

        void HideBasicInfoSpinningControl();

        bool IsBasicInfoSectionExpanded();

        /// <summary>
        /// The error passed here is the item's failure; the presenter's OnWarningCellClicked
        /// receives it back and shows it in a dialog.
        /// </summary>
        void AddBasicProductInfoRow(
            string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// Used on software status changes to rewrite a row already shown, where the Add methods
        /// append a new one.
        /// </summary>
        void UpdateBasicProductInfoRow(
            string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// The presenter hides this column at the start of every read and shows it only when a
        /// failed item is added as an error row.
        /// </summary>
        void SetBasicWarningColumnVisible(bool visible);

        void FitExtendedProductInfoHeight();

        void CollapseExtendedInfoSection();

        void ShowExtendedInfoSpinningControl();

        void HideExtendedInfoSpinningControl();

        bool IsExtendedInfoSectionExpanded();

        void AddExtendedProductInfoRow(
            string name, string value, Exception error, Color foreColor);

        void ClearExtendedInfo();

        void SetExtendedWarningColumnVisible(bool visible);

        void FitLifeTimerProductInfoHeight();

        void CollapseLifeTimerInfoSection();

        void ShowLifeTimerInfoSpinningControl();

        void HideLifeTimerInfoSpinningControl();

        bool IsLifeTimerInfoSectionExpanded();

        void AddLifeTimerProductInfoRow(
            string name, string value, Exception error, Color foreColor);

        void ClearLifeTimerInfo();

        void SetLifeTimerWarningColumnVisible(bool visible);

        void ClearCdmaInfo();

        void SetCdmaWarningColumnVisible(bool visible);

        void ShowCdmaInfoSpinningControl();

        void FitCdmaProductInfoHeight();

        bool IsCdmaInfoSectionExpanded();

        void AddCdmaProductInfoRow(
            string infoName, string infoValue, Exception error, Color infoValueForegroundColor);

        void CollapseCdmaInfoSection();

        void HideCdmaInfoSpinningControl();

        #endregion
    }
}
