/*
 * View contract for the three-section display, driven by the presenter only through these calls.
 * Each section has a row list, a spinner shown while reading, a warning column for failed items,
 * and a height-fitting call that is used after the rows change.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;
    using System.Drawing;

    internal interface IWezenProductInfoView : IActivatable
    {
        /// <summary>
        /// The presenter passes true only when the product is connected and ready.
        /// </summary>
        void SetEnabled(bool enabled);

        /// <summary>
        /// Called with the exception attached to a clicked warning cell, never with null from the
        /// presenter.
        /// </summary>
        void ShowWarningDialog(Exception error);

        void SetReadInfoAutomaticallyCheckBoxChacked(bool readProductInfoAutomatically);

        // Basic section functions. //
        void ExpandBasicInfoSection();
        
        void CollapseBasicInfoSection();
        
        void ShowBasicInfoSpinningControl();
        
        void HideBasicInfoSpinningControl();

        /// <summary>
        /// The presenter adds received rows only while this returns true.
        /// </summary>
        bool IsBasicInfoSectionExpanded();

        void AddBasicProductInfoRow(string name, string value, Exception error, Color foreColor);

        /// <summary>
        /// Refreshes an existing row without clearing the section; the presenter uses it for
        /// software-status changes.
        /// </summary>
        void UpdateBasicProductInfoRow(string name, string value, Exception error, Color foreColor);

        void ClearBasicInfo();

        void FitBasicProductInfoHeight();

        void SetBasicWarningColumnVisible(bool visible);

        // Extended section functions. //
        void FitExtendedProductInfoHeight();
        
        /// <summary>
        /// No expand call exists for this section; the presenter only collapses it, on an empty
        /// result.
        /// </summary>
        void CollapseExtendedInfoSection();
        
        void ShowExtendedInfoSpinningControl();
        
        void HideExtendedInfoSpinningControl();

        bool IsExtendedInfoSectionExpanded();

        void AddExtendedProductInfoRow(string name, string value, Exception error, Color foreColor);

        void ClearExtendedInfo();

        void SetExtendedWarningColumnVisible(bool visible);

        // Life timer section functions. //
        void FitLifeTimerProductInfoHeight();
        
        /// <summary>
        /// As with the extended section, there is no expand call; an empty result collapses the
        /// section.
        /// </summary>
        void CollapseLifeTimerInfoSection();
        
        void ShowLifeTimerInfoSpinningControl();
        
        void HideLifeTimerInfoSpinningControl();

        bool IsLifeTimerInfoSectionExpanded();

        void AddLifeTimerProductInfoRow(string name, string value, Exception error, Color foreColor);

        void ClearLifeTimerInfo();

        void SetLifeTimerWarningColumnVisible(bool visible);
    }
}
