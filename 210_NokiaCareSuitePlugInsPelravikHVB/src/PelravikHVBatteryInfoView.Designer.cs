namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;

    public sealed partial class PelravikHVBatteryInfoView : PlugInArea, IPelravikHVBatteryInfoView
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;
        private CareSuiteButton readButton;
        private PlugInOverview PlugInOverview;
        private Label authenticationSuccessCountLabel;
        private PluginProperties plugInProperties;
        private Label authenticationFailedCountLabel;
        private Label authenticationSuccessCountValue;
        private Label authenticationFailedCountValue;
        private Label batteryUIDLabel;
        private Label batteryUIDValue;
        private Label authenticationMaxTriesCountLabel;
        private Label authenticationMaxTriesCountValue;
        private PictureBox authenticationSuccessCountInfoBox;
        private PictureBox authenticationFailedCountInfoBox;
        private PictureBox batteryUIDInfoBox;
        private PictureBox authenticationMaxTriesCountInfoBox;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            readButton = new CareSuiteButton();
            PlugInOverview = new PlugInOverview();
            plugInProperties = new PluginProperties();
            batteryUIDInfoBox = new PictureBox();
            authenticationMaxTriesCountInfoBox = new PictureBox();
            authenticationFailedCountInfoBox = new PictureBox();
            authenticationSuccessCountInfoBox = new PictureBox();
            batteryUIDLabel = new Label();
            batteryUIDValue = new Label();
            authenticationMaxTriesCountLabel = new Label();
            authenticationMaxTriesCountValue = new Label();
            authenticationSuccessCountLabel = new Label();
            authenticationSuccessCountValue = new Label();
            authenticationFailedCountLabel = new Label();
            authenticationFailedCountValue = new Label();
            panel1.SuspendLayout();
            careSuiteButtonPanel.SuspendLayout();
            PlugInOverview.SuspendLayout();
            plugInProperties.ControlsContainer.SuspendLayout();
            plugInProperties.SuspendLayout();
            ((ISupportInitialize)batteryUIDInfoBox).BeginInit();
            ((ISupportInitialize)authenticationMaxTriesCountInfoBox).BeginInit();
            ((ISupportInitialize)authenticationFailedCountInfoBox).BeginInit();
            ((ISupportInitialize)authenticationSuccessCountInfoBox).BeginInit();
            SuspendLayout();
            panel1.Controls.Add(plugInProperties);
            panel1.Controls.Add(PlugInOverview);
            panel1.Size = new Size(640, 397);
            careSuiteButtonPanel.Controls.Add(readButton);
            careSuiteButtonPanel.Location = new Point(0, 425);
            careSuiteButtonPanel.Size = new Size(640, 55);
            readButton.BackColor = Color.Transparent;
            readButton.Dock = DockStyle.Right;
            readButton.Enabled = false;
            readButton.ImageDocked = true;
            readButton.Location = new Point(536, 10);
            readButton.Name = "readButton";
            readButton.Size = new Size(94, 35);
            readButton.TabIndex = 0;
            readButton.Text = "Read";
            readButton.UseVisualStyleBackColor = true;
            readButton.Click += HandleReadButtonClick;
            PlugInOverview.AutoScaleMode = AutoScaleMode.Font;
            PlugInOverview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PlugInOverview.BackColor = Color.Transparent;
            PlugInOverview.Dock = DockStyle.Top;
            PlugInOverview.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PlugInOverview.Header.BackColor = Color.Transparent;
            PlugInOverview.Header.Dock = DockStyle.Top;
            PlugInOverview.Header.Enabled = true;
            PlugInOverview.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            PlugInOverview.Header.Height = 25;
            PlugInOverview.Header.Image = null;
            PlugInOverview.Header.ImageAlign = ContentAlignment.MiddleRight;
            PlugInOverview.Header.IsExpanded = true;
            PlugInOverview.Header.LineColor = Color.Black;
            PlugInOverview.Header.Location = new Point(0, 0);
            PlugInOverview.Header.Margin = new Padding(0);
            PlugInOverview.Header.Name = "SectionHeader";
            PlugInOverview.Header.Size = new Size(560, 25);
            PlugInOverview.Header.Style = HeaderSectionStyle.Dark;
            PlugInOverview.Header.TabIndex = 0;
            PlugInOverview.Header.Text = "Overview";
            PlugInOverview.Header.TextAlign = ContentAlignment.TopLeft;
            PlugInOverview.Header.UseVisualStyleBackColor = true;
            PlugInOverview.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PlugInOverview.InternalPanel.BackColor = Color.Transparent;
            PlugInOverview.InternalPanel.Margin = new Padding(0);
            PlugInOverview.InternalPanel.Name = "InternalPanel";
            PlugInOverview.InternalPanel.Size = new Size(560, 50);
            PlugInOverview.IsBusy = false;
            PlugInOverview.IsExpanded = true;
            PlugInOverview.Location = new Point(40, 30);
            PlugInOverview.Margin = new Padding(0);
            PlugInOverview.Name = "PlugInOverview";
            PlugInOverview.NoteText = "";
            PlugInOverview.OverviewText =
                "This plugin will read high voltage battery information from connected device";
            PlugInOverview.SectionStyle = HeaderSectionStyle.Dark;
            PlugInOverview.Size = new Size(560, 75);
            PlugInOverview.TabIndex = 1;
            PlugInOverview.WarningVisible = false;
            plugInProperties.AutoScaleMode = AutoScaleMode.Font;
            plugInProperties.AutoSize = true;
            plugInProperties.ControlsContainer.Controls.Add(batteryUIDInfoBox);
            plugInProperties.ControlsContainer.Controls.Add(authenticationMaxTriesCountInfoBox);
            plugInProperties.ControlsContainer.Controls.Add(authenticationFailedCountInfoBox);
            plugInProperties.ControlsContainer.Controls.Add(authenticationSuccessCountInfoBox);
            plugInProperties.ControlsContainer.Controls.Add(batteryUIDLabel);
            plugInProperties.ControlsContainer.Controls.Add(batteryUIDValue);
            plugInProperties.ControlsContainer.Controls.Add(authenticationMaxTriesCountLabel);
            plugInProperties.ControlsContainer.Controls.Add(authenticationMaxTriesCountValue);
            plugInProperties.ControlsContainer.Controls.Add(authenticationSuccessCountLabel);
            plugInProperties.ControlsContainer.Controls.Add(authenticationSuccessCountValue);
            plugInProperties.ControlsContainer.Controls.Add(authenticationFailedCountLabel);
            plugInProperties.ControlsContainer.Controls.Add(authenticationFailedCountValue);
            plugInProperties.ControlsContainer.Dock = DockStyle.Top;
            plugInProperties.ControlsContainer.Location = new Point(0, 31);
            plugInProperties.ControlsContainer.Name = "ControlsContainer";
            plugInProperties.ControlsContainer.Size = new Size(560, 184);
            plugInProperties.ControlsContainer.TabIndex = 1;
            plugInProperties.Dock = DockStyle.Top;
            plugInProperties.Location = new Point(40, 105);
            plugInProperties.Name = "plugInProperties";
            plugInProperties.Size = new Size(560, 215);
            plugInProperties.TabIndex = 2;
            batteryUIDInfoBox.Location = new Point(190, 90);
            batteryUIDInfoBox.Name = "batteryUIDInfoBox";
            batteryUIDInfoBox.Size = new Size(20, 20);
            batteryUIDInfoBox.SizeMode = PictureBoxSizeMode.CenterImage;
            batteryUIDInfoBox.TabIndex = 15;
            batteryUIDInfoBox.TabStop = false;
            batteryUIDInfoBox.Visible = false;
            authenticationMaxTriesCountInfoBox.Location = new Point(190, 60);
            authenticationMaxTriesCountInfoBox.Name = "authenticationMaxTriesCountInfoBox";
            authenticationMaxTriesCountInfoBox.Size = new Size(20, 20);
            authenticationMaxTriesCountInfoBox.SizeMode = PictureBoxSizeMode.CenterImage;
            authenticationMaxTriesCountInfoBox.TabIndex = 14;
            authenticationMaxTriesCountInfoBox.TabStop = false;
            authenticationMaxTriesCountInfoBox.Visible = false;
            authenticationFailedCountInfoBox.Location = new Point(190, 30);
            authenticationFailedCountInfoBox.Name = "authenticationFailedCountInfoBox";
            authenticationFailedCountInfoBox.Size = new Size(20, 20);
            authenticationFailedCountInfoBox.SizeMode = PictureBoxSizeMode.CenterImage;
            authenticationFailedCountInfoBox.TabIndex = 13;
            authenticationFailedCountInfoBox.TabStop = false;
            authenticationFailedCountInfoBox.Visible = false;
            authenticationSuccessCountInfoBox.Location = new Point(190, 0);
            authenticationSuccessCountInfoBox.Name = "authenticationSuccessCountInfoBox";
            authenticationSuccessCountInfoBox.Size = new Size(20, 20);
            authenticationSuccessCountInfoBox.SizeMode = PictureBoxSizeMode.CenterImage;
            authenticationSuccessCountInfoBox.TabIndex = 12;
            authenticationSuccessCountInfoBox.TabStop = false;
            authenticationSuccessCountInfoBox.Visible = false;
            batteryUIDLabel.AutoSize = true;
            batteryUIDLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            batteryUIDLabel.Location = new Point(3, 93);
            batteryUIDLabel.Name = "batteryUIDLabel";
            batteryUIDLabel.Size = new Size(71, 15);
            batteryUIDLabel.TabIndex = 9;
            batteryUIDLabel.Text = "Battery UID:";
            batteryUIDLabel.TextAlign = ContentAlignment.MiddleLeft;
            batteryUIDValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            batteryUIDValue.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            batteryUIDValue.Location = new Point(210, 93);
            batteryUIDValue.Name = "batteryUIDValue";
            batteryUIDValue.Size = new Size(347, 15);
            batteryUIDValue.TabIndex = 10;
            batteryUIDValue.Text = "Not available";
            batteryUIDValue.TextAlign = ContentAlignment.MiddleLeft;
            authenticationMaxTriesCountLabel.AutoSize = true;
            authenticationMaxTriesCountLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            authenticationMaxTriesCountLabel.Location = new Point(3, 63);
            authenticationMaxTriesCountLabel.Name = "authenticationMaxTriesCountLabel";
            authenticationMaxTriesCountLabel.Size = new Size(178, 15);
            authenticationMaxTriesCountLabel.TabIndex = 7;
            authenticationMaxTriesCountLabel.Text = "Authentication Max Tries Count:";
            authenticationMaxTriesCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            authenticationMaxTriesCountValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            authenticationMaxTriesCountValue.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            authenticationMaxTriesCountValue.Location = new Point(210, 63);
            authenticationMaxTriesCountValue.Name = "authenticationMaxTriesCountValue";
            authenticationMaxTriesCountValue.Size = new Size(347, 15);
            authenticationMaxTriesCountValue.TabIndex = 8;
            authenticationMaxTriesCountValue.Text = "Not available";
            authenticationMaxTriesCountValue.TextAlign = ContentAlignment.MiddleLeft;
            authenticationSuccessCountLabel.AutoSize = true;
            authenticationSuccessCountLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            authenticationSuccessCountLabel.Location = new Point(3, 3);
            authenticationSuccessCountLabel.Name = "authenticationSuccessCountLabel";
            authenticationSuccessCountLabel.Size = new Size(174, 15);
            authenticationSuccessCountLabel.TabIndex = 3;
            authenticationSuccessCountLabel.Text = "Authentication Success Count:";
            authenticationSuccessCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            authenticationSuccessCountValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            authenticationSuccessCountValue.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            authenticationSuccessCountValue.Location = new Point(210, 3);
            authenticationSuccessCountValue.Name = "authenticationSuccessCountValue";
            authenticationSuccessCountValue.Size = new Size(347, 15);
            authenticationSuccessCountValue.TabIndex = 5;
            authenticationSuccessCountValue.Text = "Not available";
            authenticationSuccessCountValue.TextAlign = ContentAlignment.MiddleLeft;
            authenticationFailedCountLabel.AutoSize = true;
            authenticationFailedCountLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            authenticationFailedCountLabel.Location = new Point(3, 33);
            authenticationFailedCountLabel.Name = "authenticationFailedCountLabel";
            authenticationFailedCountLabel.Size = new Size(160, 15);
            authenticationFailedCountLabel.TabIndex = 4;
            authenticationFailedCountLabel.Text = "Authentication Failed Count:";
            authenticationFailedCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            authenticationFailedCountValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            authenticationFailedCountValue.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            authenticationFailedCountValue.Location = new Point(210, 33);
            authenticationFailedCountValue.Name = "authenticationFailedCountValue";
            authenticationFailedCountValue.Size = new Size(347, 15);
            authenticationFailedCountValue.TabIndex = 6;
            authenticationFailedCountValue.Text = "Not available";
            authenticationFailedCountValue.TextAlign = ContentAlignment.MiddleLeft;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PelravikHVBatteryInfoView";
            Size = new Size(640, 480);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            careSuiteButtonPanel.ResumeLayout(false);
            PlugInOverview.ResumeLayout(false);
            plugInProperties.ControlsContainer.ResumeLayout(false);
            plugInProperties.ControlsContainer.PerformLayout();
            plugInProperties.ResumeLayout(false);
            plugInProperties.PerformLayout();
            ((ISupportInitialize)batteryUIDInfoBox).EndInit();
            ((ISupportInitialize)authenticationMaxTriesCountInfoBox).EndInit();
            ((ISupportInitialize)authenticationFailedCountInfoBox).EndInit();
            ((ISupportInitialize)authenticationSuccessCountInfoBox).EndInit();
            ResumeLayout(false);
        }
    }
}
