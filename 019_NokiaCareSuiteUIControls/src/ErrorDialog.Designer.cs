namespace Nokia.CareSuite.UI.Controls
{
    partial class ErrorDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.checkBox1 = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.careSuiteButton2 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButton1 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.CopyToClipBoardButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonPanel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.CopyToClipBoardButton, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.MaximumSize = new System.Drawing.Size(38, 600);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(38, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.MaximumSize = new System.Drawing.Size(276, 500);
            this.label1.MinimumSize = new System.Drawing.Size(276, 60);
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonPanel.Controls.Add(this.checkBox1);
            this.buttonPanel.Controls.Add(this.careSuiteButton2);
            this.buttonPanel.Controls.Add(this.careSuiteButton1);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // careSuiteButton2
            // 
            resources.ApplyResources(this.careSuiteButton2, "careSuiteButton2");
            this.careSuiteButton2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.careSuiteButton2.BackColor = System.Drawing.Color.Transparent;
            this.careSuiteButton2.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.careSuiteButton2.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.careSuiteButton2.Image = null;
            this.careSuiteButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.careSuiteButton2.MaximumSize = new System.Drawing.Size(10000, 35);
            this.careSuiteButton2.MinimumSize = new System.Drawing.Size(75, 35);
            this.careSuiteButton2.Name = "careSuiteButton2";
            this.careSuiteButton2.UseVisualStyleBackColor = true;
            this.careSuiteButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // careSuiteButton1
            // 
            resources.ApplyResources(this.careSuiteButton1, "careSuiteButton1");
            this.careSuiteButton1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.careSuiteButton1.BackColor = System.Drawing.Color.Transparent;
            this.careSuiteButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.careSuiteButton1.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.careSuiteButton1.Image = null;
            this.careSuiteButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.careSuiteButton1.MaximumSize = new System.Drawing.Size(10000, 35);
            this.careSuiteButton1.MinimumSize = new System.Drawing.Size(75, 35);
            this.careSuiteButton1.Name = "careSuiteButton1";
            this.careSuiteButton1.UseVisualStyleBackColor = true;
            this.careSuiteButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // CopyToClipBoardButton
            // 
            this.CopyToClipBoardButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CopyToClipBoardButton.BackColor = System.Drawing.Color.Transparent;
            this.CopyToClipBoardButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.CopyToClipBoardButton.Image = null;
            this.CopyToClipBoardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.CopyToClipBoardButton, "CopyToClipBoardButton");
            this.CopyToClipBoardButton.Name = "CopyToClipBoardButton";
            this.CopyToClipBoardButton.UseVisualStyleBackColor = false;
            this.CopyToClipBoardButton.Click += new System.EventHandler(this.CopyToClipBoardButton_Click);
            // 
            // ErrorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton careSuiteButton1;
        private System.Windows.Forms.Label label1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton careSuiteButton2;
        private System.Windows.Forms.TextBox textBox1;
        private Nokia.CareSuite.UI.Controls.CareSuiteCheckBox checkBox1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel buttonPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton CopyToClipBoardButton;
    }
}
