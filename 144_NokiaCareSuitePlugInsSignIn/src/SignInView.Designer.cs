using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    public sealed partial class SignInView
    {
        private IContainer components;
        private CareSuiteButtonPanel careSuiteButtonPanel1;
        private CareSuiteButton signInButton;
        private CareSuiteButton workOfflineButton;
        private ComboBox serverConfigurationComboBox;
        private Label label1;
        private TextBox userNameTextBox;
        private TextBox passwordTextBox;
        private Label label2;
        private Label label3;
        private Panel userCredentialPanel;
        private Panel userGroupSelectionPanel;
        private Panel errorMessagePanel;
        private Label errorMessageLabel;
        private CareSuiteCheckBox rememberSettingsCheckBox;
        private PictureBox progressIndicatorPictureBox;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignInView));
            this.careSuiteButtonPanel1 = new CareSuiteButtonPanel();
            this.progressIndicatorPictureBox = new PictureBox();
            this.signInButton = new CareSuiteButton();
            this.workOfflineButton = new CareSuiteButton();
            this.serverConfigurationComboBox = new ComboBox();
            this.label1 = new Label();
            this.userNameTextBox = new TextBox();
            this.passwordTextBox = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.userCredentialPanel = new Panel();
            this.rememberSettingsCheckBox = new CareSuiteCheckBox();
            this.userGroupSelectionPanel = new Panel();
            this.errorMessagePanel = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.errorMessageLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.careSuiteButtonPanel1.SuspendLayout();
            ((ISupportInitialize)(this.progressIndicatorPictureBox)).BeginInit();
            this.userCredentialPanel.SuspendLayout();
            this.userGroupSelectionPanel.SuspendLayout();
            this.errorMessagePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.progressIndicatorPictureBox);
            this.careSuiteButtonPanel1.Controls.Add(this.signInButton);
            this.careSuiteButtonPanel1.Controls.Add(this.workOfflineButton);
            this.careSuiteButtonPanel1.Dock = DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new Point(0, 215);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new Size(393, 58);
            this.careSuiteButtonPanel1.TabIndex = 20;
            // 
            // progressIndicatorPictureBox
            // 
            this.progressIndicatorPictureBox.Anchor = AnchorStyles.Right;
            this.progressIndicatorPictureBox.Image = Properties.Resources.Progress;
            this.progressIndicatorPictureBox.Location = new Point(175, 21);
            this.progressIndicatorPictureBox.Name = "progressIndicatorPictureBox";
            this.progressIndicatorPictureBox.Size = new Size(16, 16);
            this.progressIndicatorPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.progressIndicatorPictureBox.TabIndex = 23;
            this.progressIndicatorPictureBox.TabStop = false;
            this.progressIndicatorPictureBox.Visible = false;
            // 
            // signInButton
            // 
            this.signInButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.signInButton.BackColor = Color.Transparent;
            this.signInButton.ImageDocked = true;
            this.signInButton.Location = new Point(197, 11);
            this.signInButton.Name = "signInButton";
            this.signInButton.Size = new Size(89, 35);
            this.signInButton.TabIndex = 21;
            this.signInButton.Text = "&Sign in";
            this.signInButton.UseVisualStyleBackColor = true;
            this.signInButton.Click += this.HandleSignInButtonClick;
            // 
            // workOfflineButton
            // 
            this.workOfflineButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.workOfflineButton.BackColor = Color.Transparent;
            this.workOfflineButton.DialogResult = DialogResult.Cancel;
            this.workOfflineButton.ImageDocked = true;
            this.workOfflineButton.Location = new Point(292, 11);
            this.workOfflineButton.Name = "workOfflineButton";
            this.workOfflineButton.Size = new Size(89, 35);
            this.workOfflineButton.TabIndex = 22;
            this.workOfflineButton.Text = "&Work offline";
            this.workOfflineButton.UseVisualStyleBackColor = true;
            // 
            // serverConfigurationComboBox
            // 
            this.serverConfigurationComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.serverConfigurationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.serverConfigurationComboBox.FormattingEnabled = true;
            this.serverConfigurationComboBox.Location = new Point(78, 22);
            this.serverConfigurationComboBox.Name = "serverConfigurationComboBox";
            this.serverConfigurationComboBox.Size = new Size(233, 21);
            this.serverConfigurationComboBox.TabIndex = 0;
            this.serverConfigurationComboBox.SelectedIndexChanged += this.HandleServerConfigurationComboBoxSelectedIndexChanged;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Sign in to:";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.userNameTextBox.Location = new Point(78, 11);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new Size(303, 20);
            this.userNameTextBox.TabIndex = 10;
            this.userNameTextBox.TextChanged += this.HandleUserCredentialInputControlValueChanged;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.passwordTextBox.Location = new Point(78, 37);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new Size(303, 20);
            this.passwordTextBox.TabIndex = 11;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.WordWrap = false;
            this.passwordTextBox.TextChanged += this.HandleUserCredentialInputControlValueChanged;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(11, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "User name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(16, 40);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Password:";
            // 
            // userCredentialPanel
            // 
            this.userCredentialPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.userCredentialPanel.Controls.Add(this.rememberSettingsCheckBox);
            this.userCredentialPanel.Controls.Add(this.label2);
            this.userCredentialPanel.Controls.Add(this.passwordTextBox);
            this.userCredentialPanel.Controls.Add(this.userNameTextBox);
            this.userCredentialPanel.Controls.Add(this.label3);
            this.userCredentialPanel.Location = new Point(0, 53);
            this.userCredentialPanel.Name = "userCredentialPanel";
            this.userCredentialPanel.Padding = new Padding(8);
            this.userCredentialPanel.Size = new Size(393, 92);
            this.userCredentialPanel.TabIndex = 10;
            // 
            // rememberSettingsCheckBox
            // 
            this.rememberSettingsCheckBox.AutoSize = true;
            this.rememberSettingsCheckBox.Location = new Point(78, 64);
            this.rememberSettingsCheckBox.Name = "rememberSettingsCheckBox";
            this.rememberSettingsCheckBox.Size = new Size(132, 17);
            this.rememberSettingsCheckBox.TabIndex = 12;
            this.rememberSettingsCheckBox.Text = "Remember my settings";
            this.rememberSettingsCheckBox.UseVisualStyleBackColor = true;
            this.rememberSettingsCheckBox.CheckedChanged += this.HandleRememberSettingsCheckBoxCheckedChanged;
            // 
            // userGroupSelectionPanel
            // 
            this.userGroupSelectionPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.userGroupSelectionPanel.Controls.Add(this.label1);
            this.userGroupSelectionPanel.Controls.Add(this.serverConfigurationComboBox);
            this.userGroupSelectionPanel.Dock = DockStyle.Top;
            this.userGroupSelectionPanel.Location = new Point(0, 0);
            this.userGroupSelectionPanel.Name = "userGroupSelectionPanel";
            this.userGroupSelectionPanel.Padding = new Padding(7, 20, 7, 7);
            this.userGroupSelectionPanel.Size = new Size(393, 53);
            this.userGroupSelectionPanel.TabIndex = 0;
            // 
            // errorMessagePanel
            // 
            this.errorMessagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.errorMessagePanel.AutoSize = true;
            this.errorMessagePanel.Controls.Add(this.tableLayoutPanel1);
            this.errorMessagePanel.Location = new Point(0, 140);
            this.errorMessagePanel.Name = "errorMessagePanel";
            this.errorMessagePanel.Padding = new Padding(7);
            this.errorMessagePanel.Size = new Size(393, 45);
            this.errorMessagePanel.TabIndex = 30;
            this.errorMessagePanel.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.errorMessageLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Location = new Point(14, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(367, 30);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.Anchor = AnchorStyles.Left;
            this.errorMessageLabel.AutoSize = true;
            this.errorMessageLabel.Location = new Point(63, 8);
            this.errorMessageLabel.Name = "errorMessageLabel";
            this.errorMessageLabel.Size = new Size(85, 13);
            this.errorMessageLabel.TabIndex = 0;
            this.errorMessageLabel.Text = "Could not sign in";
            this.errorMessageLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.None;
            this.pictureBox1.Image = Properties.Resources.warning;
            this.pictureBox1.Location = new Point(22, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // SignInView
            // 
            this.AcceptButton = this.signInButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.CancelButton = this.workOfflineButton;
            this.ClientSize = new Size(393, 273);
            this.Controls.Add(this.userCredentialPanel);
            this.Controls.Add(this.errorMessagePanel);
            this.Controls.Add(this.userGroupSelectionPanel);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignInView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sign In";
            this.TopMost = true;
            this.Load += this.HandleSignInViewLoad;
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.careSuiteButtonPanel1.PerformLayout();
            ((ISupportInitialize)(this.progressIndicatorPictureBox)).EndInit();
            this.userCredentialPanel.ResumeLayout(false);
            this.userCredentialPanel.PerformLayout();
            this.userGroupSelectionPanel.ResumeLayout(false);
            this.userGroupSelectionPanel.PerformLayout();
            this.errorMessagePanel.ResumeLayout(false);
            this.errorMessagePanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
