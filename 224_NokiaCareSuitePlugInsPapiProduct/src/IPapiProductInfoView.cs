/*
 * Defines the view contract the presenter calls to show product information in four collapsible
 * sections: Basic, Sim, LifeTime and Extended. Each section has a busy animation, content rows, a
 * warning column and height fitting. The presenter asks whether a section is expanded when a read
 * completes, then sets the section content, stops the animation and fits the height, in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal interface IPapiProductInfoView : IActivatable
    {
        void PrepareUi();
        void ClearUi();

        /// <summary>
        /// The presenter passes update=false with a section's full result after a read, and
        /// update=true when software-status items are applied to the Basic section.
        /// </summary>
        void SetSectionContent(ProductInformationType productInformationType,
            IDictionary<string, ProductInfoItem> content, bool update);
        

        /// <summary>
        /// Called with true when a section's read starts and with false when its completion is
        /// handled.
        /// </summary>
        void SetBusyAnimation(bool showBusyAnimation, ProductInformationType productInformationType);
        void FitSectionHeightToContent(ProductInformationType sectionType);

        /// <summary>
        /// The presenter calls this only for a non-null exception taken from a clicked warning
        /// cell.
        /// </summary>
        void ShowWarningDialog(Exception ex);

        void SelectAllRows(DataGridView dataGridView);
        void ExpandBasicInfoSection();
        /// <summary>
        /// The presenter enables the view when a product connects and disables it on disconnect,
        /// before clearing the UI.
        /// </summary>
        void SetEnabled(Boolean enabled);
        void SetReadInfoAutomaticallyCheckBoxChacked(Boolean readProductInfoAutomatically);

        #region Basic Info
        
        void CollapseBasicInfoSection();
        void ShowBasicInfoSpinningControl();

        void HideBasicInfoSpinningControl();
        /// <summary>
        /// If a section is collapsed when its read completes, the presenter sets empty content and
        /// resets the status, so the next expand reads again.
        /// </summary>
        Boolean IsBasicInfoSectionExpanded();
        void AddBasicProductInfoRow(String name, String value, Exception error, Color foreColor);
        void UpdateBasicProductInfoRow(String name, String value, Exception error, Color foreColor);
        void ClearBasicInfo();
        void FitBasicProductInfoHeight();
        /// <summary>
        /// The presenter shows the column only when the completion has a non-empty error message
        /// and the model's CanShowFailedItem is true.
        /// </summary>
        void SetBasicWarningColumnVisible(Boolean visible);
        #endregion

        #region Extended Info

        void CollapseExtendedInfoSection();

        void ShowExtendedInfoSpinningControl();

        void HideExtendedInfoSpinningControl();

        Boolean IsExtendedInfoSectionExpanded();
        void AddExtendedProductInfoRow(String name, String value, Exception error, Color foreColor);
        void ClearExtendedInfo();
        void FitExtendedProductInfoHeight();

        #endregion

        #region Lifetimer

        void CollapseLifeTimerInfoSection();

        void ShowLifeTimerInfoSpinningControl();

        void HideLifeTimerInfoSpinningControl();

        Boolean IsLifeTimerInfoSectionExpanded();
        void AddLifeTimerProductInfoRow(String name, String value, Exception error, Color foreColor);
        void ClearLifeTimerInfo();
        void SetLifeTimerWarningColumnVisible(Boolean visible);
        void FitLifeTimerProductInfoHeight();
        void SetExtendedWarningColumnVisible(Boolean visible);

        #endregion

        #region Sim Info

        Boolean IsReadSimInfoSectionExpanded();
        void SetSimWarningColumnVisible(Boolean visible);

        #endregion
    }
}
