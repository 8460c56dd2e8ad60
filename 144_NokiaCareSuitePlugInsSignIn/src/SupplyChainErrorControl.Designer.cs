namespace Nokia.CareSuite.PlugIns.SignIn
{
    partial class SupplyChainErrorControl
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.ncomErrorPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ncomErrorMessageLabel = new System.Windows.Forms.Label();
            this.ChangeUserNameLink = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.ResetPasswordLink = new System.Windows.Forms.LinkLabel();
            this.GeneralErrorMessageLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.ncomErrorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 354F));
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ncomErrorPanel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.GeneralErrorMessageLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(414, 68);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(63, 42);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(320, 26);
            this.label5.TabIndex = 6;
            this.label5.Text = "In case of further problems, please contact your Company Trusted Person to reactiv" +
    "ate your account.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ncomErrorPanel
            // 
            this.ncomErrorPanel.AutoSize = true;
            this.ncomErrorPanel.Controls.Add(this.ncomErrorMessageLabel);
            this.ncomErrorPanel.Controls.Add(this.ChangeUserNameLink);
            this.ncomErrorPanel.Controls.Add(this.label4);
            this.ncomErrorPanel.Controls.Add(this.ResetPasswordLink);
            this.ncomErrorPanel.Location = new System.Drawing.Point(60, 25);
            this.ncomErrorPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ncomErrorPanel.Name = "ncomErrorPanel";
            this.ncomErrorPanel.Size = new System.Drawing.Size(306, 17);
            this.ncomErrorPanel.TabIndex = 5;
            // 
            // ncomErrorMessageLabel
            // 
            this.ncomErrorMessageLabel.AutoSize = true;
            this.ncomErrorMessageLabel.Location = new System.Drawing.Point(3, 0);
            this.ncomErrorMessageLabel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ncomErrorMessageLabel.Name = "ncomErrorMessageLabel";
            this.ncomErrorMessageLabel.Size = new System.Drawing.Size(102, 13);
            this.ncomErrorMessageLabel.TabIndex = 3;
            this.ncomErrorMessageLabel.Text = "You might also try to";
            this.ncomErrorMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChangeUserNameLink
            // 
            this.ChangeUserNameLink.AutoSize = true;
            this.ChangeUserNameLink.Location = new System.Drawing.Point(105, 0);
            this.ChangeUserNameLink.Margin = new System.Windows.Forms.Padding(0);
            this.ChangeUserNameLink.Name = "ChangeUserNameLink";
            this.ChangeUserNameLink.Size = new System.Drawing.Size(95, 13);
            this.ChangeUserNameLink.TabIndex = 4;
            this.ChangeUserNameLink.TabStop = true;
            this.ChangeUserNameLink.Text = "recover user name";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(203, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "or";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResetPasswordLink
            // 
            this.ResetPasswordLink.AutoSize = true;
            this.ResetPasswordLink.LinkArea = new System.Windows.Forms.LinkArea(0, 14);
            this.ResetPasswordLink.Location = new System.Drawing.Point(222, 0);
            this.ResetPasswordLink.Margin = new System.Windows.Forms.Padding(0);
            this.ResetPasswordLink.Name = "ResetPasswordLink";
            this.ResetPasswordLink.Size = new System.Drawing.Size(84, 17);
            this.ResetPasswordLink.TabIndex = 6;
            this.ResetPasswordLink.TabStop = true;
            this.ResetPasswordLink.Text = "reset password.";
            this.ResetPasswordLink.UseCompatibleTextRendering = true;
            // 
            // GeneralErrorMessageLabel
            // 
            this.GeneralErrorMessageLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.GeneralErrorMessageLabel.AutoSize = true;
            this.GeneralErrorMessageLabel.Location = new System.Drawing.Point(63, 4);
            this.GeneralErrorMessageLabel.Name = "GeneralErrorMessageLabel";
            this.GeneralErrorMessageLabel.Size = new System.Drawing.Size(85, 13);
            this.GeneralErrorMessageLabel.TabIndex = 0;
            this.GeneralErrorMessageLabel.Text = "Could not sign in";
            this.GeneralErrorMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.SignIn.Properties.Resources.warning;
            this.pictureBox1.Location = new System.Drawing.Point(22, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // SupplyChainErrorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SupplyChainErrorControl";
            this.Size = new System.Drawing.Size(414, 68);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ncomErrorPanel.ResumeLayout(false);
            this.ncomErrorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label GeneralErrorMessageLabel;
        private System.Windows.Forms.FlowLayoutPanel ncomErrorPanel;
        private System.Windows.Forms.Label ncomErrorMessageLabel;
        internal System.Windows.Forms.LinkLabel ChangeUserNameLink;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.LinkLabel ResetPasswordLink;
        private System.Windows.Forms.Label label5;


    }
}
