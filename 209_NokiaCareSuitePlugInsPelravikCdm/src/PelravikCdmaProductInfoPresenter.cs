using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Presenter for PelravikCdmaProductInfo plugin
    /// </summary>
    internal sealed class PelravikCdmaProductInfoPresenter : IActivatable
    {
        /// <summary>
        /// Model for PelravikCdmaProductInfo
        /// </summary>
        private readonly IPelravikCdmaProductInfoModel model;

        /// <summary>
        /// View for PelravikCdmaProductInfo
        /// </summary>
        private readonly IPelravikCdmaProductInfoView view;

        /// <summary>
        /// System context to call static system method
        /// </summary>
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Initializes a new instance of the PelravikCdmaProductInfoPresenter class
        /// </summary>
        /// <param name="view">PelravikCdmaProductInfo view.</param>
        /// <param name="model">PelravikCdmaProductInfo model.</param>
        internal PelravikCdmaProductInfoPresenter(IPelravikCdmaProductInfoView view, IPelravikCdmaProductInfoModel model)
            : this(view, model, new SystemContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the PelravikCdmaProductInfoPresenter class
        /// </summary>
        /// <param name="view">PelravikCdmaProductInfo view.</param>
        /// <param name="model">PelravikCdmaProductInfo model.</param>
        /// <param name="systemContext">System context.</param>
        internal PelravikCdmaProductInfoPresenter(IPelravikCdmaProductInfoView view, IPelravikCdmaProductInfoModel model, ISystemContext systemContext)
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
            model.TestModePhoneInfoReceiving += this.HandleTestModePhoneInfoReceiving;
            model.TestModePhoneInfoReceived += this.HandleTestModePhoneInfoReceived;
        }
        #region IActivatable

        /// <summary>
        /// Activate plugin.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
            this.OnVisibleChanged();
        }

        /// <summary>
        /// Deactivate plugin.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }
        #endregion

        /// <summary>
        /// Whether to display policy info
        /// </summary>
        /// <returns>
        /// True  - the policy info will be displayed. 
        /// False - the policy info will not be displayed.
        /// </returns>
        public bool DisplayPolicyInfo()
        {
            return this.model.DisplayPolicyInfo();
        }
        
        /// <summary>
        /// Handles the warning cell clicked.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public void OnWarningCellClicked(Exception exception)
        {
            if (exception != null)
            {
                this.view.ShowWarningDialog(exception);
            }
        }

        /// <summary>
        /// Called when [basic section expanded].
        /// </summary>
        public void OnBasicSectionExpanded()
        {
            this.view.FitBasicProductInfoHeight();
            this.model.OnBasicProductInfoRequired();
        }

        /// <summary>
        /// Called when [extended section expanded].
        /// </summary>
        public void OnExtendedSectionExpanded()
        {
            this.view.FitExtendedProductInfoHeight();
            this.model.OnExtendedProductInfoRequired();
        }

        /// <summary>
        /// Called when [life timer section expanded].
        /// </summary>
        public void OnLifeTimerSectionExpanded()
        {
            this.view.FitLifeTimerProductInfoHeight();
            this.model.OnLifeTimerInfoRequired();
        }

        /// <summary>
        /// Called when [test mode phone info section expanded].
        /// </summary>
        public void OnTestModePhoneInfoSectionExpanded()
        {
            this.view.FitTestModePhoneProductInfoHeight();
            this.model.OnTestModePhoneProductInfoRequired();
        }

        /// <summary>
        /// Called when [read info automatically check box checked changed].
        /// </summary>
        /// <param name="readInfoAutomatically">if set to <c>true</c> [read info automatically].</param>
        public void OnReadInfoAutomaticallyCheckBoxCheckedChanged(bool readInfoAutomatically)
        {
            this.model.SetReadProductBasicInfoAutomatically(readInfoAutomatically);
        }

        /// <summary>
        /// Called when [visible changed].
        /// </summary>
        public void OnVisibleChanged()
        {
            bool readInfo = this.model.GetReadBasicProductInfoAutomatically();
            this.view.SetReadInfoAutomaticallyCheckBoxChacked(readInfo);            
        }

        /// <summary>
        /// Copies to clipboard.
        /// </summary>
        /// <param name="clipboardText">The clipboard text.</param>
        public void CopyToClipboard(System.Text.StringBuilder clipboardText)
        {
            this.systemContext.SetClipboardDataObject(clipboardText.ToString(), true, 10, 300);
        }
        
        /// <summary>
        /// Gets the color of the cell according to the info, red for out of date
        /// </summary>
        /// <param name="name">The name of the information</param>
        /// <param name="value">The value of the information</param>
        /// <returns> The color </returns>
        private Color GetCellColor(string name, string value)
        {
            Color color = Color.Black;
            if (name == Properties.Resources.SoftwareStatus)
            {
                if (value == Properties.Resources.SoftwareStatus_UpToDate)
                {
                    color = Color.Green;
                }
                else if (value == Properties.Resources.SoftwareStatus_OutOfDate)
                {
                    color = Color.Red;
                }
                else if (value == Properties.Resources.SoftwareStatus_NotUpgradeable)
                {
                    color = Color.Red;
                }
                else if (value == Properties.Resources.SoftwareStatus_NotAvailable)
                {
                    color = Color.DarkOrange;
                }
            }

            return color;
        }

        /// <summary>
        /// Handles the SoftwareStatusChanged event of the model.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.ProductInfoEventArgs"/> instance containing the event data.</param>
        private void HandleSoftwareStatusChanged(object sender, ProductInfoEventArgs e)
        {
            foreach (ProductInfoItem item in e.Information)
            {
                this.view.UpdateBasicProductInfoRow(item.Name, item.Value, item.Error, this.GetCellColor(item.Name, item.Value));
            }
        }

        /// <summary>
        /// Takes actions when product info is about to be read
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arg</param>
        private void HandleBasicInfoReceiving(object sender, EventArgs e)
        {
            this.view.ClearBasicInfo();
            this.view.SetBasicWarningColumnVisible(false);
            this.view.ShowBasicInfoSpinningControl();
            this.view.FitBasicProductInfoHeight();
            this.view.ExpandBasicInfoSection();
        }

        /// <summary>
        /// Handles the received BasicProductInfo.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleBasicInfoReceived(object sender, ProductInfoEventArgs e)
        {
            this.view.HideBasicInfoSpinningControl();
            this.view.ClearBasicInfo();
            this.view.SetBasicWarningColumnVisible(false);
            if (e.Information.Count == 0)
            {
                view.CollapseBasicInfoSection();
                return;
            }

            bool isContent = false;
            bool isExpanded = this.view.IsBasicInfoSectionExpanded();
            if (isExpanded)
            {
                string name, value;
                Color cellColor;
                foreach (ProductInfoItem item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    cellColor = GetCellColor(name, value);
                    if (item.Error != null && this.model.DisplayPolicyInfo())
                    {
                        this.view.SetBasicWarningColumnVisible(true);
                        value = Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties.Resources.ErrorValue;
                        cellColor = Color.Red;

                        this.view.AddBasicProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddBasicProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                }

                if (!isContent)
                {
                    this.view.AddBasicProductInfoRow(Properties.Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                this.view.FitBasicProductInfoHeight();
                this.view.ExpandBasicInfoSection();
            }
        }

        /// <summary>
        /// Takes actions when product info is about to be read
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arg</param>
        private void HandleExtendedInfoReceiving(object sender, EventArgs e)
        {
            this.view.ClearExtendedInfo();
            this.view.SetExtendedWarningColumnVisible(false);
            this.view.ShowExtendedInfoSpinningControl();
            this.view.FitExtendedProductInfoHeight();
        }

        /// <summary>
        /// Handles the ExtendedProductInfo received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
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

            bool isContent = false;
            bool isExpanded = this.view.IsExtendedInfoSectionExpanded();
            if (isExpanded)
            {
                string name, value;
                Color cellColor;
                foreach (ProductInfoItem item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    cellColor = Color.Black;
                    if (item.Error != null && this.model.DisplayPolicyInfo())
                    {
                        this.view.SetExtendedWarningColumnVisible(true);
                        value = Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties.Resources.ErrorValue;
                        cellColor = Color.Red;

                        this.view.AddExtendedProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddExtendedProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                }
                
                if (!isContent)
                {
                    this.view.AddExtendedProductInfoRow(Properties.Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                this.view.FitExtendedProductInfoHeight();
            }
        }

        /// <summary>
        /// Takes actions when product info is about to be read
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arg</param>
        private void HandleLifeTimerInfoReceiving(object sender, EventArgs e)
        {
            this.view.ClearLifeTimerInfo();
            this.view.SetLifeTimerWarningColumnVisible(false);
            this.view.ShowLifeTimerInfoSpinningControl();
            this.view.FitLifeTimerProductInfoHeight();
        }

        /// <summary>
        /// Handles the LifeTimerProductInfo received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleLifeTimerInfoReceived(object sender, ProductInfoEventArgs e)
        {            
            this.view.HideLifeTimerInfoSpinningControl();
            this.view.ClearLifeTimerInfo();
            this.view.SetLifeTimerWarningColumnVisible(false);
            if (e.Information.Count == 0)
            {
                view.CollapseLifeTimerInfoSection();
                return;
            }

            bool isContent = false;
            bool isExpanded = this.view.IsLifeTimerInfoSectionExpanded();
            if (isExpanded)
            {
                string name, value;
                Color cellColor;
                foreach (ProductInfoItem item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    cellColor = Color.Black;
                    if (item.Error != null && this.model.DisplayPolicyInfo())
                    {
                        this.view.SetLifeTimerWarningColumnVisible(true);
                        value = Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties.Resources.ErrorValue;
                        cellColor = Color.Red;

                        this.view.AddLifeTimerProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddLifeTimerProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                }

                if (!isContent)
                {
                    this.view.AddLifeTimerProductInfoRow(Properties.Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                this.view.FitLifeTimerProductInfoHeight();
            }
        }

        /// <summary>
        /// Takes actions when product info is about to be read.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arg</param>
        private void HandleTestModePhoneInfoReceiving(object sender, EventArgs e)
        {
            this.view.ClearTestModePhoneInfo();
            this.view.SetTestModePhoneInfoWarningColumnVisible(false);
            this.view.ShowTestModePhoneInfoSpinningControl();
            this.view.FitTestModePhoneProductInfoHeight();
        }

        /// <summary>
        /// Handles the TestModePhoneInfo received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleTestModePhoneInfoReceived(object sender, ProductInfoEventArgs e)
        {
            this.view.HideTestModePhoneInfoSpinningControl();
            this.view.ClearTestModePhoneInfo();
            this.view.SetTestModePhoneInfoWarningColumnVisible(false);
            if (e.Information.Count == 0)
            {
                view.CollapseTestModePhoneInfoSection();
                return;
            }

            bool isContent = false;
            bool isExpanded = this.view.IsTestModePhoneInfoSectionExpanded();
            if (isExpanded)
            {
                string name, value;
                Color cellColor;
                foreach (ProductInfoItem item in e.Information)
                {
                    name = item.Name;
                    value = item.Value;
                    cellColor = GetCellColor(name, value);
                    if (item.Error != null && this.model.DisplayPolicyInfo())
                    {
                        this.view.SetTestModePhoneInfoWarningColumnVisible(true);
                        value = Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties.Resources.ErrorValue;
                        cellColor = Color.Red;

                        this.view.AddTestModeProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                    else if (item.Error == null)
                    {
                        this.view.AddTestModeProductInfoRow(name, value, item.Error, cellColor);
                        isContent = true;
                    }
                }

                if (!isContent)
                {
                    this.view.AddTestModeProductInfoRow(Properties.Resources.SectionNotAvailable, string.Empty, null, Color.Black);
                }

                this.view.FitTestModePhoneProductInfoHeight();
            }
        }

        /// <summary>
        /// Handles product state changed event
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the event parameter</param>
        private void HandleProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            this.view.SetEnabled(e.IsProductConnected);
        }
    }
}
