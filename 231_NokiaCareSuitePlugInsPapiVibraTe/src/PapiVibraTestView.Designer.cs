namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    partial class PapiVibraTestView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panelVibraState = new System.Windows.Forms.Panel();
            this.headerLabel = new System.Windows.Forms.Label();
            this.radioButtonHigh = new System.Windows.Forms.RadioButton();
            this.radioButtonMedium = new System.Windows.Forms.RadioButton();
            this.radioButtonLow = new System.Windows.Forms.RadioButton();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.panelVibraState.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelVibraState);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(637, 499);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 527);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(637, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(557, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Suggested device mode for vibra test is \'Test\' (test will not work in other modes" +
    ").";
            this.plugInOverview.OverviewText = "The vibra test allows to test phone vibra functionality.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview.Size = new System.Drawing.Size(557, 98);
            this.plugInOverview.TabIndex = 1;
            this.plugInOverview.WarningVisible = true;
            // 
            // panelVibraState
            // 
            this.panelVibraState.AutoSize = true;
            this.panelVibraState.Controls.Add(this.headerLabel);
            this.panelVibraState.Controls.Add(this.radioButtonHigh);
            this.panelVibraState.Controls.Add(this.radioButtonMedium);
            this.panelVibraState.Controls.Add(this.radioButtonLow);
            this.panelVibraState.Controls.Add(this.radioButtonOff);
            this.panelVibraState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVibraState.Location = new System.Drawing.Point(40, 128);
            this.panelVibraState.Name = "panelVibraState";
            this.panelVibraState.Size = new System.Drawing.Size(557, 341);
            this.panelVibraState.TabIndex = 2;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.headerLabel.Location = new System.Drawing.Point(40, 30);
            this.headerLabel.Margin = new System.Windows.Forms.Padding(40, 30, 40, 30);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(132, 16);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = "Select Vibra State";
            // 
            // radioButtonHigh
            // 
            this.radioButtonHigh.AutoSize = true;
            this.radioButtonHigh.Location = new System.Drawing.Point(43, 202);
            this.radioButtonHigh.Margin = new System.Windows.Forms.Padding(3, 10, 3, 30);
            this.radioButtonHigh.Name = "radioButtonHigh";
            this.radioButtonHigh.Size = new System.Drawing.Size(81, 17);
            this.radioButtonHigh.TabIndex = 4;
            this.radioButtonHigh.Tag = Nokia.CareSuite.PlugIns.PapiVibraTest.EVibraIntensity.High;
            this.radioButtonHigh.Text = "High Speed";
            this.radioButtonHigh.UseVisualStyleBackColor = true;
            this.radioButtonHigh.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // radioButtonMedium
            // 
            this.radioButtonMedium.AutoSize = true;
            this.radioButtonMedium.Location = new System.Drawing.Point(43, 165);
            this.radioButtonMedium.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.radioButtonMedium.Name = "radioButtonMedium";
            this.radioButtonMedium.Size = new System.Drawing.Size(96, 17);
            this.radioButtonMedium.TabIndex = 3;
            this.radioButtonMedium.Tag = Nokia.CareSuite.PlugIns.PapiVibraTest.EVibraIntensity.Medium;
            this.radioButtonMedium.Text = "Medium Speed";
            this.radioButtonMedium.UseVisualStyleBackColor = true;
            this.radioButtonMedium.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // radioButtonLow
            // 
            this.radioButtonLow.AutoSize = true;
            this.radioButtonLow.Location = new System.Drawing.Point(43, 128);
            this.radioButtonLow.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.radioButtonLow.Name = "radioButtonLow";
            this.radioButtonLow.Size = new System.Drawing.Size(79, 17);
            this.radioButtonLow.TabIndex = 2;
            this.radioButtonLow.Tag = Nokia.CareSuite.PlugIns.PapiVibraTest.EVibraIntensity.Low;
            this.radioButtonLow.Text = "Low Speed";
            this.radioButtonLow.UseVisualStyleBackColor = true;
            this.radioButtonLow.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.AutoSize = true;
            this.radioButtonOff.Checked = true;
            this.radioButtonOff.Location = new System.Drawing.Point(43, 91);
            this.radioButtonOff.Margin = new System.Windows.Forms.Padding(40, 15, 3, 10);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Size = new System.Drawing.Size(39, 17);
            this.radioButtonOff.TabIndex = 1;
            this.radioButtonOff.TabStop = true;
            this.radioButtonOff.Tag = Nokia.CareSuite.PlugIns.PapiVibraTest.EVibraIntensity.Off;
            this.radioButtonOff.Text = "Off";
            this.radioButtonOff.UseVisualStyleBackColor = true;
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // PapiVibraTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiVibraTestView";
            this.Size = new System.Drawing.Size(637, 582);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview.ResumeLayout(false);
            this.panelVibraState.ResumeLayout(false);
            this.panelVibraState.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private UI.Controls.PlugInOverview plugInOverview;
        private System.Windows.Forms.Panel panelVibraState;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.RadioButton radioButtonHigh;
        private System.Windows.Forms.RadioButton radioButtonMedium;
        private System.Windows.Forms.RadioButton radioButtonLow;
        private System.Windows.Forms.RadioButton radioButtonOff;

    }
}
