/*
 * Connects a product-information model to a view made of three expandable sections: basic,
 * extended and life timer. The constructor subscribes to the model's events. For each section, a
 * receiving event clears the section and shows a spinner, and the matching received event hides
 * the spinner and fills the rows. Items that failed to read are either shown in red with a warning
 * column or left out. When the user expands a section, the model is asked to read it.
 * Software-status changes recolour the basic rows in place. Activate starts the model and syncs
 * the automatic-read check box with the model's stored setting.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Wezen.Connectivity;
    using Nokia.Wezen.Product.Information;
    using Nokia.CareSuite.PlugIns.WezenProductInfo.Properties;
    using Nokia.CareSuite.Diagnostics;
    using System.Drawing;

    /// <summary>
    /// Implements IActivatable, so the host starts and stops it through Activate and Deactivate,
    /// which forward to the model.
    /// </summary>
    public class WezenProductInfoPresenter : IActivatable
    {
        private readonly IWezenProductInfoModel model;
        private readonly IWezenProductInfoView view;
        private readonly ISystemContext systemContext;
        
        /// <summary>
        /// Supplies a new SystemContext for clipboard access; the other constructor takes any
        /// ISystemContext.
        /// </summary>
        internal WezenProductInfoPresenter(IWezenProductInfoView view, IWezenProductInfoModel model)
            : this(view, model, new SystemContext())
        {
        }

        internal WezenProductInfoPresenter(IWezenProductInfoView view, IWezenProductInfoModel model, ISystemContext systemContext)
        {
            // All three dependencies are required; a null one throws ArgumentNullException naming
            // that parameter, before any event is subscribed.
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

            // Each section relies on its receiving event coming before its received event, so the
            // spinner shown by one is hidden by the other.
            model.ProductStateChanged += HandleProductStateChanged;
            model.SoftwareStatusChanged += this.HandleSoftwareStatusChanged;
            model.BasicInfoReceiving += this.HandleBasicInfoReceiving;
            model.BasicInfoReceived += this.HandleBasicInfoReceived;
            model.ExtendedInfoReceiving += this.HandleExtendedInfoReceiving;
            model.ExtendedInfoReceived += this.HandleExtendedInfoReceived;
            model.LifeTimerInfoReceiving += this.HandleLifeTimerInfoReceiving;
            model.LifeTimerInfoReceived += this.HandleLifeTimerInfoReceived;
        }

        public void Activate()
        {
            // Starts the model first, then copies the model's automatic-read setting into the
            // check box.
            this.model.Activate();
            this.OnVisibleChanged();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        public void OnWarningCellClicked(Exception exception)
        {
            // A null exception means the clicked cell has no recorded failure, so no dialog opens.
            if (exception != null)
            {
                this.view.ShowWarningDialog(exception);
            }
        }
        
        public void OnBasicSectionExpanded()
        {
            // Fits the section to its current rows, then asks the model to read; the result
            // returns through BasicInfoReceiving and BasicInfoReceived.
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

        public void OnReadInfoAutomaticallyCheckBoxCheckedChanged(bool readInfoAutomatically)
        {
            // Only the model is updated here; the check box is set from the model in
            // OnVisibleChanged.
            this.model.SetReadProductBasicInfoAutomatically(readInfoAutomatically);
        }

        public void OnVisibleChanged()
        {
            // Reads the setting back from the model each time the view becomes visible, and on
            // Activate, so the check box always mirrors the model.
            bool checkedState = this.model.GetReadBasicProductInfoAutomatically();
            this.view.SetReadInfoAutomaticallyCheckBoxChacked(checkedState);
        }

        public void CopyToClipboard(StringBuilder clipboardText)
        {
            // Passes the text as a string, with copy set to true, 10 retries and a retry delay of
            // 300; a null builder throws NullReferenceException.
            this.systemContext.SetClipboardDataObject(clipboardText.ToString(), true, 10, 300);
        }

        /// <summary>
        /// Only the software status row is coloured, and values are compared with ordinal string
        /// equality. For example, name SoftwareStatus with value OutOfDate gives Red, and value
        /// NotAvailable gives DarkOrange. Any other name, or an unlisted status value, gives Black.
        /// </summary>
        private Color GetCellColor(string name, string value)
        {
            if (name != Resources.SoftwareStatus)
            {
                return Color.Black;
            }

            if (value == Resources.SoftwareStatus_UpToDate)
            {
                return Color.Green;
            }

            if (value == Resources.SoftwareStatus_OutOfDate)
            {
                return Color.Red;
            }

            if (value == Resources.SoftwareStatus_NotUpgradeable)
            {
                return Color.Red;
            }

            if (value == Resources.SoftwareStatus_NotAvailable)
            {
                return Color.DarkOrange;
            }

            return Color.Black;
        }

        private void HandleSoftwareStatusChanged(object sender, ProductInfoEventArgs e)
        {
            // Updates existing basic rows instead of clearing and re-adding them. The raw value
            // and error are passed as they are, without the ErrorValue substitution used when rows
            // are received.
            foreach (ProductInfoItem item in e.Information)
            {
                this.view.UpdateBasicProductInfoRow(item.Name, item.Value, item.Error, GetCellColor(item.Name, item.Value));
            }
        }
        
        // Basic info receiving event of PIF. //
        private void HandleBasicInfoReceiving(object sender, EventArgs e)
        {
            // Clears old rows and warnings before the read starts. Unlike the other sections, the
            // basic section also expands itself here, so a read that the user did not start still
            // opens it.
            this.view.ClearBasicInfo();
            this.view.SetBasicWarningColumnVisible(false);
            this.view.ShowBasicInfoSpinningControl();
            this.view.FitBasicProductInfoHeight();
            this.view.ExpandBasicInfoSection();
        }

        // Basic info received event of PIF. //
        private void HandleBasicInfoReceived(object sender, ProductInfoEventArgs e)
        {
            this.view.HideBasicInfoSpinningControl();
            // Clears again, so the rows show only this result even if rows were added after the
            // receiving handler ran.
            this.view.ClearBasicInfo();
            this.view.SetBasicWarningColumnVisible(false); 

            // An empty result collapses the section and adds nothing.
            if (e.Information.Count == 0)
            {
                this.view.CollapseBasicInfoSection();
                return;
            }

            bool hasContent = false;
            // Rows are added only if the section is still expanded when the result arrives. If the
            // user collapsed it while the read was running, the result is dropped.
            bool isBasicInfoSectionExpanded = this.view.IsBasicInfoSectionExpanded();  
            if (isBasicInfoSectionExpanded)
            {
                string name;
                string value;
                Color foreColor;
                foreach (var item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    foreColor = GetCellColor(name, value);
                    // A failed item appears only when the model allows it, as ErrorValue in red,
                    // with its exception attached and the warning column shown. Otherwise it is
                    // skipped. For example, with three items, one of them failed, and
                    // CanShowFailedItem false, two rows are added.
                    if (item.Error != null && model.CanShowFailedItem)
                    {
                        this.view.SetBasicWarningColumnVisible(true);
                        value = Resources.ErrorValue;
                        foreColor = Color.Red;
                        this.view.AddBasicProductInfoRow(name, value, item.Error, foreColor);
                        hasContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddBasicProductInfoRow(name, value, item.Error, foreColor);
                        hasContent = true;
                    }
                }

                // If every item failed and was skipped, a single SectionNotAvailable row is added,
                // so the expanded section is never left blank.
                if (!hasContent)
                {
                    this.view.AddBasicProductInfoRow(Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                // Refits the height to the new rows and expands the section again after filling
                // it.
                this.view.FitBasicProductInfoHeight();
                this.view.ExpandBasicInfoSection();
            }
        }
        
        // Extended info receiving event of PIF. //
        private void HandleExtendedInfoReceiving(object sender, EventArgs e)
        {
            // Unlike the basic handler, this one does not expand the section; it only prepares it.
            this.view.ClearExtendedInfo();
            this.view.SetExtendedWarningColumnVisible(false);
            this.view.ShowExtendedInfoSpinningControl();
            this.view.FitExtendedProductInfoHeight();
        }

        // Extended info received event of PIF. //
        private void HandleExtendedInfoReceived(object sender, ProductInfoEventArgs e)
        {
            this.view.HideExtendedInfoSpinningControl();
            this.view.ClearExtendedInfo();
            this.view.SetExtendedWarningColumnVisible(false);

            if (e.Information.Count == 0)
            {
                this.view.CollapseExtendedInfoSection();
                return;
            }

            bool hasContent = false;
            bool isExtendedInfoSectionExpanded = this.view.IsExtendedInfoSectionExpanded();  
            if (isExtendedInfoSectionExpanded)
            {
                string name;
                string value;
                Color foreColor;
                foreach (var item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    // No status colouring applies here: every successful row is black and every
                    // failed row is red.
                    foreColor = Color.Black;
                    if (item.Error != null && model.CanShowFailedItem)
                    {
                        this.view.SetExtendedWarningColumnVisible(true);
                        value = Resources.ErrorValue;
                        foreColor = Color.Red;
                        this.view.AddExtendedProductInfoRow(name, value, item.Error, foreColor);
                        hasContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddExtendedProductInfoRow(name, value, item.Error, foreColor);
                        hasContent = true;
                    }
                }

                if (!hasContent)
                {
                    // The placeholder appears when every item failed and the model hides failed
                    // items.
                    this.view.AddExtendedProductInfoRow(Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }
                // Refits the height only; the section is not re-expanded, unlike the basic
                // section.
                this.view.FitExtendedProductInfoHeight();
            }
        }
        
        // Life timer info receiving event of PIF. //
        private void HandleLifeTimerInfoReceiving(object sender, EventArgs e)
        {
            // Same preparation as the extended section, with no expand.
            this.view.ClearLifeTimerInfo();
            this.view.SetLifeTimerWarningColumnVisible(false);
            this.view.ShowLifeTimerInfoSpinningControl();
            this.view.FitLifeTimerProductInfoHeight();
        }

        // Life timer info received event of PIF. //
        private void HandleLifeTimerInfoReceived(object sender, ProductInfoEventArgs e)
        {
            this.view.HideLifeTimerInfoSpinningControl();
            this.view.ClearLifeTimerInfo();
            this.view.SetLifeTimerWarningColumnVisible(false);

            if (e.Information.Count == 0)
            {
                this.view.CollapseLifeTimerInfoSection();
                return;
            }

            bool hasContent = false;
            // Same rule as the other sections: a result that arrives while this section is
            // collapsed adds no rows.
            bool isLifeTimerInfoSectionExpanded = this.view.IsLifeTimerInfoSectionExpanded();
            if (isLifeTimerInfoSectionExpanded)
            {
                string name;
                string value;
                Color foreColor;
                foreach (var item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    foreColor = Color.Black;
                    if (item.Error != null && model.CanShowFailedItem)
                    {
                        this.view.SetLifeTimerWarningColumnVisible(true);
                        value = Resources.ErrorValue;
                        foreColor = Color.Red;
                        this.view.AddLifeTimerProductInfoRow(name, value, item.Error, foreColor);
                        hasContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddLifeTimerProductInfoRow(name, value, item.Error, foreColor);
                        hasContent = true;
                    }
                }

                if (!hasContent)
                {
                    this.view.AddLifeTimerProductInfoRow(Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }
                this.view.FitLifeTimerProductInfoHeight();
            }
        }

        private void HandleProductStateChanged(object sender, WezenStateChangedEventArgs e)
        {
            // Enables the view only when the product is both connected and ready; a connected
            // product that is not ready leaves it disabled.
            this.view.SetEnabled(e.NewState.IsProductConnected && e.NewState.IsReady);
        }
    }
}
