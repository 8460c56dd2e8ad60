/*
 * Connects the product information view to the model: actions in the view become model requests,
 * and model events become view updates. The constructor subscribes to all ten model events. For
 * each of the four sections, a Receiving event clears the section and shows a spinner. The
 * matching Received event hides the spinner and refills the rows, choosing for each item between a
 * normal row, an error row or leaving it out. Clipboard access goes through ISystemContext, so it
 * can be replaced.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Text;

    using Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.Properties;
    using Nokia.CareSuite.ProductAdaptation;

    public class WezenCdmaProductInfoPresenter : IActivatable
    {
        private readonly IWezenCdmaProductInfoModel model;

        private readonly IWezenCdmaProductInfoView view;

        private readonly ISystemContext systemContext;

        /// <summary>
        /// Uses the real thread pool and clipboard through SystemContext.
        /// </summary>
        internal WezenCdmaProductInfoPresenter(IWezenCdmaProductInfoView view, IWezenCdmaProductInfoModel model)
            : this(view, model, new SystemContext())
        {
        }

        /// <summary>
        /// All three dependencies are required. The model's event subscriptions are made here, so
        /// the presenter receives updates even before Activate is called.
        /// </summary>
        internal WezenCdmaProductInfoPresenter(IWezenCdmaProductInfoView view, IWezenCdmaProductInfoModel model, ISystemContext systemContext)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            if (systemContext == null)
            {
                throw new ArgumentNullException("systemContext");
            }

            this.view = view;
            this.model = model;
            this.systemContext = systemContext;

            model.ProductStateChanged += this.HandleProductStateChanged;
            model.SoftwareStatusChanged += this.HandleSoftwareStatusChanged;
            model.BasicInfoReceiving += this.HandleBasicInfoReceiving;
            model.BasicInfoReceived += this.HandleBasicInfoReceived;
            model.ExtendedInfoReceiving += this.HandleExtendedInfoReceiving;
            model.ExtendedInfoReceived += this.HandleExtendedInfoReceived;
            model.LifeTimerInfoReceiving += this.HandleLifeTimerInfoReceiving;
            model.LifeTimerInfoReceived += this.HandleLifeTimerInfoReceived;
            model.CdmaInfoReceiving += this.HandleCdmaInfoReceiving;
            model.CdmaInfoReceived += this.HandleCdmaInforeceived;
        }

        /// <summary>
        /// Activates the model first and then pushes the model's read-automatically setting into
        /// the checkbox, so the view starts in line with the model.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
            this.OnVisibleChanged();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Rows added without a failure carry a null exception, so clicking their warning cell does
        /// nothing.
        /// </summary>
        public void OnWarningCellClicked(Exception exception)
        {
            if (exception != null)
            {
                view.ShowWarningDialog(exception);
            }
        }

        /// <summary>
        /// Fits the height before asking for data; the rows themselves arrive later through the
        /// model's BasicInfoReceiving and BasicInfoReceived events, handled below.
        /// </summary>
        public void OnBasicSectionExpanded()
        {
            this.view.FitBasicProductInfoHeight();
            this.model.OnBasicProductInfoRequired();
        }

        public void OnExtendedSectionExpanded()
        {
            this.view.FitExtendedProductInfoHeight();
            this.model.OnExtendedProductInfoRequired();
        }

        public void OnLifeTimerSectionExpanded()
        {
            this.view.FitLifeTimerProductInfoHeight();
            this.model.OnLifeTimerInfoRequired();
        }

        public void OnCdmaSectionExpanded()
        {
            this.view.FitCdmaProductInfoHeight();
            this.model.OnCdmaInfoRequired();
        }

        /// <summary>
        /// Only stores the setting in the model; the checkbox itself is refreshed from the model in
        /// OnVisibleChanged.
        /// </summary>
        public void OnReadInfoAutomaticallyCheckBoxCheckedChanged(bool readInfoAutomatically)
        {
            this.model.SetReadProductBasicInfoAutomatically(readInfoAutomatically);
        }

        public void OnVisibleChanged()
        {
            bool readInfoAutomatically = this.model.GetReadBasicProductInfoAutomatically();
            this.view.SetReadInfoAutomaticallyCheckBoxChacked(readInfoAutomatically);
        }

        /// <summary>
        /// Copy is true, so the text stays on the clipboard after the application exits. Ten
        /// retries 300 ms apart give roughly three seconds for a busy clipboard. A null
        /// clipboardText throws a NullReferenceException.
        /// </summary>
        public void CopyToClipboard(StringBuilder clipboardText)
        {
            this.systemContext.SetClipboardDataObject(clipboardText.ToString(), true, 10, 300);
        }

        [SuppressMessage(
            "Microsoft.Maintainability", 
            "CA1502:AvoidExcessiveComplexity", 
            Justification = "Temporary solution.")]
        private Color GetCellColor(string name, string value)
        {
            Color returnColor = Color.Black;
            if (name == Resources.SoftwareStatus)
            {
                if (value == Resources.SoftwareStatus_UpToDate)
                {
                    returnColor = Color.Green;
                }
                else if (value == Resources.SoftwareStatus_OutOfDate)
                {
                    returnColor = Color.Red;
                }
                else if (value == Resources.SoftwareStatus_NotUpgradeable)
                {
                    returnColor = Color.Red;
                }
                else if (value == Resources.SoftwareStatus_NotAvailable)
                {
                    returnColor = Color.DarkOrange;
                }
            }

            return returnColor;
        }

        /// <summary>
        /// Rewrites existing basic rows in place instead of clearing the section, and recolours
        /// each row with GetCellColor. Unlike the Received handlers, items with an Error are passed
        /// through with their own value, and the warning column is not touched.
        /// </summary>
        private void HandleSoftwareStatusChanged(
            object sender, ProductInfoEventArgs e)
        {
            foreach (var info in e.Information)
            {
                view.UpdateBasicProductInfoRow(
                    info.Name, 
                    info.Value, 
                    info.Error, 
                    this.GetCellColor(info.Name, info.Value));
            }
        }

        /// <summary>
        /// Of the four Receiving handlers, this is the only one that also expands its section, so a
        /// basic read always opens the section and shows the spinner.
        /// </summary>
        private void HandleBasicInfoReceiving(object sender, EventArgs e)
        {
            view.ClearBasicInfo();
            view.SetBasicWarningColumnVisible(false);
            view.ShowBasicInfoSpinningControl();
            view.FitBasicProductInfoHeight();
            view.ExpandBasicInfoSection();
        }

        private void HandleBasicInfoReceived(
            object sender, ProductInfoEventArgs e)
        {
            // The spinner is hidden and the rows are cleared before anything else, so the early
            // return below still leaves a clean section.
            view.HideBasicInfoSpinningControl();
            view.ClearBasicInfo();
            view.SetBasicWarningColumnVisible(false);

            // An empty result collapses the section instead of showing an empty table.
            if (e.Information.Count == 0)
            {
                view.CollapseBasicInfoSection();
                return;
            }

            bool productInfoAdded = false;
            // If the user collapsed the section while the read was running, the received items are
            // dropped and nothing is redrawn.
            bool sectionExpanded = view.IsBasicInfoSectionExpanded();
            if (sectionExpanded)
            {
                foreach (var info in e.Information)
                {
                    string productInfoName = info.Name;
                    string productInfoValue = info.Value;
                    Color cellColor = this.GetCellColor(productInfoName, productInfoValue);

                    // With CanShowFailedItem true, a failed item becomes a red row showing
                    // ErrorValue, and the warning column is turned on. With CanShowFailedItem
                    // false, the item is skipped entirely, because neither branch matches.
                    if (info.Error != null && model.CanShowFailedItem)
                    {
                        view.SetBasicWarningColumnVisible(true);
                        productInfoValue = Resources.ErrorValue;
                        cellColor = Color.Red;
                        view.AddBasicProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                    else if (info.Error == null)
                    {
                        view.AddBasicProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                }

                // For example, if all three items failed and failed items may not be shown,
                // nothing was added, and a single SectionNotAvailable row is shown instead of an
                // empty table.
                if (productInfoAdded == false)
                {
                    view.AddBasicProductInfoRow(
                        Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                // Fit comes after the rows are added, so the height matches the final row count.
                view.FitBasicProductInfoHeight();
                view.ExpandBasicInfoSection();
            }
        }

        /// <summary>
        /// Clears the section and shows the spinner, but unlike the basic handler it does not
        /// expand the section.
        /// </summary>
        private void HandleExtendedInfoReceiving(object sender, EventArgs e)
        {
            view.ClearExtendedInfo();
            view.SetExtendedWarningColumnVisible(false);
            view.ShowExtendedInfoSpinningControl();
            view.FitExtendedProductInfoHeight();
        }

        /// <summary>
        /// Follows the same rules as HandleBasicInfoReceived. The differences are that successful
        /// rows are always Black, because GetCellColor is not used, and that the section is not
        /// expanded at the end.
        /// </summary>
        private void HandleExtendedInfoReceived(
            object sender, ProductInfoEventArgs e)
        {
            view.HideExtendedInfoSpinningControl();
            view.ClearExtendedInfo();
            view.SetExtendedWarningColumnVisible(false);

            if (e.Information.Count == 0)
            {
                view.CollapseExtendedInfoSection();
                return;
            }

            bool productInfoAdded = false;
            bool sectionExpanded = view.IsExtendedInfoSectionExpanded();

            if (sectionExpanded)
            {
                foreach (var info in e.Information)
                {
                    string productInfoName = info.Name;
                    string productInfoValue = info.Value;
                    Color cellColor = Color.Black;

                    if (info.Error != null && model.CanShowFailedItem)
                    {
                        view.SetExtendedWarningColumnVisible(true);
                        productInfoValue = Resources.ErrorValue;
                        cellColor = Color.Red;
                        view.AddExtendedProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                    else if (info.Error == null)
                    {
                        view.AddExtendedProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                }

                if (productInfoAdded == false)
                {
                    view.AddExtendedProductInfoRow(
                        Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                view.FitExtendedProductInfoHeight();
            }
        }

        private void HandleLifeTimerInfoReceiving(object sender, EventArgs e)
        {
            view.ClearLifeTimerInfo();
            view.SetLifeTimerWarningColumnVisible(false);
            view.ShowLifeTimerInfoSpinningControl();
            view.FitLifeTimerProductInfoHeight();
        }

        /// <summary>
        /// Follows the same rules as the extended handler: successful rows are Black, failed rows
        /// appear only when CanShowFailedItem is true, and a collapsed section discards the result.
        /// </summary>
        private void HandleLifeTimerInfoReceived(
            object sender, ProductInfoEventArgs e)
        {
            view.HideLifeTimerInfoSpinningControl();
            view.ClearLifeTimerInfo();
            view.SetLifeTimerWarningColumnVisible(false);

            if (e.Information.Count == 0)
            {
                view.CollapseLifeTimerInfoSection();
                return;
            }

            bool productInfoAdded = false;
            bool sectionExpanded = view.IsLifeTimerInfoSectionExpanded();
            if (sectionExpanded)
            {
                foreach (var info in e.Information)
                {
                    string productInfoName = info.Name;
                    string productInfoValue = info.Value;
                    Color cellColor = Color.Black;
                    if (info.Error != null && model.CanShowFailedItem)
                    {
                        view.SetLifeTimerWarningColumnVisible(true);
                        productInfoValue = Resources.ErrorValue;
                        cellColor = Color.Red;
                        view.AddLifeTimerProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                    else if (info.Error == null)
                    {
                        view.AddLifeTimerProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                }

                if (productInfoAdded == false)
                {
                    view.AddLifeTimerProductInfoRow(
                        Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                view.FitLifeTimerProductInfoHeight();
            }
        }

        /// <summary>
        /// Follows the same rules as the basic handler, including colouring through GetCellColor,
        /// but leaves the expansion state as it is.
        /// </summary>
        private void HandleCdmaInforeceived(
           object sender, ProductInfoEventArgs e)
        {
            view.HideCdmaInfoSpinningControl();
            view.ClearCdmaInfo();
            view.SetCdmaWarningColumnVisible(false);

            if (e.Information.Count == 0)
            {
                view.CollapseCdmaInfoSection();
                return;
            }

            bool productInfoAdded = false;
            bool sectionExpanded = view.IsCdmaInfoSectionExpanded();

            if (sectionExpanded)
            {
                foreach (var info in e.Information)
                {
                    string productInfoName = info.Name;
                    string productInfoValue = info.Value;
                    Color cellColor = this.GetCellColor(productInfoName, productInfoValue);
                    if (info.Error != null && model.CanShowFailedItem)
                    {
                        view.SetCdmaWarningColumnVisible(true);
                        productInfoValue = Resources.ErrorValue;
                        cellColor = Color.Red;
                        view.AddCdmaProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                    else if (info.Error == null)
                    {
                        view.AddCdmaProductInfoRow(productInfoName, productInfoValue, info.Error, cellColor);
                        productInfoAdded = true;
                    }
                }

                if (productInfoAdded == false)
                {
                    view.AddCdmaProductInfoRow(
                        Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                view.FitCdmaProductInfoHeight();
            }
        }

        private void HandleCdmaInfoReceiving(object sender, EventArgs e)
        {
            view.ClearCdmaInfo();
            view.SetCdmaWarningColumnVisible(false);
            view.ShowCdmaInfoSpinningControl();
            view.FitCdmaProductInfoHeight();
        }

        /// <summary>
        /// The view is enabled only while the product is both connected and ready; either flag
        /// being false disables it.
        /// </summary>
        private void HandleProductStateChanged(
            object sender, WezenStateChangedEventArgs e)
        {
            view.SetEnabled(e.NewState.IsProductConnected && e.NewState.IsReady);
        }
    }
}
