/*
 * A fixed-size Windows Forms dialog that acts as the passive view of a firmware download
 * presenter. User actions, such as typing a product code, pressing Check online, pressing
 * Download, and opening, closing or moving the window, are passed straight to the presenter. The
 * presenter answers through the IFirmwareDownloadView methods, which fill in the labels, toggle
 * the buttons and drive one shared notification area made of InfoBox and label5. The only data the
 * view keeps itself are the last firmware info and label5's original position. Initialize must run
 * before the form loads, because every handler calls the presenter it creates.
 */
namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.FiRe;
    using Nokia.CareSuite.PlugIns.FirmwareDownload.Properties;
    using Nokia.CareSuite.PlugIns.ProductInformation;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.UI.Controls;

    public sealed class FirmwareDownloadView : CareSuiteForm, IFirmwareDownloadView
    {
        /// <summary>
        /// Assigned only in Initialize, and each event handler calls into it.
        /// </summary>
        private FirmwareDownloadPresenter presenter;

        /// <summary>
        /// Holds label5's designer position (40, 195), beside InfoBox, so it can be restored after
        /// ShowDownloadInfo moves the label to x = 18.
        /// </summary>
        private Point customNotificationLabelLocation;

        /// <summary>
        /// Stays null until the presenter calls SetFirmwareInfo; the Download button starts
        /// disabled.
        /// </summary>
        private FirmwareInfo currentFirmwareInfo;

        private IContainer components;

        private TextBox ProductCode;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label VariantName;

        private Label SoftwareVersion;

        private Label EstimatedSize;

        private CareSuiteButton CheckAvaiability;

        private CareSuiteButton Download;

        private CareSuiteCheckBox OptionalFiles;

        private PictureBox InfoBox;

        private Label label5;

        public FirmwareDownloadView()
        {
            // Must come first, because the next lines read controls that this call creates.
            this.InitializeComponent();

            this.OptionalFiles.Adapter = CareSuiteCheckBoxAdapter.Instance;

            // Captured after InitializeComponent, so it holds the designer location rather than a
            // location moved later.
            this.customNotificationLabelLocation = this.label5.Location;
        }

        /// <summary>
        /// Builds the model from the given services plus a new FirmwareDownloader over
        /// downloadManager and fiRe, then binds a presenter to this view and that model.
        /// </summary>
        public void Initialize(
            IDownloadManager downloadManager,
            IApplicationNetworkMode applicationNetworkMode,
            IProductInformation productInformation,
            ISelectedConnection selectedConnection,
            IPreferences preferences,
            IFiRe  fiRe)
        {
            var model = new FirmwareDownloadModel(
                applicationNetworkMode, productInformation, selectedConnection, preferences, fiRe, new FirmwareDownloader(downloadManager, fiRe), new WebHelper());
            this.presenter = new FirmwareDownloadPresenter(this, model);
        }

        void IFirmwareDownloadView.SetFirmwareInfo(FirmwareInfo firmwareInfo)
        {
            // The presenter may call from a worker thread. Invoke runs the same method
            // synchronously on the UI thread, so controls are only touched on their own thread,
            // and every interface method below follows this pattern.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).SetFirmwareInfo(firmwareInfo)));
                return;
            }

            // Kept so that HandleDownloadClick can pass its ProductType.
            this.currentFirmwareInfo = firmwareInfo;

            this.VariantName.Text = firmwareInfo.VariantName;
            this.SoftwareVersion.Text = firmwareInfo.SoftwareVersion;
            // Shows the mandatory size against the mandatory-plus-optional size with two decimals
            // each, for example 12.3456 and 20.1 give "12.35 / 20.10", using the current culture's
            // decimal separator.
            this.EstimatedSize.Text = string.Format("{0:F2} / {1:F2}", firmwareInfo.MandatoryFilesSize, firmwareInfo.MandatoryWithOptionalFilesSize);
        }

        void IFirmwareDownloadView.DisableCheckAvailability()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).DisableCheckAvailability()));
                return;
            }

            this.CheckAvaiability.Enabled = false;
        }

        void IFirmwareDownloadView.EnableCheckAvailability()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).EnableCheckAvailability()));
                return;
            }

            this.CheckAvaiability.Enabled = true;
        }

        void IFirmwareDownloadView.EnableDownloadAvailability()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).EnableDownloadAvailability()));
                return;
            }

            this.Download.Enabled = true;
        }

        void IFirmwareDownloadView.DisableDownloadAvailability()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).DisableDownloadAvailability()));
                return;
            }

            this.Download.Enabled = false;
        }

        void IFirmwareDownloadView.SetProgressIndicator(bool show)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).SetProgressIndicator(show)));
                return;
            }

            // The image is reset to the busy animation even when hiding, because
            // ShowNetworkWarning and ShowError replace it with icons.
            this.InfoBox.Image = Resources.BusyAnimation;
            this.InfoBox.Visible = show;
        }

        void IFirmwareDownloadView.SetProductCode(string productCode)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).SetProductCode(productCode)));
                return;
            }

            // Setting Text raises TextChanged, so this also reaches
            // presenter.HandleProductCodeTextChanged.
            this.ProductCode.Text = productCode;

            // Places the caret after the inserted code so the user can keep typing at the end.
            this.ProductCode.SelectionStart = this.ProductCode.Text.Length;
        }

        void IFirmwareDownloadView.ClearSoftwareVersion()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ClearSoftwareVersion()));
                return;
            }

            this.SoftwareVersion.Text = string.Empty;
        }

        void IFirmwareDownloadView.ClearProductCode()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ClearProductCode()));
                return;
            }

            // Like SetProductCode, this raises TextChanged when the box was not already empty.
            this.ProductCode.Text = string.Empty;
        }

        void IFirmwareDownloadView.ClearVariantName()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ClearVariantName()));
                return;
            }

            this.VariantName.Text = string.Empty;
        }

        void IFirmwareDownloadView.ClearEstimatedSize()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ClearEstimatedSize()));
                return;
            }

            this.EstimatedSize.Text = string.Empty;
        }

        void IFirmwareDownloadView.ShowCheckInfo()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ShowCheckInfo()));
                return;
            }

            // The label's position is not touched here, so it appears wherever the last Show or
            // Hide call left it.
            this.label5.Text = Resources.CheckAvailabilityProgressText;
            this.label5.Visible = true;
        }

        void IFirmwareDownloadView.HideCheckInfo()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).HideCheckInfo()));
                return;
            }

            this.label5.Text = string.Empty;
            this.label5.Visible = false;
        }

        void IFirmwareDownloadView.ShowDownloadInfo(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ShowDownloadInfo(message)));
                return;
            }

            // Moves the message left to x = 18, InfoBox's own column, because InfoBox is hidden
            // below and the text takes its place; Y is kept.
            this.label5.Location = new Point(18, this.label5.Location.Y);
            this.label5.Text = message;
            this.label5.Visible = true;
            this.InfoBox.Visible = false;
        }

        void IFirmwareDownloadView.HideDownloadInfo()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).HideDownloadInfo()));
                return;
            }

            // Puts the label back beside InfoBox so later warnings and errors line up with their
            // icon.
            this.label5.Location = this.customNotificationLabelLocation;
            this.HideMessageAndIcon();
        }

        void IFirmwareDownloadView.ShowNetworkWarning()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ShowNetworkWarning()));
                return;
            }

            this.InfoBox.Image = Resources.WarningIcon;
            this.InfoBox.Visible = true;
            // HideNetworkWarning does not re-enable this button; only EnableCheckAvailability
            // does.
            this.CheckAvaiability.Enabled = false;
            this.label5.Location = this.customNotificationLabelLocation;
            this.label5.Text = Resources.NetworkNotAvailableErrorMessage;
            this.label5.Visible = true;
        }

        void IFirmwareDownloadView.HideNetworkWarning()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).HideNetworkWarning()));
                return;
            }

            this.HideMessageAndIcon();
        }

        void IFirmwareDownloadView.ShowError(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).ShowError(message)));
                return;
            }

            this.InfoBox.Image = Resources.ErrorIcon;

            this.InfoBox.Visible = true;
            this.label5.Location = this.customNotificationLabelLocation;
            this.label5.Text = message;
            this.label5.Visible = true;
        }

        void IFirmwareDownloadView.HideError()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => ((IFirmwareDownloadView)this).HideError()));
                return;
            }

            // Like HideNetworkWarning, this also hides InfoBox together with its error icon.
            this.HideMessageAndIcon();
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void HideMessageAndIcon()
        {
            this.label5.Text = string.Empty;
            this.label5.Visible = false;
            this.InfoBox.Visible = false;
        }

        private void HandleAvailabilityCheck(object sender, EventArgs e)
        {
            // Sends the box text as it is; CharacterCasing.Upper has already turned typed letters
            // into upper case.
            this.presenter.HandleCheckAvailability(this.ProductCode.Text);
        }

        private void HandleFormLoad(object sender, EventArgs e)
        {
            // Load calls Activate and FormClosed calls Deactivate, so the presenter's active
            // period matches the dialog's lifetime.
            this.presenter.Activate();
        }

        private void HandleFormClose(object sender, FormClosedEventArgs e)
        {
            this.presenter.Deactivate();
        }

        private void HandleProductCodeTextChanged(object sender, EventArgs e)
        {
            this.presenter.HandleProductCodeTextChanged(this.ProductCode.Text);
        }

        private void HandleDownloadClick(object sender, EventArgs e)
        {
            // Combines the product type from the last SetFirmwareInfo call with the text now shown
            // in the code box and version label and the checkbox state. The version is empty after
            // ClearSoftwareVersion.
            this.presenter.HandleDownloadClick(this.currentFirmwareInfo.ProductType, this.ProductCode.Text, this.SoftwareVersion.Text, this.OptionalFiles.Checked);
        }

        /// <summary>
        /// Any move of the window clears a download message and puts label5 back at its designer
        /// position.
        /// </summary>
        private void HandleWindowLocationChanged(object sender, EventArgs e)
        {
            ((IFirmwareDownloadView)this).HideDownloadInfo();
        }

        /// <summary>
        /// Designer layout. Both buttons start disabled, InfoBox and label5 start hidden, and Enter
        /// presses Check online through AcceptButton. Equal minimum and maximum sizes with a fixed
        /// border keep the dialog at 550 × 255.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FirmwareDownloadView));
            this.ProductCode = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.VariantName = new Label();
            this.SoftwareVersion = new Label();
            this.EstimatedSize = new Label();
            this.CheckAvaiability = new CareSuiteButton();
            this.Download = new CareSuiteButton();
            this.OptionalFiles = new CareSuiteCheckBox();
            this.InfoBox = new PictureBox();
            this.label5 = new Label();
            ((ISupportInitialize)this.InfoBox).BeginInit();
            this.SuspendLayout();

            // ProductCode
            this.ProductCode.CharacterCasing = CharacterCasing.Upper;
            this.ProductCode.Location = new Point(120, 25);
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.Size = new Size(100, 20);
            this.ProductCode.TabIndex = 1;
            this.ProductCode.TextChanged += this.HandleProductCodeTextChanged;

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Product Code:";

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(18, 118);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Estimated size:";

            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(18, 88);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Software version:";

            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(18, 58);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Variant name:";

            // VariantName
            this.VariantName.AutoSize = true;
            this.VariantName.Location = new Point(120, 58);
            this.VariantName.Name = "VariantName";
            this.VariantName.Size = new Size(0, 13);
            this.VariantName.TabIndex = 3;

            // SoftwareVersion
            this.SoftwareVersion.AutoSize = true;
            this.SoftwareVersion.Location = new Point(120, 88);
            this.SoftwareVersion.Name = "SoftwareVersion";
            this.SoftwareVersion.Size = new Size(0, 13);
            this.SoftwareVersion.TabIndex = 5;

            // EstimatedSize
            this.EstimatedSize.AutoSize = true;
            this.EstimatedSize.Location = new Point(120, 118);
            this.EstimatedSize.Name = "EstimatedSize";
            this.EstimatedSize.Size = new Size(0, 13);
            this.EstimatedSize.TabIndex = 7;

            // CheckAvaiability
            this.CheckAvaiability.BackColor = Color.Transparent;
            this.CheckAvaiability.Enabled = false;
            this.CheckAvaiability.ImageDocked = true;
            this.CheckAvaiability.Location = new Point(12, 146);
            this.CheckAvaiability.Name = "CheckAvaiability";
            this.CheckAvaiability.Size = new Size(108, 35);
            this.CheckAvaiability.TabIndex = 8;
            this.CheckAvaiability.Text = "&Check online";
            this.CheckAvaiability.UseVisualStyleBackColor = false;
            this.CheckAvaiability.Click += this.HandleAvailabilityCheck;

            // Download
            this.Download.BackColor = Color.Transparent;
            this.Download.Enabled = false;
            this.Download.ImageDocked = true;
            this.Download.Location = new Point(428, 146);
            this.Download.Name = "Download";
            this.Download.Size = new Size(104, 35);
            this.Download.TabIndex = 10;
            this.Download.Text = "&Download";
            this.Download.UseVisualStyleBackColor = false;
            this.Download.Click += this.HandleDownloadClick;

            // OptionalFiles
            this.OptionalFiles.AutoSize = true;
            this.OptionalFiles.Location = new Point(297, 156);
            this.OptionalFiles.Name = "OptionalFiles";
            this.OptionalFiles.Size = new Size(125, 17);
            this.OptionalFiles.TabIndex = 9;
            this.OptionalFiles.Text = "&Optional content files";
            this.OptionalFiles.UseVisualStyleBackColor = true;

            // InfoBox
            this.InfoBox.Image = Resources.BusyAnimation;
            this.InfoBox.Location = new Point(18, 191);
            this.InfoBox.Name = "InfoBox";
            this.InfoBox.Size = new Size(20, 20);
            this.InfoBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.InfoBox.TabIndex = 11;
            this.InfoBox.TabStop = false;
            this.InfoBox.Visible = false;

            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(40, 195);
            this.label5.Margin = new Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(60, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Notification";
            this.label5.Visible = false;

            // FirmwareDownloadView
            this.AcceptButton = this.CheckAvaiability;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(544, 230);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.InfoBox);
            this.Controls.Add(this.OptionalFiles);
            this.Controls.Add(this.Download);
            this.Controls.Add(this.CheckAvaiability);
            this.Controls.Add(this.VariantName);
            this.Controls.Add(this.SoftwareVersion);
            this.Controls.Add(this.EstimatedSize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ProductCode);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(550, 255);
            this.MinimumSize = new Size(550, 255);
            this.Name = "FirmwareDownloadView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Firmware Download";
            this.FormClosed += this.HandleFormClose;
            this.Load += this.HandleFormLoad;
            this.LocationChanged += this.HandleWindowLocationChanged;
            ((ISupportInitialize)this.InfoBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
