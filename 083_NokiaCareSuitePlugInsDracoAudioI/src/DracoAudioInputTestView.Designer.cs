namespace Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest
{
    public partial class DracoAudioInputTestView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.RadioButton radioButtonExternal;
        private System.Windows.Forms.RadioButton radioButtonInternal;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton buttonStop;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton buttonStart;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonInternal = new System.Windows.Forms.RadioButton();
            this.radioButtonExternal = new System.Windows.Forms.RadioButton();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonStart = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.buttonStop = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();

            // panel1
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.labelInfo);
            this.panel1.Controls.Add(this.radioButtonExternal);
            this.panel1.Controls.Add(this.radioButtonInternal);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(501, 297);

            // careSuiteButtonPanel
            this.careSuiteButtonPanel.Controls.Add(this.buttonStop);
            this.careSuiteButtonPanel.Controls.Add(this.buttonStart);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 325);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(501, 55);

            // plugInOverview1
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;

            // plugInOverview1.Header
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(421, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;

            // plugInOverview1.InternalPanel
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(421, 74);

            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview1.Size = new System.Drawing.Size(421, 109);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;

            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(43, 139);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Microphone to test";

            // radioButtonInternal
            this.radioButtonInternal.AutoSize = true;
            this.radioButtonInternal.Location = new System.Drawing.Point(60, 167);
            this.radioButtonInternal.Name = "radioButtonInternal";
            this.radioButtonInternal.Size = new System.Drawing.Size(60, 17);
            this.radioButtonInternal.TabIndex = 2;
            this.radioButtonInternal.TabStop = true;
            this.radioButtonInternal.Text = "Internal";
            this.radioButtonInternal.UseVisualStyleBackColor = true;
            this.radioButtonInternal.CheckedChanged += new System.EventHandler(this.RadioButtonInternalCheckedChanged);

            // radioButtonExternal
            this.radioButtonExternal.AutoSize = true;
            this.radioButtonExternal.Location = new System.Drawing.Point(60, 190);
            this.radioButtonExternal.Name = "radioButtonExternal";
            this.radioButtonExternal.Size = new System.Drawing.Size(63, 17);
            this.radioButtonExternal.TabIndex = 3;
            this.radioButtonExternal.TabStop = true;
            this.radioButtonExternal.Text = "External";
            this.radioButtonExternal.UseVisualStyleBackColor = true;

            // labelInfo
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(43, 221);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(35, 13);
            this.labelInfo.TabIndex = 4;
            this.labelInfo.Text = "label2";

            // buttonStart
            this.buttonStart.BackColor = System.Drawing.Color.Transparent;
            this.buttonStart.ImageDocked = true;
            this.buttonStart.Location = new System.Drawing.Point(294, 7);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(94, 35);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "&Start";
            this.buttonStart.UseVisualStyleBackColor = false;
            this.buttonStart.Click += new System.EventHandler(this.ButtonStartClick);

            // buttonStop
            this.buttonStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStop.ImageDocked = true;
            this.buttonStop.Location = new System.Drawing.Point(394, 7);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(94, 35);
            this.buttonStop.TabIndex = 1;
            this.buttonStop.Text = "S&top";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.ButtonStopClick);

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 244);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(211, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "AHJ headset is required to perform this test.";

            // DracoAudioInputTestView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DracoAudioInputTestView";
            this.Size = new System.Drawing.Size(501, 380);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
