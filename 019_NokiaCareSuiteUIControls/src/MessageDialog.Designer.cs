namespace Nokia.CareSuite.UI.Controls
{
    partial class MessageDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel rootPanel;
        private System.Windows.Forms.TableLayoutPanel messagePanel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label messageLabel;
        private CareSuiteButtonPanel buttonPanel;
        private CareSuiteButton okButton;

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
            this.rootPanel = new System.Windows.Forms.TableLayoutPanel();
            this.messagePanel = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new CareSuiteButtonPanel();
            this.okButton = new CareSuiteButton();
            this.rootPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // rootPanel
            // 
            this.rootPanel.AutoSize = true;
            this.rootPanel.ColumnCount = 1;
            this.rootPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rootPanel.Controls.Add(this.messagePanel, 0, 0);
            this.rootPanel.Controls.Add(this.buttonPanel, 0, 1);
            this.rootPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootPanel.Name = "rootPanel";
            this.rootPanel.RowCount = 2;
            this.rootPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            // 
            // messagePanel
            // 
            this.messagePanel.AutoSize = true;
            this.messagePanel.ColumnCount = 2;
            this.messagePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.messagePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.messagePanel.Controls.Add(this.pictureBox, 0, 0);
            this.messagePanel.Controls.Add(this.messageLabel, 1, 0);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Padding = new System.Windows.Forms.Padding(12, 16, 12, 8);
            this.messagePanel.RowCount = 1;
            this.messagePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // pictureBox
            // 
            this.pictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(48, 48);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.messageLabel.MaximumSize = new System.Drawing.Size(276, 500);
            this.messageLabel.MinimumSize = new System.Drawing.Size(276, 60);
            this.messageLabel.Name = "messageLabel";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel.Size = new System.Drawing.Size(412, 54);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(0, 10, 14, 9);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.okButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.okButton.MinimumSize = new System.Drawing.Size(75, 35);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(94, 35);
            this.okButton.TabIndex = 0;
            this.okButton.Text = Nokia.CareSuite.UI.Controls.Properties.Resources.CareSuiteErrorDialog_Ok_Button_Text;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // MessageDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(412, 130);
            this.Controls.Add(this.rootPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.rootPanel.ResumeLayout(false);
            this.rootPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
