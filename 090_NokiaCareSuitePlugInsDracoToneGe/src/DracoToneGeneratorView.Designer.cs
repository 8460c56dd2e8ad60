namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    using Nokia.CareSuite.UI.Controls;

    partial class DracoToneGeneratorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panelMain = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.FrequencyTrackBar = new Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls.UpDownTrackBar();
            this.FrequencyLabel = new System.Windows.Forms.Label();
            this.VolumeTrackBar = new Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls.UpDownTrackBar();
            this.VolumeLabel = new System.Windows.Forms.Label();
            this.OutputModeLabel = new System.Windows.Forms.Label();
            this.OutputModeComboBox = new System.Windows.Forms.ComboBox();
            this.StopButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.StartButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelMain);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(618, 335);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.StartButton);
            this.careSuiteButtonPanel.Controls.Add(this.StopButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 363);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(618, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 
            // 
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(538, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Ethernet;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(538, 56);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "";
            this.plugInOverview.OverviewText = "The audio test allows to test product audio functionality.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Ethernet;
            this.plugInOverview.Size = new System.Drawing.Size(538, 91);
            this.plugInOverview.TabIndex = 2;
            this.plugInOverview.WarningVisible = true;
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelMain.Controls.Add(this.FrequencyTrackBar);
            this.panelMain.Controls.Add(this.FrequencyLabel);
            this.panelMain.Controls.Add(this.VolumeTrackBar);
            this.panelMain.Controls.Add(this.VolumeLabel);
            this.panelMain.Controls.Add(this.OutputModeLabel);
            this.panelMain.Controls.Add(this.OutputModeComboBox);
            this.panelMain.Location = new System.Drawing.Point(40, 124);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(538, 195);
            this.panelMain.TabIndex = 4;
            // 
            // FrequencyTrackBar
            // 
            this.FrequencyTrackBar.Increment = 100;
            this.FrequencyTrackBar.Location = new System.Drawing.Point(142, 105);
            this.FrequencyTrackBar.Maximum = 3500;
            this.FrequencyTrackBar.Minimum = 500;
            this.FrequencyTrackBar.Name = "FrequencyTrackBar";
            this.FrequencyTrackBar.Size = new System.Drawing.Size(259, 40);
            this.FrequencyTrackBar.TabIndex = 87;
            this.FrequencyTrackBar.Value = 1000;
            // 
            // FrequencyLabel
            // 
            this.FrequencyLabel.AutoSize = true;
            this.FrequencyLabel.Location = new System.Drawing.Point(65, 108);
            this.FrequencyLabel.Name = "FrequencyLabel";
            this.FrequencyLabel.Size = new System.Drawing.Size(60, 13);
            this.FrequencyLabel.TabIndex = 86;
            this.FrequencyLabel.Text = "Frequency:";
            // 
            // VolumeTrackBar
            // 
            this.VolumeTrackBar.Increment = 1;
            this.VolumeTrackBar.Location = new System.Drawing.Point(141, 67);
            this.VolumeTrackBar.Maximum = 10;
            this.VolumeTrackBar.Minimum = 0;
            this.VolumeTrackBar.Name = "VolumeTrackBar";
            this.VolumeTrackBar.Size = new System.Drawing.Size(259, 40);
            this.VolumeTrackBar.TabIndex = 85;
            this.VolumeTrackBar.Value = 5;
            // 
            // VolumeLabel
            // 
            this.VolumeLabel.AutoSize = true;
            this.VolumeLabel.Location = new System.Drawing.Point(64, 70);
            this.VolumeLabel.Name = "VolumeLabel";
            this.VolumeLabel.Size = new System.Drawing.Size(45, 13);
            this.VolumeLabel.TabIndex = 84;
            this.VolumeLabel.Text = "Volume:";
            // 
            // OutputModeLabel
            // 
            this.OutputModeLabel.AutoSize = true;
            this.OutputModeLabel.Location = new System.Drawing.Point(64, 34);
            this.OutputModeLabel.Name = "OutputModeLabel";
            this.OutputModeLabel.Size = new System.Drawing.Size(71, 13);
            this.OutputModeLabel.TabIndex = 83;
            this.OutputModeLabel.Text = "Output mode:";
            // 
            // OutputModeComboBox
            // 
            this.OutputModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OutputModeComboBox.FormattingEnabled = true;
            this.OutputModeComboBox.Location = new System.Drawing.Point(149, 31);
            this.OutputModeComboBox.Name = "OutputModeComboBox";
            this.OutputModeComboBox.Size = new System.Drawing.Size(248, 21);
            this.OutputModeComboBox.TabIndex = 82;
            // 
            // StopButton
            // 
            this.StopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StopButton.BackColor = System.Drawing.Color.Transparent;
            this.StopButton.ImageDocked = true;
            this.StopButton.Location = new System.Drawing.Point(511, 13);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(94, 35);
            this.StopButton.TabIndex = 29;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.HandleStopButtonClick);
            // 
            // StartButton
            // 
            this.StartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StartButton.BackColor = System.Drawing.Color.Transparent;
            this.StartButton.ImageDocked = true;
            this.StartButton.Location = new System.Drawing.Point(411, 13);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(94, 35);
            this.StartButton.TabIndex = 30;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;

            this.StartButton.Click += new System.EventHandler(this.HandleStartButtonClick);

            // 
            // DracoToneGeneratorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DracoToneGeneratorView";
            this.Size = new System.Drawing.Size(618, 418);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PlugInOverview plugInOverview;
        private CareSuitePanel panelMain;
        private Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls.UpDownTrackBar FrequencyTrackBar;
        private System.Windows.Forms.Label FrequencyLabel;
        private Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls.UpDownTrackBar VolumeTrackBar;
        private System.Windows.Forms.Label VolumeLabel;
        private System.Windows.Forms.Label OutputModeLabel;
        private System.Windows.Forms.ComboBox OutputModeComboBox;
        private CareSuiteButton StopButton;
        private CareSuiteButton StartButton;
    }

}
