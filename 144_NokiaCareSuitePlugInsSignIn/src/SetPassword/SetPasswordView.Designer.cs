using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SignIn.SetPassword
{
    partial class SetPasswordView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.careSuiteButtonPanel1 = new CareSuiteButtonPanel();
            this.waitPictureBox = new System.Windows.Forms.PictureBox();
            this.changePasswordButton = new CareSuiteButton();
            this.cancelButton = new CareSuiteButton();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.oldPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.userCredentialPanel = new System.Windows.Forms.Panel();
            this.confirmPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.newPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.noteLabel1 = new System.Windows.Forms.Label();
            this.noteLabel2 = new System.Windows.Forms.Label();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorControl = new GeneralErrorControl();
            this.careSuiteButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitPictureBox)).BeginInit();
            this.userCredentialPanel.SuspendLayout();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.waitPictureBox);
            this.careSuiteButtonPanel1.Controls.Add(this.changePasswordButton);
            this.careSuiteButtonPanel1.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 211);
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
            // changePasswordButton
            // 
            this.changePasswordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.changePasswordButton.BackColor = System.Drawing.Color.Transparent;
            this.changePasswordButton.ImageDocked = true;
            this.changePasswordButton.Location = new System.Drawing.Point(208, 11);
            this.changePasswordButton.Name = "changePasswordButton";
            this.changePasswordButton.Size = new System.Drawing.Size(89, 35);
            this.changePasswordButton.TabIndex = 3;
            this.changePasswordButton.Text = "&Change";
            this.changePasswordButton.UseVisualStyleBackColor = true;
            this.changePasswordButton.Click += new System.EventHandler(this.HandleChangePasswordClicked);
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
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Skip";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.userNameTextBox.Enabled = false;
            this.userNameTextBox.Location = new System.Drawing.Point(112, 11);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(280, 20);
            this.userNameTextBox.TabIndex = 5;
            this.userNameTextBox.TextChanged += new System.EventHandler(this.HandleTextBoxTextChanged);
            // 
            // oldPasswordTextBox
            // 
            this.oldPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.oldPasswordTextBox.Location = new System.Drawing.Point(112, 37);
            this.oldPasswordTextBox.Name = "oldPasswordTextBox";
            this.oldPasswordTextBox.Size = new System.Drawing.Size(280, 20);
            this.oldPasswordTextBox.TabIndex = 6;
            this.oldPasswordTextBox.UseSystemPasswordChar = true;
            this.oldPasswordTextBox.WordWrap = false;
            this.oldPasswordTextBox.TextChanged += new System.EventHandler(this.HandleTextBoxTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "User name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Old Password:";
            // 
            // userCredentialPanel
            // 
            this.userCredentialPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.userCredentialPanel.Controls.Add(this.confirmPasswordTextBox);
            this.userCredentialPanel.Controls.Add(this.label5);
            this.userCredentialPanel.Controls.Add(this.newPasswordTextBox);
            this.userCredentialPanel.Controls.Add(this.label1);
            this.userCredentialPanel.Controls.Add(this.label2);
            this.userCredentialPanel.Controls.Add(this.oldPasswordTextBox);
            this.userCredentialPanel.Controls.Add(this.userNameTextBox);
            this.userCredentialPanel.Controls.Add(this.label3);
            this.userCredentialPanel.Location = new System.Drawing.Point(0, 12);
            this.userCredentialPanel.Name = "userCredentialPanel";
            this.userCredentialPanel.Padding = new System.Windows.Forms.Padding(8);
            this.userCredentialPanel.Size = new System.Drawing.Size(404, 122);
            this.userCredentialPanel.TabIndex = 10;
            // 
            // confirmPasswordTextBox
            // 
            this.confirmPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmPasswordTextBox.Location = new System.Drawing.Point(112, 89);
            this.confirmPasswordTextBox.Name = "confirmPasswordTextBox";
            this.confirmPasswordTextBox.Size = new System.Drawing.Size(280, 20);
            this.confirmPasswordTextBox.TabIndex = 2;
            this.confirmPasswordTextBox.UseSystemPasswordChar = true;
            this.confirmPasswordTextBox.WordWrap = false;
            this.confirmPasswordTextBox.TextChanged += new System.EventHandler(this.HandleTextBoxTextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Confirm Password:";
            // 
            // newPasswordTextBox
            // 
            this.newPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.newPasswordTextBox.Location = new System.Drawing.Point(112, 63);
            this.newPasswordTextBox.Name = "newPasswordTextBox";
            this.newPasswordTextBox.Size = new System.Drawing.Size(280, 20);
            this.newPasswordTextBox.TabIndex = 1;
            this.newPasswordTextBox.UseSystemPasswordChar = true;
            this.newPasswordTextBox.WordWrap = false;
            this.newPasswordTextBox.TextChanged += new System.EventHandler(this.HandleTextBoxTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "New Password:";
            // 
            // noteLabel1
            // 
            this.noteLabel1.Location = new System.Drawing.Point(15, 138);
            this.noteLabel1.Name = "noteLabel1";
            this.noteLabel1.Size = new System.Drawing.Size(377, 23);
            this.noteLabel1.TabIndex = 22;
            this.noteLabel1.Text = "NOTE:  Your password is about to expire. Please set new password.";
            // 
            // noteLabel2
            // 
            this.noteLabel2.Location = new System.Drawing.Point(14, 162);
            this.noteLabel2.Name = "noteLabel2";
            this.noteLabel2.Size = new System.Drawing.Size(377, 33);
            this.noteLabel2.TabIndex = 23;
            this.noteLabel2.Text = "The New Password has to have minimum 8 characters, at least one number, one lowercase, one uppercase and one special character.";
            // 
            // errorPanel
            // 
            this.errorPanel.Controls.Add(this.errorControl);
            this.errorPanel.Location = new System.Drawing.Point(0, 138);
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
            // SetPasswordView
            // 
            this.AcceptButton = this.changePasswordButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(404, 269);
            this.Controls.Add(this.errorPanel);
            this.Controls.Add(this.noteLabel2);
            this.Controls.Add(this.noteLabel1);
            this.Controls.Add(this.userCredentialPanel);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(420, 307);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 307);
            this.Name = "SetPasswordView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set new password";
            this.TopMost = true;
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.careSuiteButtonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitPictureBox)).EndInit();
            this.userCredentialPanel.ResumeLayout(false);
            this.userCredentialPanel.PerformLayout();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private CareSuiteButtonPanel careSuiteButtonPanel1;
        private CareSuiteButton changePasswordButton;
        private CareSuiteButton cancelButton;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.TextBox oldPasswordTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel userCredentialPanel;
        private System.Windows.Forms.PictureBox waitPictureBox;
        private System.Windows.Forms.TextBox newPasswordTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox confirmPasswordTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label noteLabel1;
        private System.Windows.Forms.Label noteLabel2;
        private System.Windows.Forms.Panel errorPanel;
        private GeneralErrorControl errorControl;
    }
}
