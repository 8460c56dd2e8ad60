using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiCameraConfiguration.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration
{
    /// <summary>
    /// The camera configuration plug-in: writes the dynamic camera configuration (DCC) files of
    /// the selected data package into the phone's cameras.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature("Camera Configuration", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiCameraConfigurationView : PlugInArea, IActivatable, IPapiCameraConfigurationView
    {
        private readonly PapiCameraConfigurationPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiCameraConfigurationView" /> class.
        /// </summary>
        /// <param name="papi">PAPI to use by model.</param>
        /// <param name="actionReporting">Action reporting.</param>
        /// <param name="dataPackage">The selected data package.</param>
        [CLSCompliant(false)]
        public PapiCameraConfigurationView(IPapi papi, IActionReporting actionReporting, IDataPackage dataPackage)
        {
            InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;
            var model = new PapiCameraConfigurationModel(papi, actionReporting, dataPackage);
            this.presenter = new PapiCameraConfigurationPresenter(this, model);
        }

        #region IPapiCameraConfigurationView Members

        void IPapiCameraConfigurationView.EnableDisableWriteButton(bool enable)
        {
            this.InvokeIfRequired(() => this.writeButton.Enabled = enable);
        }

        void IPapiCameraConfigurationView.StartProgressAnimation()
        {
            this.InvokeIfRequired(() => this.resultPictureBox.Image = Resources.BusyAnimation);
        }

        void IPapiCameraConfigurationView.SetWriteResult()
        {
            this.InvokeIfRequired(() =>
            {
                this.resultMessageLabel.Text = Resources.WriteSuccessful;
                this.resultPictureBox.Image = Resources.SuccessIcon;
            });
        }

        void IPapiCameraConfigurationView.SetWriteResult(string errorMessage)
        {
            this.InvokeIfRequired(() =>
            {
                this.resultMessageLabel.Text = string.Format(CultureInfo.CurrentCulture, Resources.WriteFailedConnectionString, Resources.WriteFailed, errorMessage);
                this.resultPictureBox.Image = Resources.ErrorIcon;
            });
        }

        void IPapiCameraConfigurationView.ShowHideResultControl(bool show)
        {
            this.InvokeIfRequired(() => this.resultPanel.Visible = show);
        }

        void IPapiCameraConfigurationView.SetCamera1PanelVisible(bool visible)
        {
            this.InvokeIfRequired(() => this.cameraPanel1.Visible = visible);
        }

        void IPapiCameraConfigurationView.SetCamera2PanelVisible(bool visible)
        {
            this.InvokeIfRequired(() => this.cameraPanel2.Visible = visible);
        }

        void IPapiCameraConfigurationView.ShowWarning(bool show, string text)
        {
            this.InvokeIfRequired(() =>
            {
                this.plugInOverview.WarningVisible = show;
                this.plugInOverview.NoteText = text;
            });
        }

        void IPapiCameraConfigurationView.SetCamera1LabelsText(CameraConfigurationInfo cameraConfigurationInfo)
        {
            this.InvokeIfRequired(() =>
            {
                this.camera1CurrentVersionLabel.Text = cameraConfigurationInfo.PhoneDccFileVersion;
                this.camera1NewVersionLabel.Text = cameraConfigurationInfo.LocalDccFileVersion;
            });
        }

        void IPapiCameraConfigurationView.SetCamera2LabelsText(CameraConfigurationInfo cameraConfigurationInfo)
        {
            this.InvokeIfRequired(() =>
            {
                this.camera2CurrentVersionLabel.Text = cameraConfigurationInfo.PhoneDccFileVersion;
                this.camera2NewVersionLabel.Text = cameraConfigurationInfo.LocalDccFileVersion;
            });
        }

        void IPapiCameraConfigurationView.InitializeView()
        {
            this.InvokeIfRequired(() =>
            {
                this.cameraPanel1.Visible = false;
                this.cameraPanel2.Visible = false;
                this.plugInOverview.WarningVisible = false;
            });
        }

        #endregion

        #region IActivatable implementation

        void IActivatable.Activate()
        {
            this.InvokeIfRequired(this.presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            this.InvokeIfRequired(this.presenter.Deactivate);
        }

        #endregion

        private void InvokeIfRequired(MethodInvoker method)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(method);
                return;
            }

            method();
        }

        private void WriteButtonClick(object sender, System.EventArgs e)
        {
            this.presenter.HandleWriteButtonClick();
        }

        #region Windows Form Designer generated code

        private static Panel CameraPanel(string name, string title, Label currentVersionLabel, Label newVersionLabel)
        {
            var panel = new Panel { Name = name, Dock = DockStyle.Top, Height = 80 };
            panel.Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(0, 8), Text = title, Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel) });
            panel.Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(0, 34), Text = "Current DCC version:" });
            panel.Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(0, 56), Text = "New DCC version:" });
            currentVersionLabel.AutoSize = true;
            currentVersionLabel.Location = new System.Drawing.Point(140, 34);
            currentVersionLabel.Name = name + "CurrentVersion";
            newVersionLabel.AutoSize = true;
            newVersionLabel.Location = new System.Drawing.Point(140, 56);
            newVersionLabel.Name = name + "NewVersion";
            panel.Controls.Add(currentVersionLabel);
            panel.Controls.Add(newVersionLabel);
            panel.Visible = false;
            return panel;
        }

        private void InitializeComponent()
        {
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.camera1CurrentVersionLabel = new System.Windows.Forms.Label();
            this.camera1NewVersionLabel = new System.Windows.Forms.Label();
            this.camera2CurrentVersionLabel = new System.Windows.Forms.Label();
            this.camera2NewVersionLabel = new System.Windows.Forms.Label();
            this.cameraPanel1 = CameraPanel("cameraPanel1", "Camera 1", this.camera1CurrentVersionLabel, this.camera1NewVersionLabel);
            this.cameraPanel2 = CameraPanel("cameraPanel2", "Camera 2", this.camera2CurrentVersionLabel, this.camera2NewVersionLabel);
            this.resultPanel = new System.Windows.Forms.Panel();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.resultMessageLabel = new System.Windows.Forms.Label();
            this.writeButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.resultPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.resultPanel);
            this.panel1.Controls.Add(this.cameraPanel2);
            this.panel1.Controls.Add(this.cameraPanel1);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(540, 386);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.writeButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 414);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(540, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = string.Empty;
            this.plugInOverview.OverviewText = "Writes the camera configuration (DCC) files into the phone.";
            this.plugInOverview.Size = new System.Drawing.Size(460, 96);
            this.plugInOverview.WarningVisible = false;
            // 
            // resultPanel
            // 
            this.resultPanel.Controls.Add(this.resultPictureBox);
            this.resultPanel.Controls.Add(this.resultMessageLabel);
            this.resultPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.resultPanel.Name = "resultPanel";
            this.resultPanel.Size = new System.Drawing.Size(460, 40);
            this.resultPanel.Visible = false;
            // 
            // resultPictureBox
            // 
            this.resultPictureBox.Location = new System.Drawing.Point(0, 12);
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.Size = new System.Drawing.Size(16, 16);
            this.resultPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // resultMessageLabel
            // 
            this.resultMessageLabel.AutoSize = true;
            this.resultMessageLabel.Location = new System.Drawing.Point(24, 13);
            this.resultMessageLabel.Name = "resultMessageLabel";
            // 
            // writeButton
            // 
            this.writeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.writeButton.Enabled = false;
            this.writeButton.Name = "writeButton";
            this.writeButton.Size = new System.Drawing.Size(94, 35);
            this.writeButton.TabIndex = 0;
            this.writeButton.Text = "Write";
            this.writeButton.Click += new System.EventHandler(this.WriteButtonClick);
            // 
            // PapiCameraConfigurationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiCameraConfigurationView";
            this.Size = new System.Drawing.Size(540, 469);
            this.resultPanel.ResumeLayout(false);
            this.resultPanel.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PlugInOverview plugInOverview;
        private System.Windows.Forms.Panel cameraPanel1;
        private System.Windows.Forms.Label camera1CurrentVersionLabel;
        private System.Windows.Forms.Label camera1NewVersionLabel;
        private System.Windows.Forms.Panel cameraPanel2;
        private System.Windows.Forms.Label camera2CurrentVersionLabel;
        private System.Windows.Forms.Label camera2NewVersionLabel;
        private System.Windows.Forms.Panel resultPanel;
        private System.Windows.Forms.PictureBox resultPictureBox;
        private System.Windows.Forms.Label resultMessageLabel;
        private CareSuiteButton writeButton;

        #endregion
    }
}
