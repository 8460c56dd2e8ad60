namespace Nokia.CareSuite.PlugIns.SignIn.ResetPassword
{
    partial class ResetPasswordView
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
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.waitPictureBox = new System.Windows.Forms.PictureBox();
            this.resetPasswordButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorControl = new Nokia.CareSuite.PlugIns.SignIn.GeneralErrorControl();
            this.label1 = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.careSuiteButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitPictureBox)).BeginInit();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.waitPictureBox);
            this.careSuiteButtonPanel1.Controls.Add(this.resetPasswordButton);
            this.careSuiteButtonPanel1.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 120);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(404, 58);
            this.careSuiteButtonPanel1.TabIndex = 20;
            // 
            // waitPictureBox
            // 
            this.waitPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.waitPictureBox.Image = global::Nokia.CareSuite.PlugIns.SignIn.Properties.Resources.Progress;
            this.waitPictureBox.Location = new System.Drawing.Point(186, 21);
            this.waitPictureBox.Name = "waitPictureBox";
            this.waitPictureBox.Size = new System.Drawing.Size(16, 16);
            this.waitPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.waitPictureBox.TabIndex = 23;
            this.waitPictureBox.TabStop = false;
            this.waitPictureBox.Visible = false;
            // 
            // resetPasswordButton
            // 
            this.resetPasswordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetPasswordButton.BackColor = System.Drawing.Color.Transparent;
            this.resetPasswordButton.ImageDocked = true;
            this.resetPasswordButton.Location = new System.Drawing.Point(208, 11);
            this.resetPasswordButton.Name = "resetPasswordButton";
            this.resetPasswordButton.Size = new System.Drawing.Size(89, 35);
            this.resetPasswordButton.TabIndex = 21;
            this.resetPasswordButton.Text = "&Reset";
            this.resetPasswordButton.UseVisualStyleBackColor = true;
            this.resetPasswordButton.Click += new System.EventHandler(this.HandleResetPasswordClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageDocked = true;
            this.cancelButton.Location = new System.Drawing.Point(303, 11);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(89, 35);
            this.cancelButton.TabIndex = 22;
            this.cancelButton.Text = "&Skip";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // errorPanel
            // 
            this.errorPanel.Controls.Add(this.errorControl);
            this.errorPanel.Location = new System.Drawing.Point(0, 41);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.Size = new System.Drawing.Size(404, 67);
            this.errorPanel.TabIndex = 24;
            this.errorPanel.Visible = false;
            // 
            // errorControl
            // 
            this.errorControl.AutoSize = true;
            this.errorControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorControl.Location = new System.Drawing.Point(0, 0);
            this.errorControl.Name = "errorControl";
            this.errorControl.Size = new System.Drawing.Size(404, 67);
            this.errorControl.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Your password has expired. Please reset your password.";
            // 
            // noteLabel
            // 
            this.noteLabel.Location = new System.Drawing.Point(14, 45);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(375, 32);
            this.noteLabel.TabIndex = 26;
            this.noteLabel.Text = "You will receive e-mail with the detailed instructions. Please continue Sign-In p" +
    "rocess after you change the password.";
            // 
            // ResetPasswordView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(404, 178);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.errorPanel);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.AcceptButton = this.resetPasswordButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(420, 307);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 216);
            this.Name = "ResetPasswordView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password expired";
            this.TopMost = true;
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.careSuiteButtonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitPictureBox)).EndInit();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton resetPasswordButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;
        private System.Windows.Forms.PictureBox waitPictureBox;
        private System.Windows.Forms.Panel errorPanel;
        private GeneralErrorControl errorControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label noteLabel;
    }
}
