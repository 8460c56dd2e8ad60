namespace Nokia.CareSuite.WinForms.Forms
{
    partial class CareSuiteProxySettingsDialog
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
            this.directConnectionRBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteRadioButton();
            this.autoDetectRBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteRadioButton();
            this.manualConfRBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteRadioButton();
            this.addressLabel = new Nokia.CareSuite.WinForms.Controls.CareSuiteLabel();
            this.userLabel = new Nokia.CareSuite.WinForms.Controls.CareSuiteLabel();
            this.portLabel = new Nokia.CareSuite.WinForms.Controls.CareSuiteLabel();
            this.passwordLabel = new Nokia.CareSuite.WinForms.Controls.CareSuiteLabel();
            this.okBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.textBoxProxyServerAddress = new System.Windows.Forms.TextBox();
            this.textBoxProxyServerPort = new System.Windows.Forms.TextBox();
            this.textBoxProxyServerUserName = new System.Windows.Forms.TextBox();
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel();
            this.cancelBtn = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.textBoxProxyServerPassword = new System.Windows.Forms.TextBox();
            this.careSuiteButtonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // directConnectionRBtn
            // 
            this.directConnectionRBtn.AutoSize = true;
            this.directConnectionRBtn.Location = new System.Drawing.Point(12, 12);
            this.directConnectionRBtn.Name = "directConnectionRBtn";
            this.directConnectionRBtn.Size = new System.Drawing.Size(109, 17);
            this.directConnectionRBtn.TabIndex = 0;
            this.directConnectionRBtn.TabStop = true;
            this.directConnectionRBtn.Text = "Direct connection";
            this.directConnectionRBtn.UseVisualStyleBackColor = true;
            this.directConnectionRBtn.CheckedChanged += new System.EventHandler(this.directConnectionRBtn_CheckedChanged);
            // 
            // autoDetectRBtn
            // 
            this.autoDetectRBtn.AutoSize = true;
            this.autoDetectRBtn.Location = new System.Drawing.Point(12, 35);
            this.autoDetectRBtn.Name = "autoDetectRBtn";
            this.autoDetectRBtn.Size = new System.Drawing.Size(147, 17);
            this.autoDetectRBtn.TabIndex = 1;
            this.autoDetectRBtn.TabStop = true;
            this.autoDetectRBtn.Text = "Auto-detect proxy settings";
            this.autoDetectRBtn.UseVisualStyleBackColor = true;
            this.autoDetectRBtn.CheckedChanged += new System.EventHandler(this.autoDetectRBtn_CheckedChanged);
            // 
            // manualConfRBtn
            // 
            this.manualConfRBtn.AutoSize = true;
            this.manualConfRBtn.Location = new System.Drawing.Point(12, 58);
            this.manualConfRBtn.Name = "manualConfRBtn";
            this.manualConfRBtn.Size = new System.Drawing.Size(152, 17);
            this.manualConfRBtn.TabIndex = 2;
            this.manualConfRBtn.TabStop = true;
            this.manualConfRBtn.Text = "Manual proxy configuration";
            this.manualConfRBtn.UseVisualStyleBackColor = true;
            this.manualConfRBtn.CheckedChanged += new System.EventHandler(this.manualConfRBtn_CheckedChanged);
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.addressLabel.BackColor = System.Drawing.Color.Transparent;
            this.addressLabel.Location = new System.Drawing.Point(11, 108);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(52, 14);
            this.addressLabel.TabIndex = 3;
            this.addressLabel.Text = "Address:";
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userLabel.BackColor = System.Drawing.Color.Transparent;
            this.userLabel.Location = new System.Drawing.Point(11, 134);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(33, 14);
            this.userLabel.TabIndex = 4;
            this.userLabel.Text = "User:";
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.portLabel.BackColor = System.Drawing.Color.Transparent;
            this.portLabel.Location = new System.Drawing.Point(393, 108);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(29, 14);
            this.portLabel.TabIndex = 5;
            this.portLabel.Text = "Port:";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this.passwordLabel.Location = new System.Drawing.Point(255, 134);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(60, 14);
            this.passwordLabel.TabIndex = 6;
            this.passwordLabel.Text = "Password:";
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.okBtn.BackColor = System.Drawing.Color.Transparent;
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okBtn.Image = null;
            this.okBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.okBtn.Location = new System.Drawing.Point(300, 14);
            this.okBtn.Name = "okBtn";
            this.okBtn.Padding = new System.Windows.Forms.Padding(2);
            this.okBtn.Size = new System.Drawing.Size(95, 35);
            this.okBtn.TabIndex = 8;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.ButtonOkClick);
            // 
            // textBoxProxyServerAddress
            // 
            this.textBoxProxyServerAddress.Location = new System.Drawing.Point(69, 105);
            this.textBoxProxyServerAddress.Name = "textBoxProxyServerAddress";
            this.textBoxProxyServerAddress.Size = new System.Drawing.Size(312, 20);
            this.textBoxProxyServerAddress.TabIndex = 4;
            // 
            // textBoxProxyServerPort
            // 
            this.textBoxProxyServerPort.Location = new System.Drawing.Point(428, 105);
            this.textBoxProxyServerPort.MaxLength = 5;
            this.textBoxProxyServerPort.Name = "textBoxProxyServerPort";
            this.textBoxProxyServerPort.Size = new System.Drawing.Size(53, 20);
            this.textBoxProxyServerPort.TabIndex = 5;
            this.textBoxProxyServerPort.TextChanged += new System.EventHandler(this.textBoxProxyServerPort_TextChanged);
            this.textBoxProxyServerPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProxyServerPort_KeyPress);
            // 
            // textBoxProxyServerUserName
            // 
            this.textBoxProxyServerUserName.Location = new System.Drawing.Point(69, 131);
            this.textBoxProxyServerUserName.Name = "textBoxProxyServerUserName";
            this.textBoxProxyServerUserName.Size = new System.Drawing.Size(160, 20);
            this.textBoxProxyServerUserName.TabIndex = 6;
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.careSuiteButtonPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.careSuiteButtonPanel1.Controls.Add(this.cancelBtn);
            this.careSuiteButtonPanel1.Controls.Add(this.okBtn);
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(-2, 190);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(511, 66);
            this.careSuiteButtonPanel1.TabIndex = 12;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelBtn.Image = null;
            this.cancelBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelBtn.Location = new System.Drawing.Point(401, 14);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Padding = new System.Windows.Forms.Padding(2);
            this.cancelBtn.Size = new System.Drawing.Size(95, 35);
            this.cancelBtn.TabIndex = 9;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // textBoxProxyServerPassword
            // 
            this.textBoxProxyServerPassword.Location = new System.Drawing.Point(321, 131);
            this.textBoxProxyServerPassword.MaxLength = 64;
            this.textBoxProxyServerPassword.Name = "textBoxProxyServerPassword";
            this.textBoxProxyServerPassword.PasswordChar = '*';
            this.textBoxProxyServerPassword.Size = new System.Drawing.Size(160, 20);
            this.textBoxProxyServerPassword.TabIndex = 7;
            // 
            // CareSuiteProxySettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(506, 256);
            this.Controls.Add(this.textBoxProxyServerPassword);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.Controls.Add(this.textBoxProxyServerUserName);
            this.Controls.Add(this.textBoxProxyServerPort);
            this.Controls.Add(this.textBoxProxyServerAddress);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.manualConfRBtn);
            this.Controls.Add(this.autoDetectRBtn);
            this.Controls.Add(this.directConnectionRBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(512, 288);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(512, 288);
            this.Name = "CareSuiteProxySettingsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy settings";
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Nokia.CareSuite.WinForms.Controls.CareSuiteRadioButton directConnectionRBtn;
		private Nokia.CareSuite.WinForms.Controls.CareSuiteRadioButton autoDetectRBtn;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteRadioButton manualConfRBtn;
		private Nokia.CareSuite.WinForms.Controls.CareSuiteLabel addressLabel;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteLabel userLabel;
		private Nokia.CareSuite.WinForms.Controls.CareSuiteLabel portLabel;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteLabel passwordLabel;
		private Nokia.CareSuite.WinForms.Controls.CareSuiteButton okBtn;
        private System.Windows.Forms.TextBox textBoxProxyServerAddress;
        private System.Windows.Forms.TextBox textBoxProxyServerPort;
        private System.Windows.Forms.TextBox textBoxProxyServerUserName;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton cancelBtn;
        private System.Windows.Forms.TextBox textBoxProxyServerPassword;
    }
}
