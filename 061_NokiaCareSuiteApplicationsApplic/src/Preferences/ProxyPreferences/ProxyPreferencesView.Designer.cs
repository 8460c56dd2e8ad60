namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences.ProxyPreferences
{
    partial class ProxyPreferencesView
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
            if (disposing && components != null)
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
            this.noneProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.systemProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.manualProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.proxyTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.manualProxySettingsPanel = new System.Windows.Forms.Panel();
            this.portTextBox = new System.Windows.Forms.MaskedTextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.addressLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.proxyTypeGroupBox.SuspendLayout();
            this.manualProxySettingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // noneProxyRadioButton
            // 
            this.noneProxyRadioButton.AutoSize = true;
            this.noneProxyRadioButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noneProxyRadioButton.Location = new System.Drawing.Point(6, 19);
            this.noneProxyRadioButton.Name = "noneProxyRadioButton";
            this.noneProxyRadioButton.Size = new System.Drawing.Size(120, 19);
            this.noneProxyRadioButton.TabIndex = 1;
            this.noneProxyRadioButton.TabStop = true;
            this.noneProxyRadioButton.Text = "Direct connection";
            this.noneProxyRadioButton.UseVisualStyleBackColor = true;
            this.noneProxyRadioButton.CheckedChanged += new System.EventHandler(this.HandleNoneProxyRadioButtonCheckedChanged);
            // 
            // systemProxyRadioButton
            // 
            this.systemProxyRadioButton.AutoSize = true;
            this.systemProxyRadioButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemProxyRadioButton.Location = new System.Drawing.Point(6, 44);
            this.systemProxyRadioButton.Name = "systemProxyRadioButton";
            this.systemProxyRadioButton.Size = new System.Drawing.Size(164, 19);
            this.systemProxyRadioButton.TabIndex = 2;
            this.systemProxyRadioButton.TabStop = true;
            this.systemProxyRadioButton.Text = "Auto-detect proxy settings";
            this.systemProxyRadioButton.UseVisualStyleBackColor = true;
            this.systemProxyRadioButton.CheckedChanged += new System.EventHandler(this.HandleSystemProxyRadioButtonCheckedChanged);
            // 
            // manualProxyRadioButton
            // 
            this.manualProxyRadioButton.AutoSize = true;
            this.manualProxyRadioButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.manualProxyRadioButton.Location = new System.Drawing.Point(6, 69);
            this.manualProxyRadioButton.Name = "manualProxyRadioButton";
            this.manualProxyRadioButton.Size = new System.Drawing.Size(170, 19);
            this.manualProxyRadioButton.TabIndex = 0;
            this.manualProxyRadioButton.TabStop = true;
            this.manualProxyRadioButton.Text = "Manual proxy configuration";
            this.manualProxyRadioButton.UseVisualStyleBackColor = true;
            this.manualProxyRadioButton.CheckedChanged += new System.EventHandler(this.HandleManualProxyRadioButtonCheckedChanged);
            // 
            // proxyTypeGroupBox
            // 
            this.proxyTypeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.proxyTypeGroupBox.Controls.Add(this.noneProxyRadioButton);
            this.proxyTypeGroupBox.Controls.Add(this.manualProxyRadioButton);
            this.proxyTypeGroupBox.Controls.Add(this.systemProxyRadioButton);
            this.proxyTypeGroupBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proxyTypeGroupBox.Location = new System.Drawing.Point(5, 5);
            this.proxyTypeGroupBox.Margin = new System.Windows.Forms.Padding(15);
            this.proxyTypeGroupBox.Name = "proxyTypeGroupBox";
            this.proxyTypeGroupBox.Size = new System.Drawing.Size(340, 100);
            this.proxyTypeGroupBox.TabIndex = 0;
            this.proxyTypeGroupBox.TabStop = false;
            this.proxyTypeGroupBox.Text = "Proxy type";
            // 
            // manualProxySettingsPanel
            // 
            this.manualProxySettingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.manualProxySettingsPanel.BackColor = System.Drawing.Color.White;
            this.manualProxySettingsPanel.Controls.Add(this.portTextBox);
            this.manualProxySettingsPanel.Controls.Add(this.passwordLabel);
            this.manualProxySettingsPanel.Controls.Add(this.userNameLabel);
            this.manualProxySettingsPanel.Controls.Add(this.portLabel);
            this.manualProxySettingsPanel.Controls.Add(this.addressLabel);
            this.manualProxySettingsPanel.Controls.Add(this.passwordTextBox);
            this.manualProxySettingsPanel.Controls.Add(this.userNameTextBox);
            this.manualProxySettingsPanel.Controls.Add(this.addressTextBox);
            this.manualProxySettingsPanel.Location = new System.Drawing.Point(5, 112);
            this.manualProxySettingsPanel.Name = "manualProxySettingsPanel";
            this.manualProxySettingsPanel.Size = new System.Drawing.Size(340, 138);
            this.manualProxySettingsPanel.TabIndex = 1;
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(83, 46);
            this.portTextBox.Mask = "00000";
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(43, 20);
            this.portTextBox.TabIndex = 3;
            this.portTextBox.TextChanged += new System.EventHandler(this.HandlePortTextBoxTextChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.passwordLabel.Location = new System.Drawing.Point(7, 100);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(66, 15);
            this.passwordLabel.TabIndex = 6;
            this.passwordLabel.Text = "Password:";
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userNameLabel.Location = new System.Drawing.Point(8, 74);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(72, 15);
            this.userNameLabel.TabIndex = 4;
            this.userNameLabel.Text = "User name:";
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.portLabel.Location = new System.Drawing.Point(8, 48);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(32, 15);
            this.portLabel.TabIndex = 2;
            this.portLabel.Text = "Port:";
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addressLabel.Location = new System.Drawing.Point(8, 22);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(56, 15);
            this.addressLabel.TabIndex = 0;
            this.addressLabel.Text = "Address:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(83, 98);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(184, 20);
            this.passwordTextBox.TabIndex = 7;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.HandlePasswordTextBoxTextChanged);
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(83, 72);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(184, 20);
            this.userNameTextBox.TabIndex = 5;
            this.userNameTextBox.TextChanged += new System.EventHandler(this.HandleUserNameTextBoxTextChanged);
            // 
            // addressTextBox
            // 
            this.addressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addressTextBox.Location = new System.Drawing.Point(84, 20);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(223, 20);
            this.addressTextBox.TabIndex = 1;
            this.addressTextBox.TextChanged += new System.EventHandler(this.HandleAddressTextBoxTextChanged);
            this.addressTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleAddressTextBoxKeyPress);
            // 
            // ProxyPreferencesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.manualProxySettingsPanel);
            this.Controls.Add(this.proxyTypeGroupBox);
            this.Name = "ProxyPreferencesView";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(350, 300);
            this.proxyTypeGroupBox.ResumeLayout(false);
            this.proxyTypeGroupBox.PerformLayout();
            this.manualProxySettingsPanel.ResumeLayout(false);
            this.manualProxySettingsPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton noneProxyRadioButton;
        private System.Windows.Forms.RadioButton systemProxyRadioButton;
        private System.Windows.Forms.RadioButton manualProxyRadioButton;
        private System.Windows.Forms.GroupBox proxyTypeGroupBox;
        private System.Windows.Forms.Panel manualProxySettingsPanel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.MaskedTextBox portTextBox;
    }
}
