namespace Nokia.CareSuite.PlugIns.DracoSelftest.DetailsDialog
{
    partial class SelftestDetailsDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelftestDetailsDialog));
            this.buttonClose = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuitePanel1 = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.sectionHeaderLabel1 = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.textPurpose = new System.Windows.Forms.TextBox();
            this.careSuitePanel2 = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.sectionTestMethod = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.textMethod = new System.Windows.Forms.TextBox();
            this.careSuitePanel3 = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.textResult = new System.Windows.Forms.TextBox();
            this.sectionHeaderLabel3 = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.textResultHelp = new System.Windows.Forms.TextBox();
            this.careSuitePanel4 = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.sectionHeaderLabel2 = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.textRecommended = new System.Windows.Forms.TextBox();
            this.careSuitePanel5 = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textTestId = new System.Windows.Forms.TextBox();
            this.labelTestName = new System.Windows.Forms.Label();
            this.textTestName = new System.Windows.Forms.TextBox();
            this.sectionHeaderLabel4 = new Nokia.CareSuite.UI.Controls.SectionHeaderLabel();
            this.careSuitePanel1.SuspendLayout();
            this.careSuitePanel2.SuspendLayout();
            this.careSuitePanel3.SuspendLayout();
            this.careSuitePanel4.SuspendLayout();
            this.careSuitePanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.Location = new System.Drawing.Point(363, 554);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(94, 35);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.ButtonCloseClick);
            // 
            // careSuitePanel1
            // 
            this.careSuitePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuitePanel1.Controls.Add(this.sectionHeaderLabel1);
            this.careSuitePanel1.Controls.Add(this.textPurpose);
            this.careSuitePanel1.Location = new System.Drawing.Point(17, 338);
            this.careSuitePanel1.Name = "careSuitePanel1";
            this.careSuitePanel1.Size = new System.Drawing.Size(434, 102);
            this.careSuitePanel1.TabIndex = 1;
            this.careSuitePanel1.Tag = "";
            // 
            // sectionHeaderLabel1
            // 
            this.sectionHeaderLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeaderLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sectionHeaderLabel1.Location = new System.Drawing.Point(0, 0);
            this.sectionHeaderLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.sectionHeaderLabel1.Name = "sectionHeaderLabel1";
            this.sectionHeaderLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sectionHeaderLabel1.Size = new System.Drawing.Size(434, 31);
            this.sectionHeaderLabel1.TabIndex = 2;
            this.sectionHeaderLabel1.Text = "Test Purpose";
            // 
            // textPurpose
            // 
            this.textPurpose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textPurpose.Location = new System.Drawing.Point(0, 34);
            this.textPurpose.Multiline = true;
            this.textPurpose.Name = "textPurpose";
            this.textPurpose.ReadOnly = true;
            this.textPurpose.Size = new System.Drawing.Size(434, 68);
            this.textPurpose.TabIndex = 0;
            // 
            // careSuitePanel2
            // 
            this.careSuitePanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuitePanel2.Controls.Add(this.sectionTestMethod);
            this.careSuitePanel2.Controls.Add(this.textMethod);
            this.careSuitePanel2.Location = new System.Drawing.Point(17, 446);
            this.careSuitePanel2.Name = "careSuitePanel2";
            this.careSuitePanel2.Size = new System.Drawing.Size(434, 102);
            this.careSuitePanel2.TabIndex = 2;
            this.careSuitePanel2.Tag = "";
            // 
            // sectionTestMethod
            // 
            this.sectionTestMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTestMethod.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sectionTestMethod.Location = new System.Drawing.Point(0, 0);
            this.sectionTestMethod.Margin = new System.Windows.Forms.Padding(0);
            this.sectionTestMethod.Name = "sectionTestMethod";
            this.sectionTestMethod.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sectionTestMethod.Size = new System.Drawing.Size(434, 31);
            this.sectionTestMethod.TabIndex = 2;
            this.sectionTestMethod.Text = "Test Method";
            // 
            // textMethod
            // 
            this.textMethod.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textMethod.Location = new System.Drawing.Point(0, 34);
            this.textMethod.Multiline = true;
            this.textMethod.Name = "textMethod";
            this.textMethod.ReadOnly = true;
            this.textMethod.Size = new System.Drawing.Size(434, 68);
            this.textMethod.TabIndex = 0;
            // 
            // careSuitePanel3
            // 
            this.careSuitePanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuitePanel3.Controls.Add(this.textResult);
            this.careSuitePanel3.Controls.Add(this.sectionHeaderLabel3);
            this.careSuitePanel3.Controls.Add(this.textResultHelp);
            this.careSuitePanel3.Location = new System.Drawing.Point(17, 99);
            this.careSuitePanel3.Name = "careSuitePanel3";
            this.careSuitePanel3.Size = new System.Drawing.Size(434, 119);
            this.careSuitePanel3.TabIndex = 3;
            this.careSuitePanel3.Tag = "";
            // 
            // textResult
            // 
            this.textResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.textResult.Location = new System.Drawing.Point(0, 31);
            this.textResult.Name = "textResult";
            this.textResult.ReadOnly = true;
            this.textResult.Size = new System.Drawing.Size(434, 20);
            this.textResult.TabIndex = 3;
            // 
            // sectionHeaderLabel3
            // 
            this.sectionHeaderLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeaderLabel3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sectionHeaderLabel3.Location = new System.Drawing.Point(0, 0);
            this.sectionHeaderLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.sectionHeaderLabel3.Name = "sectionHeaderLabel3";
            this.sectionHeaderLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sectionHeaderLabel3.Size = new System.Drawing.Size(434, 31);
            this.sectionHeaderLabel3.TabIndex = 2;
            this.sectionHeaderLabel3.Text = "Test Result";
            // 
            // textResultHelp
            // 
            this.textResultHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textResultHelp.Location = new System.Drawing.Point(0, 69);
            this.textResultHelp.Multiline = true;
            this.textResultHelp.Name = "textResultHelp";
            this.textResultHelp.ReadOnly = true;
            this.textResultHelp.Size = new System.Drawing.Size(434, 50);
            this.textResultHelp.TabIndex = 0;
            // 
            // careSuitePanel4
            // 
            this.careSuitePanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuitePanel4.Controls.Add(this.sectionHeaderLabel2);
            this.careSuitePanel4.Controls.Add(this.textRecommended);
            this.careSuitePanel4.Location = new System.Drawing.Point(17, 224);
            this.careSuitePanel4.Name = "careSuitePanel4";
            this.careSuitePanel4.Size = new System.Drawing.Size(434, 108);
            this.careSuitePanel4.TabIndex = 4;
            this.careSuitePanel4.Tag = "";
            // 
            // sectionHeaderLabel2
            // 
            this.sectionHeaderLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionHeaderLabel2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sectionHeaderLabel2.Location = new System.Drawing.Point(0, 0);
            this.sectionHeaderLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.sectionHeaderLabel2.Name = "sectionHeaderLabel2";
            this.sectionHeaderLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sectionHeaderLabel2.Size = new System.Drawing.Size(434, 31);
            this.sectionHeaderLabel2.TabIndex = 2;
            this.sectionHeaderLabel2.Text = "Recommended Action";
            // 
            // textRecommended
            // 
            this.textRecommended.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textRecommended.Location = new System.Drawing.Point(0, 40);
            this.textRecommended.Multiline = true;
            this.textRecommended.Name = "textRecommended";
            this.textRecommended.ReadOnly = true;
            this.textRecommended.Size = new System.Drawing.Size(434, 68);
            this.textRecommended.TabIndex = 0;
            // 
            // careSuitePanel5
            // 
            this.careSuitePanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuitePanel5.Controls.Add(this.label1);
            this.careSuitePanel5.Controls.Add(this.textTestId);
            this.careSuitePanel5.Controls.Add(this.labelTestName);
            this.careSuitePanel5.Controls.Add(this.textTestName);
            this.careSuitePanel5.Controls.Add(this.sectionHeaderLabel4);
            this.careSuitePanel5.Location = new System.Drawing.Point(17, 8);
            this.careSuitePanel5.Name = "careSuitePanel5";
            this.careSuitePanel5.Size = new System.Drawing.Size(434, 85);
            this.careSuitePanel5.TabIndex = 5;
            this.careSuitePanel5.Tag = "";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(293, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Id";
            // 
            // textTestId
            // 
            this.textTestId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textTestId.Location = new System.Drawing.Point(315, 34);
            this.textTestId.Name = "textTestId";
            this.textTestId.ReadOnly = true;
            this.textTestId.Size = new System.Drawing.Size(116, 20);
            this.textTestId.TabIndex = 5;
            // 
            // labelTestName
            // 
            this.labelTestName.AutoSize = true;
            this.labelTestName.Location = new System.Drawing.Point(3, 37);
            this.labelTestName.Name = "labelTestName";
            this.labelTestName.Size = new System.Drawing.Size(35, 13);
            this.labelTestName.TabIndex = 4;
            this.labelTestName.Text = "Name";
            // 
            // textTestName
            // 
            this.textTestName.Location = new System.Drawing.Point(57, 34);
            this.textTestName.Name = "textTestName";
            this.textTestName.ReadOnly = true;
            this.textTestName.Size = new System.Drawing.Size(178, 20);
            this.textTestName.TabIndex = 3;
            // 
            // sectionHeaderLabel4
            // 
            this.sectionHeaderLabel4.AutoSize = true;
            this.sectionHeaderLabel4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sectionHeaderLabel4.Location = new System.Drawing.Point(0, 0);
            this.sectionHeaderLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.sectionHeaderLabel4.Name = "sectionHeaderLabel4";
            this.sectionHeaderLabel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sectionHeaderLabel4.Size = new System.Drawing.Size(88, 31);
            this.sectionHeaderLabel4.TabIndex = 2;
            this.sectionHeaderLabel4.Text = "Information";
            // 
            // SelftestDetailsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 600);
            this.Controls.Add(this.careSuitePanel5);
            this.Controls.Add(this.careSuitePanel4);
            this.Controls.Add(this.careSuitePanel3);
            this.Controls.Add(this.careSuitePanel2);
            this.Controls.Add(this.careSuitePanel1);
            this.Controls.Add(this.buttonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelftestDetailsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selftest details ";
            this.careSuitePanel1.ResumeLayout(false);
            this.careSuitePanel1.PerformLayout();
            this.careSuitePanel2.ResumeLayout(false);
            this.careSuitePanel2.PerformLayout();
            this.careSuitePanel3.ResumeLayout(false);
            this.careSuitePanel3.PerformLayout();
            this.careSuitePanel4.ResumeLayout(false);
            this.careSuitePanel4.PerformLayout();
            this.careSuitePanel5.ResumeLayout(false);
            this.careSuitePanel5.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.CareSuiteButton buttonClose;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanel1;
        private System.Windows.Forms.TextBox textPurpose;
        private Nokia.CareSuite.UI.Controls.SectionHeaderLabel sectionHeaderLabel1;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanel2;
        private Nokia.CareSuite.UI.Controls.SectionHeaderLabel sectionTestMethod;
        private System.Windows.Forms.TextBox textMethod;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanel3;
        private System.Windows.Forms.TextBox textResult;
        private Nokia.CareSuite.UI.Controls.SectionHeaderLabel sectionHeaderLabel3;
        private System.Windows.Forms.TextBox textResultHelp;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanel4;
        private Nokia.CareSuite.UI.Controls.SectionHeaderLabel sectionHeaderLabel2;
        private System.Windows.Forms.TextBox textRecommended;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textTestId;
        private System.Windows.Forms.Label labelTestName;
        private System.Windows.Forms.TextBox textTestName;
        private Nokia.CareSuite.UI.Controls.SectionHeaderLabel sectionHeaderLabel4;
    }
}
