namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    partial class DracoAccelerometerTestView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DracoAccelerometerTestView));
            this.startButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.resultImageList = new System.Windows.Forms.ImageList(this.components);
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.stopButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panelAcceleratorResults = new System.Windows.Forms.Panel();
            this.gravityZValue = new System.Windows.Forms.Label();
            this.gravityYValue = new System.Windows.Forms.Label();
            this.gravityXValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelAccelerator = new System.Windows.Forms.Panel();
            this.accelerometerTestInstruction = new System.Windows.Forms.Label();
            this.splitContainerAccelerator = new System.Windows.Forms.SplitContainer();
            this.accelerometerTestPicture = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelAcceleratorResults.SuspendLayout();
            this.panelAccelerator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAccelerator)).BeginInit();
            this.splitContainerAccelerator.Panel1.SuspendLayout();
            this.splitContainerAccelerator.Panel2.SuspendLayout();
            this.splitContainerAccelerator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accelerometerTestPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelAccelerator);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(580, 486);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 514);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(580, 55);
            // 
            // startButton
            // 
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.ImageDocked = true;
            this.startButton.Location = new System.Drawing.Point(179, 118);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(90, 35);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            // 
            // resultImageList
            // 
            this.resultImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("resultImageList.ImageStream")));
            this.resultImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.resultImageList.Images.SetKeyName(0, "step-default.png");
            this.resultImageList.Images.SetKeyName(1, "step-ok.png");
            this.resultImageList.Images.SetKeyName(2, "step-nok.png");
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(530, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Plugin;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(530, 78);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Plugin;
            this.plugInOverview1.Size = new System.Drawing.Size(530, 113);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // stopButton
            // 
            this.stopButton.BackColor = System.Drawing.Color.Transparent;
            this.stopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.stopButton.ImageDocked = true;
            this.stopButton.Location = new System.Drawing.Point(83, 119);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(90, 35);
            this.stopButton.TabIndex = 2;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            // 
            // panelAcceleratorResults
            // 
            this.panelAcceleratorResults.Controls.Add(this.stopButton);
            this.panelAcceleratorResults.Controls.Add(this.gravityZValue);
            this.panelAcceleratorResults.Controls.Add(this.startButton);
            this.panelAcceleratorResults.Controls.Add(this.gravityYValue);
            this.panelAcceleratorResults.Controls.Add(this.gravityXValue);
            this.panelAcceleratorResults.Controls.Add(this.label3);
            this.panelAcceleratorResults.Controls.Add(this.label2);
            this.panelAcceleratorResults.Controls.Add(this.label1);
            this.panelAcceleratorResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAcceleratorResults.Location = new System.Drawing.Point(0, 0);
            this.panelAcceleratorResults.Margin = new System.Windows.Forms.Padding(0);
            this.panelAcceleratorResults.Name = "panelAcceleratorResults";
            this.panelAcceleratorResults.Size = new System.Drawing.Size(359, 156);
            this.panelAcceleratorResults.TabIndex = 2;
            // 
            // gravityZValue
            // 
            this.gravityZValue.AutoSize = true;
            this.gravityZValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.gravityZValue.Location = new System.Drawing.Point(93, 76);
            this.gravityZValue.Name = "gravityZValue";
            this.gravityZValue.Size = new System.Drawing.Size(33, 29);
            this.gravityZValue.TabIndex = 5;
            this.gravityZValue.Text = " +";
            // 
            // gravityYValue
            // 
            this.gravityYValue.AutoSize = true;
            this.gravityYValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.gravityYValue.Location = new System.Drawing.Point(93, 47);
            this.gravityYValue.Name = "gravityYValue";
            this.gravityYValue.Size = new System.Drawing.Size(33, 29);
            this.gravityYValue.TabIndex = 4;
            this.gravityYValue.Text = " +";
            // 
            // gravityXValue
            // 
            this.gravityXValue.AutoSize = true;
            this.gravityXValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.gravityXValue.Location = new System.Drawing.Point(93, 18);
            this.gravityXValue.Name = "gravityXValue";
            this.gravityXValue.Size = new System.Drawing.Size(33, 29);
            this.gravityXValue.TabIndex = 3;
            this.gravityXValue.Text = " +";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Gravity Z:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Gravity Y:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Gravity X:";
            // 
            // panelAccelerator
            // 
            this.panelAccelerator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAccelerator.Controls.Add(this.accelerometerTestInstruction);
            this.panelAccelerator.Controls.Add(this.splitContainerAccelerator);
            this.panelAccelerator.Location = new System.Drawing.Point(40, 146);
            this.panelAccelerator.Name = "panelAccelerator";
            this.panelAccelerator.Size = new System.Drawing.Size(500, 187);
            this.panelAccelerator.TabIndex = 3;
            // 
            // accelerometerTestInstruction
            // 
            this.accelerometerTestInstruction.Location = new System.Drawing.Point(0, 0);
            this.accelerometerTestInstruction.Name = "accelerometerTestInstruction";
            this.accelerometerTestInstruction.Size = new System.Drawing.Size(500, 28);
            this.accelerometerTestInstruction.TabIndex = 5;
            this.accelerometerTestInstruction.Text = "accelerometerTestInstruction";
            // 
            // splitContainerAccelerator
            // 
            this.splitContainerAccelerator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerAccelerator.Location = new System.Drawing.Point(0, 31);
            this.splitContainerAccelerator.Name = "splitContainerAccelerator";
            // 
            // splitContainerAccelerator.Panel1
            // 
            this.splitContainerAccelerator.Panel1.Controls.Add(this.accelerometerTestPicture);
            // 
            // splitContainerAccelerator.Panel2
            // 
            this.splitContainerAccelerator.Panel2.Controls.Add(this.panelAcceleratorResults);
            this.splitContainerAccelerator.Size = new System.Drawing.Size(500, 156);
            this.splitContainerAccelerator.SplitterDistance = 137;
            this.splitContainerAccelerator.TabIndex = 4;
            // 
            // accelerometerTestPicture
            // 
            this.accelerometerTestPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accelerometerTestPicture.Image = global::Nokia.CareSuite.PlugIns.DracoAccelerometerTest.Properties.Resources.AccelerometrTestImage;
            this.accelerometerTestPicture.Location = new System.Drawing.Point(0, 0);
            this.accelerometerTestPicture.Name = "accelerometerTestPicture";
            this.accelerometerTestPicture.Size = new System.Drawing.Size(137, 156);
            this.accelerometerTestPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.accelerometerTestPicture.TabIndex = 4;
            this.accelerometerTestPicture.TabStop = false;
            // 
            // DracoAccelerometerTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DracoAccelerometerTestView";
            this.Size = new System.Drawing.Size(580, 569);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panelAcceleratorResults.ResumeLayout(false);
            this.panelAcceleratorResults.PerformLayout();
            this.panelAccelerator.ResumeLayout(false);
            this.splitContainerAccelerator.Panel1.ResumeLayout(false);
            this.splitContainerAccelerator.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAccelerator)).EndInit();
            this.splitContainerAccelerator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accelerometerTestPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private UI.Controls.CareSuiteButton startButton;
        private System.Windows.Forms.ImageList resultImageList;
        private UI.Controls.PlugInOverview plugInOverview1;
        private UI.Controls.CareSuiteButton stopButton;
        private System.Windows.Forms.Panel panelAcceleratorResults;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label gravityXValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label gravityZValue;
        private System.Windows.Forms.Label gravityYValue;
        private System.Windows.Forms.Panel panelAccelerator;
        private System.Windows.Forms.SplitContainer splitContainerAccelerator;
        private System.Windows.Forms.PictureBox accelerometerTestPicture;
        private System.Windows.Forms.Label accelerometerTestInstruction;
    }
}
