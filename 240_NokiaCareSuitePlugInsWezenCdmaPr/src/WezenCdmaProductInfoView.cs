/*
 * The Wezen CDMA product information screen: the automatic-reading check box above four collapsible
 * sections (basic, extended, life timer and CDMA information). It creates the model and presenter,
 * hands each section's expansion and each warning cell click to the presenter, and does what the
 * presenter asks on the UI thread, because the model reads on worker threads.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
    using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
    using Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.Properties;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using Nokia.RD.PlugIn.Attributes;

    [Feature("Product Info", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugIn]
    public sealed class WezenCdmaProductInfoView : UserControl, IWezenCdmaProductInfoView
    {
        private readonly WezenCdmaProductInfoPresenter presenter;
        private readonly IFormHost formHost;
        private CheckBox readAutomaticallyCheckBox;
        private ProductInfoSectionControl basicSection;
        private ProductInfoSectionControl extendedSection;
        private ProductInfoSectionControl lifeTimerSection;
        private ProductInfoSectionControl cdmaSection;

        [CLSCompliant(false)]
        public WezenCdmaProductInfoView(IWezen wezen, IPreferences preferences, IActionReporting actionReporting, IProductSoftwareStatus productSoftwareStatus, IDisplayPolicy displayPolicy, IFormHost formHost)
        {
            this.formHost = formHost;
            InitializeComponent();
            presenter = new WezenCdmaProductInfoPresenter(this, new WezenCdmaProductInfoModel(wezen, preferences, actionReporting, productSoftwareStatus, displayPolicy));
            basicSection.ExpandedChanged += (s, e) => { if (basicSection.IsExpanded) presenter.OnBasicSectionExpanded(); };
            extendedSection.ExpandedChanged += (s, e) => { if (extendedSection.IsExpanded) presenter.OnExtendedSectionExpanded(); };
            lifeTimerSection.ExpandedChanged += (s, e) => { if (lifeTimerSection.IsExpanded) presenter.OnLifeTimerSectionExpanded(); };
            cdmaSection.ExpandedChanged += (s, e) => { if (cdmaSection.IsExpanded) presenter.OnCdmaSectionExpanded(); };
            foreach (var section in new[] { basicSection, extendedSection, lifeTimerSection, cdmaSection })
            {
                section.ErrorColumnCellClick += (s, e) => presenter.OnWarningCellClicked(e.Row.Error);
            }
        }

        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetEnabled(bool enabled)
        {
            OnUiThread(() => Enabled = enabled);
        }

        public void ShowWarningDialog(Exception error)
        {
            OnUiThread(() =>
            {
                using (var dialog = new WarningDialog(error.Message, Resources.ErrorValue, MessageBoxButtons.OK))
                {
                    formHost.ShowDialog(dialog);
                }
            });
        }

        public void SetReadInfoAutomaticallyCheckBoxChacked(bool readProductInfoAutomatically)
        {
            OnUiThread(() =>
            {
                readAutomaticallyCheckBox.CheckedChanged -= HandleReadAutomaticallyCheckedChanged;
                readAutomaticallyCheckBox.Checked = readProductInfoAutomatically;
                readAutomaticallyCheckBox.CheckedChanged += HandleReadAutomaticallyCheckedChanged;
            });
        }

        public void ClearBasicInfo() { basicSection.Clear(); }
        public void FitBasicProductInfoHeight() { }
        public void ExpandBasicInfoSection() { basicSection.IsExpanded = true; }
        public void CollapseBasicInfoSection() { basicSection.IsExpanded = false; }
        public void ShowBasicInfoSpinningControl() { basicSection.IsBusy = true; }
        public void HideBasicInfoSpinningControl() { basicSection.IsBusy = false; }
        public bool IsBasicInfoSectionExpanded() { return basicSection.IsExpanded; }
        public void AddBasicProductInfoRow(string name, string value, Exception error, Color foreColor) { AddRow(basicSection, name, value, error, foreColor); }
        public void UpdateBasicProductInfoRow(string name, string value, Exception error, Color foreColor) { basicSection.UpdateRow(new ProductInfoRow(name, value, error, foreColor)); }
        public void SetBasicWarningColumnVisible(bool visible) { }

        public void ClearExtendedInfo() { extendedSection.Clear(); }
        public void FitExtendedProductInfoHeight() { }
        public void CollapseExtendedInfoSection() { extendedSection.IsExpanded = false; }
        public void ShowExtendedInfoSpinningControl() { extendedSection.IsBusy = true; }
        public void HideExtendedInfoSpinningControl() { extendedSection.IsBusy = false; }
        public bool IsExtendedInfoSectionExpanded() { return extendedSection.IsExpanded; }
        public void AddExtendedProductInfoRow(string name, string value, Exception error, Color foreColor) { AddRow(extendedSection, name, value, error, foreColor); }
        public void SetExtendedWarningColumnVisible(bool visible) { }

        public void ClearLifeTimerInfo() { lifeTimerSection.Clear(); }
        public void FitLifeTimerProductInfoHeight() { }
        public void CollapseLifeTimerInfoSection() { lifeTimerSection.IsExpanded = false; }
        public void ShowLifeTimerInfoSpinningControl() { lifeTimerSection.IsBusy = true; }
        public void HideLifeTimerInfoSpinningControl() { lifeTimerSection.IsBusy = false; }
        public bool IsLifeTimerInfoSectionExpanded() { return lifeTimerSection.IsExpanded; }
        public void AddLifeTimerProductInfoRow(string name, string value, Exception error, Color foreColor) { AddRow(lifeTimerSection, name, value, error, foreColor); }
        public void SetLifeTimerWarningColumnVisible(bool visible) { }

        public void ClearCdmaInfo() { cdmaSection.Clear(); }
        public void FitCdmaProductInfoHeight() { }
        public void CollapseCdmaInfoSection() { cdmaSection.IsExpanded = false; }
        public void ShowCdmaInfoSpinningControl() { cdmaSection.IsBusy = true; }
        public void HideCdmaInfoSpinningControl() { cdmaSection.IsBusy = false; }
        public bool IsCdmaInfoSectionExpanded() { return cdmaSection.IsExpanded; }
        public void AddCdmaProductInfoRow(string infoName, string infoValue, Exception error, Color infoValueForegroundColor) { AddRow(cdmaSection, infoName, infoValue, error, infoValueForegroundColor); }
        public void SetCdmaWarningColumnVisible(bool visible) { }

        private static void AddRow(ProductInfoSectionControl section, string name, string value, Exception error, Color foreColor)
        {
            section.SetRows(section.Rows.Concat(new[] { new ProductInfoRow(name, value, error, foreColor) }).ToList());
        }

        private void OnUiThread(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void HandleReadAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            presenter.OnReadInfoAutomaticallyCheckBoxCheckedChanged(readAutomaticallyCheckBox.Checked);
        }

        private void InitializeComponent()
        {
            this.readAutomaticallyCheckBox = new CheckBox();
            this.basicSection = new ProductInfoSectionControl();
            this.extendedSection = new ProductInfoSectionControl();
            this.lifeTimerSection = new ProductInfoSectionControl();
            this.cdmaSection = new ProductInfoSectionControl();
            this.SuspendLayout();
            this.readAutomaticallyCheckBox.Dock = DockStyle.Top;
            this.readAutomaticallyCheckBox.Text = "Read basic information automatically";
            this.readAutomaticallyCheckBox.CheckedChanged += this.HandleReadAutomaticallyCheckedChanged;
            this.basicSection.Header = "Basic Information";
            this.extendedSection.Header = "Extended Information";
            this.lifeTimerSection.Header = "Lifetime Information";
            this.cdmaSection.Header = "CDMA Information";
            // Docked controls are laid out from the last added, so the check box comes last to stand on top.
            foreach (var section in new[] { this.cdmaSection, this.lifeTimerSection, this.extendedSection, this.basicSection })
            {
                section.Dock = DockStyle.Top;
                this.Controls.Add(section);
            }
            this.Controls.Add(this.readAutomaticallyCheckBox);
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Name = "WezenCdmaProductInfoView";
            this.ResumeLayout(false);
        }
    }
}
