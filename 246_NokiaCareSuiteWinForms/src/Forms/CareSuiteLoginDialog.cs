/*
 * A modal login form that lets the user pick a server group, enter a user name and password, edit
 * proxy settings, work offline or quit. The constructors fill the group combo box from a
 * ServerConfiguration array. Each selection change runs OnSelectedIndexChanged, which enables or
 * disables the credential fields and the OK button and restores any stored credentials. Only the
 * OK button records a result in returnValue, so ShowDialog returns a LoginInfo only after OK and
 * null after Quit or Work offline. TranslateLoginException is a static helper that maps a login
 * exception to a title and a message.
 */
namespace Nokia.CareSuite.WinForms.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Net;
    using System.Security.Authentication;
    using System.Windows.Forms;

    using Nokia.CareSuite.Framework.Model;
    using Nokia.CareSuite.WinForms.Controls;
    using Nokia.CareSuite.WinForms.Model;
    using Nokia.CareSuite.WinForms.Properties;
    using Nokia.Enterprise.Repository;

    /// <summary>
    /// Required properties
    ///  * Server configuration
    ///  * Previous user name
    ///  * Previous server configuration name
    ///  * Application name
    /// 
    /// </summary>
    public class CareSuiteLoginDialog : CareSuiteForm
    {
        private IContainer components;
        private CareSuiteButton btnOK;
        private Label labelTitle;
        private CareSuiteButton btnQuit;
        private FlowLayoutPanel flowLayoutPanel1;
        private TextBox textBoxPassword;
        private TextBox textBoxUserName;
        private Label labelUserName;
        private Label labelPassword;
        private Label labelHelpText;
        private Label labelLoginGroup;
        private CareSuiteComboBox userGroupComboBox;
        private CareSuiteButtonPanel buttonPanel;
        private CareSuiteButton btnWorkOffline;
        private XEditorCheckBox cbRemeberCredentials;
        private PictureBox errorInformationPictureBox;
        private Label errorInformationLabel;
        private LinkLabel proxySettingsLink;
        private Panel errorInformationPanel;

        /// <summary>
        /// Set only by ButtonOkClick. It stays at its default (DialogResult.None) when the form is
        /// closed any other way, which makes the ShowDialog overloads return null.
        /// </summary>
        private DialogResult returnValue;
        /// <summary>
        /// Keeps the user name while a group without authentication is selected, so switching back
        /// to a group that needs it puts the name back in the box.
        /// </summary>
        private string strPreviousUserName;
        private ServerConfiguration[] serverConfigurations;

        /// <summary>
        /// Filled only by SetServerConfigurationAndCredentials and looked up by the selected
        /// configuration whenever the selection changes.
        /// </summary>
        private readonly Dictionary<ServerConfiguration, UserCredentials> credentials = new Dictionary<ServerConfiguration, UserCredentials>();

        /// <summary>
        /// Starts as an empty delegate so OnSelectedIndexChanged can raise it without a null check.
        /// </summary>
        private EventHandler<EventArgs> selectedServerConfigurationChanged = (o, e) => { };

        /// <summary>
        /// Initializes a new instance of the <see cref="CareSuiteLoginDialog"/> class.
        /// </summary>
        /// <param name="applicationName">Name of current application.</param>
        public CareSuiteLoginDialog(string applicationName)
        {
            this.InitializeComponent();

            // An unknown name keeps the designer title and a visible Work offline button. The four
            // known names change the title and hide the error panel, and two of them also hide
            // Work offline.
            switch (applicationName)
            {
                case "Nokia Software Updater Pro":
                    this.Text = Resources.LoginHeadingLabelTextNsuPro;
                    this.btnWorkOffline.Visible = false;
                    this.ErrorFieldVisible = false;
                    break;
                case "Multi Software Updater":
                    this.Text = Resources.LoginHeadingLabelTextMsu;
                    this.ErrorFieldVisible = false;
                    break;
                case "Product Support Tool for Store":
                    this.Text = Resources.LoginHeadingLabelTextPst;
                    this.ErrorFieldVisible = false;
                    break;
                case "Application Launcher":
                    this.Text = Resources.LoginHeadingLabelTextApplicationLauncher;
                    this.ErrorFieldVisible = false;
                    this.btnWorkOffline.Visible = false;
                    break;
            }

            this.labelHelpText.Text = Resources.LoginHelpText;
            this.btnQuit.Text = "&Quit";
            this.btnOK.Text = "&OK";
            this.btnWorkOffline.Text = "&Work offline";
            this.cbRemeberCredentials.Checked = true;

            // Set dialog results.
            this.btnQuit.Tag = DialogResult.Abort;
            this.btnOK.Tag = DialogResult.OK;
            this.btnWorkOffline.Tag = DialogResult.Ignore;
            // OK stays disabled until a group selection or typing in the user name box enables it.
            this.btnOK.Enabled = false;

            // Hook-up events
            this.btnOK.Click += this.ButtonOkClick;
            this.userGroupComboBox.SelectedIndexChanged += this.OnSelectedIndexChanged;

            this.textBoxUserName.Select();
            // Enter triggers OK and Escape triggers Quit.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnQuit;
        }

        public CareSuiteLoginDialog(ServerConfiguration[] serverConfs, string previousUserName, string previousUserGroup, string applicationName, Icon appIcon)
            : this(applicationName)
        {
            this.labelLoginGroup.Visible = true;
            this.userGroupComboBox.Visible = true;
            this.textBoxUserName.Text = previousUserName;
            // The previous name and the configurations must be stored before the loop below,
            // because setting SelectedItem raises OnSelectedIndexChanged, which reads both and
            // rewrites the user name box.
            this.strPreviousUserName = previousUserName;
            this.serverConfigurations = serverConfs;

            bool isPreviousUserGroupFound = false;

            if (this.serverConfigurations != null)
            {
                foreach (ServerConfiguration serverConfiguration in this.serverConfigurations)
                {
                    if (serverConfiguration != null)
                    {
                        this.userGroupComboBox.Items.Add(serverConfiguration.Name);
                        // Matching is case-sensitive here. The last matching entry ends up
                        // selected.
                        if (serverConfiguration.Name.Equals(previousUserGroup))
                        {
                            this.userGroupComboBox.SelectedItem = serverConfiguration.Name;
                            isPreviousUserGroupFound = true;
                        }
                    }
                }

                // If nothing matches, the first group is selected. That selection still runs
                // OnSelectedIndexChanged, which sets up the fields for it.
                if (!isPreviousUserGroupFound && this.userGroupComboBox.Items.Count > 0)
                {
                    this.userGroupComboBox.SelectedIndex = 0;
                }
            }

            this.Icon = appIcon;
        }

        public CareSuiteLoginDialog(ServerConfiguration[] serverConfs, string previousUserName, string previousUserGroup, string applicationName, Icon appIcon, ProxySettings proxyInfo)
            : this(serverConfs, previousUserName, previousUserGroup, applicationName,  appIcon)
        {
            this.ProxyInfo = proxyInfo;

            //// Show the hyperlink when proxy settings are given.
            if (this.ProxyInfo != null)
            {
                // The proxy link is shown only when proxy settings are given. A null value leaves
                // the link hidden as set in the designer.
                this.proxySettingsLink.Visible = true;
            }
        }

        public event EventHandler<EventArgs> SelectedServerConfigurationChanged
        {
            add { this.selectedServerConfigurationChanged += value; }
            remove { this.selectedServerConfigurationChanged -= value; }
        }

        public ProxySettings ProxyInfo { get; set; }

        public string ErrorFieldText
        {
            get { return this.errorInformationLabel.Text; }
            set { this.errorInformationLabel.Text = value; }
        }

        public bool ErrorFieldVisible
        {
            get { return this.errorInformationPanel.Visible; }
            set { this.errorInformationPanel.Visible = value; }
        }

        /// <summary>
        /// Returns the first non-null configuration whose name matches the combo box text, ignoring
        /// case. A null SelectedItem formats to an empty string. The result is null when the array
        /// is null or nothing matches.
        /// </summary>
        public ServerConfiguration SelectedServerConfiguration
        {
            get
            {
                if (this.serverConfigurations == null)
                {
                    return null;
                }

                foreach (var serverConfiguration in this.serverConfigurations.Where(serverConfiguration => serverConfiguration != null))
                {
                    if (string.Compare(serverConfiguration.Name, string.Format("{0}", this.userGroupComboBox.SelectedItem), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return serverConfiguration;
                    }
                }

                return null;
            }
        }

        public bool RememberCredentiials
        {
            get { return this.cbRemeberCredentials.Checked; }
            set { this.cbRemeberCredentials.Checked = value; }
        }

        /// <summary>
        /// Returns a two-element array, where index 0 is the title and index 1 is the message. The
        /// trust and proxy-authentication checks sit inside the WebException branch, so they only
        /// apply to types that derive from WebException. Any other WebException gets the
        /// network-error texts. Unmatched exception types show their own Message under the default
        /// title. A null argument matches no branch and fails when Message is read.
        /// </summary>
        public static string[] TranslateLoginException(Exception exception)
        {
            string[] answer = { string.Empty, string.Empty };

            if (exception is WebException)
            {
                // Check if trusted error occured.
                if (exception is TrustException)
                {
                    answer[0] = Resources.LoginError_Default_Title_Text;
                    answer[1] = Resources.LoginError_TrustedException_Message;
                    return answer;
                }

                // Check if proxy error
                if (exception is ProxyAuthenticationException)
                {
                    answer[0] = Resources.LoginError_Default_Title_Text;
                    answer[1] = Resources.LoginError_ProxyAuthenticationException_Message;
                    return answer;
                }

                answer[0] = Resources.LoginError_ServerConnection_Failed_Title_Text;
                answer[1] = Resources.LoginError_NetworkError_Failed_Message;
            }
            else if (exception is InvalidOperationException)
            {                
                answer[0] = Resources.LoginError_ServerConnection_Failed_Title_Text;
                answer[1] = Resources.LoginError_ServerConnection_Failed_Message;
            }
            else if (exception is AuthenticationException || exception is UnauthorizedAccessException)
            {                
                answer[0] = Resources.LoginError_Authentication_Failed_Title_Text;
                answer[1] = Resources.LoginError_Authentication_Failed_Message;                
            }
            else if (exception is MaintenanceBreakException)
            {
                answer[0] = Resources.LoginError_No_FIRE_Title_Text;
                answer[1] = Resources.LoginError_No_FIRE_Message;
            }
            else
            {
                answer[0] = Resources.LoginError_Default_Title_Text;
                answer[1] = exception.Message;                
            }

            return answer;
        }

        /// <summary>
        /// Builds the same result as ShowDialog from the current field values without showing the
        /// form. When no configuration is selected, or the selected one needs no authentication,
        /// the result is an empty login with blank user name and password.
        /// </summary>
        public LoginInfo GetLoginInfo()
        {
            LoginInfo loginInfo = new LoginInfo();
            if (this.SelectedServerConfiguration != null && this.SelectedServerConfiguration.AuthenticationRequired)
            {
                loginInfo.UserName = this.textBoxUserName.Text;
                loginInfo.Password = this.textBoxPassword.Text;
            }
            else
            {
                loginInfo.IsEmptyLogin = true;
                loginInfo.UserName = string.Empty;
                loginInfo.Password = string.Empty;
            }

            loginInfo.Proxy = this.ProxyInfo;
            loginInfo.ServerConfiguration = this.SelectedServerConfiguration;
            return loginInfo;
        }

        public LoginInfo ShowDialog(Form mainForm)
        {
            LoginInfo loginInfo = null;
            // Focus goes to the password box when the user name is already filled in, such as from
            // the previous session.
            if (this.textBoxUserName.Text != string.Empty)
            {
                this.textBoxPassword.Select();
            }

            base.ShowDialog(mainForm);
            // The result is non-null only when the OK button closed the form.
            if (this.returnValue == DialogResult.OK)
            {
                loginInfo = new LoginInfo();
                if (this.SelectedServerConfiguration != null && this.SelectedServerConfiguration.AuthenticationRequired)
                {
                    loginInfo.UserName = this.textBoxUserName.Text;
                    loginInfo.Password = this.textBoxPassword.Text;
                }
                else
                {
                    loginInfo.IsEmptyLogin = true;
                    loginInfo.UserName = string.Empty;
                    loginInfo.Password = string.Empty;
                }

                loginInfo.Proxy = this.ProxyInfo;
                loginInfo.ServerConfiguration = this.SelectedServerConfiguration;
            }

            return loginInfo;
        }

        /// <summary>
        /// This overload fills the same fields as ShowDialog(Form), except that Proxy is not set.
        /// </summary>
        public LoginInfo ShowDialog()
        {
            LoginInfo loginInfo = null;

            base.ShowDialog();

            if (this.returnValue == DialogResult.OK)
            {
                loginInfo = new LoginInfo();
                if (this.SelectedServerConfiguration != null && this.SelectedServerConfiguration.AuthenticationRequired)
                {
                    loginInfo.UserName = this.textBoxUserName.Text;
                    loginInfo.Password = this.textBoxPassword.Text;
                }
                else
                {
                    loginInfo.IsEmptyLogin = true;
                    loginInfo.UserName = string.Empty;
                    loginInfo.Password = string.Empty;
                }

                loginInfo.ServerConfiguration = this.SelectedServerConfiguration;
            }

            return loginInfo;
        }

        /// <summary>
        /// Compares each item's ToString with the given name. If no item matches, the selection is
        /// left unchanged. A change in selection raises OnSelectedIndexChanged.
        /// </summary>
        public void SetSelectedConfiguration(string previousUserGroup)
        {
            foreach (object item in this.userGroupComboBox.Items)
            {
                if (item.ToString() == previousUserGroup)
                {
                    this.userGroupComboBox.SelectedItem = item;
                }
            }
        }

        public void SetCredentials(string login, string password)
        {
            this.textBoxUserName.Text = login;
            this.textBoxPassword.Text = password;
            // OK is enabled when the selected group needs no authentication, or when a login name
            // is given. For example, SetCredentials("", "x") on a group that needs authentication
            // leaves OK disabled.
            this.btnOK.Enabled = !this.SelectedServerConfiguration.AuthenticationRequired ||
                                 !string.IsNullOrEmpty(login);
        }

        /// <summary>
        /// A null or empty dictionary changes nothing. Otherwise the serverConfigurations array
        /// must be non-null, have no null entries and hold at least one item, since its Length,
        /// names and first element are read.
        /// </summary>
        public void SetServerConfigurationAndCredentials(Dictionary<ServerConfiguration, UserCredentials> credentialsDictionary)
        {
            if (credentialsDictionary != null && credentialsDictionary.Count > 0)
            {
                this.userGroupComboBox.Items.Clear();
                this.credentials.Clear();

                foreach (var credentialPair in credentialsDictionary)
                {
                    for (int j = 0; j < this.serverConfigurations.Length; j++)
                    {
                        // Replaces the array entry with the dictionary key that has the same name.
                        // This way the instance that SelectedServerConfiguration later returns is
                        // the same one used as the key in credentials. Keys with no matching name
                        // are dropped.
                        if (this.serverConfigurations[j].Name == credentialPair.Key.Name)
                        {
                            this.serverConfigurations[j] = credentialPair.Key;
                            this.credentials.Add(credentialPair.Key, credentialPair.Value);
                            break;
                        }
                    }
                }

                // The combo box is refilled with the configuration objects themselves, and the
                // first one is selected. That selection raises OnSelectedIndexChanged, which
                // applies its stored credentials.
                this.userGroupComboBox.Items.AddRange(this.serverConfigurations);
                this.userGroupComboBox.SelectedItem = this.serverConfigurations[0];
            }
        }

        /// <summary>
        /// Disposes the designer container before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is fixed: the minimum and maximum sizes are equal and the border is FixedSingle.
        /// The buttons flow right to left, so Quit sits at the right edge. The error panel and
        /// proxy link start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPanel = new CareSuiteButtonPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnQuit = new CareSuiteButton();
            this.btnWorkOffline = new CareSuiteButton();
            this.btnOK = new CareSuiteButton();
            this.labelTitle = new Label();
            this.labelHelpText = new Label();
            this.textBoxPassword = new TextBox();
            this.labelLoginGroup = new Label();
            this.textBoxUserName = new TextBox();
            this.userGroupComboBox = new CareSuiteComboBox();
            this.labelPassword = new Label();
            this.cbRemeberCredentials = new XEditorCheckBox();
            this.labelUserName = new Label();
            this.errorInformationLabel = new Label();
            this.errorInformationPictureBox = new PictureBox();
            this.proxySettingsLink = new LinkLabel();
            this.errorInformationPanel = new Panel();
            this.buttonPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorInformationPictureBox)).BeginInit();
            this.errorInformationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.flowLayoutPanel1);
            this.buttonPanel.Location = new Point(0, 247);
            this.buttonPanel.Margin = new Padding(0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new Size(384, 84);
            this.buttonPanel.TabIndex = 9;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BackColor = Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.btnQuit);
            this.flowLayoutPanel1.Controls.Add(this.btnWorkOffline);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(0, 15, 0, 0);
            this.flowLayoutPanel1.Size = new Size(384, 84);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnQuit
            // 
            this.btnQuit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnQuit.BackColor = Color.Transparent;
            this.btnQuit.DialogResult = DialogResult.Cancel;
            this.btnQuit.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.btnQuit.ForeColor = Color.FromArgb(((((17)))), ((((17)))), ((((17)))));
            this.btnQuit.Image = null;
            this.btnQuit.ImageAlign = ContentAlignment.MiddleCenter;
            this.btnQuit.Location = new Point(275, 15);
            this.btnQuit.Margin = new Padding(0, 0, 15, 0);
            this.btnQuit.MaximumSize = new Size(10000, 35);
            this.btnQuit.MinimumSize = new Size(94, 35);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new Size(94, 35);
            this.btnQuit.TabIndex = 1;
            this.btnQuit.Text = "button1";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += this.ButtonQuitClick;
            // 
            // btnWorkOffline
            // 
            this.btnWorkOffline.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnWorkOffline.BackColor = Color.Transparent;
            this.btnWorkOffline.DialogResult = DialogResult.Ignore;
            this.btnWorkOffline.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.btnWorkOffline.ForeColor = Color.FromArgb(((((17)))), ((((17)))), ((((17)))));
            this.btnWorkOffline.Image = null;
            this.btnWorkOffline.ImageAlign = ContentAlignment.MiddleCenter;
            this.btnWorkOffline.Location = new Point(151, 15);
            this.btnWorkOffline.Margin = new Padding(0, 0, 15, 0);
            this.btnWorkOffline.MaximumSize = new Size(10000, 35);
            this.btnWorkOffline.MinimumSize = new Size(94, 35);
            this.btnWorkOffline.Name = "btnWorkOffline";
            this.btnWorkOffline.Size = new Size(109, 35);
            this.btnWorkOffline.TabIndex = 2;
            this.btnWorkOffline.Text = "Work offline";
            this.btnWorkOffline.UseVisualStyleBackColor = true;
            this.btnWorkOffline.Click += this.ButtonWorkOffilneClick;
            // 
            // btnOK
            // 
            this.btnOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.btnOK.ForeColor = Color.FromArgb(((((17)))), ((((17)))), ((((17)))));
            this.btnOK.Image = null;
            this.btnOK.ImageAlign = ContentAlignment.MiddleCenter;
            this.btnOK.Location = new Point(57, 15);
            this.btnOK.Margin = new Padding(0);
            this.btnOK.MaximumSize = new Size(10000, 35);
            this.btnOK.MinimumSize = new Size(94, 35);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(94, 35);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "button2";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = Color.Transparent;
            this.labelTitle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.labelTitle.Location = new Point(63, 23);
            this.labelTitle.Margin = new Padding(40, 15, 40, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(41, 15);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Login:";
            // 
            // labelHelpText
            // 
            this.labelHelpText.BackColor = Color.Transparent;
            this.labelHelpText.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.labelHelpText.Location = new Point(119, 21);
            this.labelHelpText.Margin = new Padding(0, 15, 10, 10);
            this.labelHelpText.MaximumSize = new Size(265, 84);
            this.labelHelpText.Name = "labelHelpText";
            this.labelHelpText.Size = new Size(253, 41);
            this.labelHelpText.TabIndex = 2;
            this.labelHelpText.Text = "Information text";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.BackColor = Color.White;
            this.textBoxPassword.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.textBoxPassword.Location = new Point(119, 137);
            this.textBoxPassword.Margin = new Padding(0, 0, 85, 15);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(186, 21);
            this.textBoxPassword.TabIndex = 6;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // labelLoginGroup
            // 
            this.labelLoginGroup.AutoSize = true;
            this.labelLoginGroup.BackColor = Color.Transparent;
            this.labelLoginGroup.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.labelLoginGroup.Location = new Point(24, 72);
            this.labelLoginGroup.Margin = new Padding(40, 0, 0, 0);
            this.labelLoginGroup.Name = "labelLoginGroup";
            this.labelLoginGroup.Size = new Size(78, 15);
            this.labelLoginGroup.TabIndex = 7;
            this.labelLoginGroup.Text = "&Login Group:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.BackColor = Color.White;
            this.textBoxUserName.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.textBoxUserName.Location = new Point(119, 102);
            this.textBoxUserName.Margin = new Padding(0, 0, 85, 15);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new Size(186, 21);
            this.textBoxUserName.TabIndex = 4;
            // 
            // userGroupComboBox
            // 
            this.userGroupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.userGroupComboBox.FlatStyle = FlatStyle.System;
            this.userGroupComboBox.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.userGroupComboBox.FormattingEnabled = true;
            this.userGroupComboBox.Location = new Point(119, 69);
            this.userGroupComboBox.Margin = new Padding(0, 0, 80, 15);
            this.userGroupComboBox.Name = "userGroupComboBox";
            this.userGroupComboBox.Size = new Size(186, 23);
            this.userGroupComboBox.TabIndex = 8;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = Color.Transparent;
            this.labelPassword.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.labelPassword.Location = new Point(33, 140);
            this.labelPassword.Margin = new Padding(40, 0, 0, 0);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(68, 15);
            this.labelPassword.TabIndex = 5;
            this.labelPassword.Text = "&Password:";
            // 
            // cbRemeberCredentials
            // 
            this.cbRemeberCredentials.AutoSize = true;
            this.cbRemeberCredentials.Location = new Point(122, 165);
            this.cbRemeberCredentials.Name = "cbRemeberCredentials";
            this.cbRemeberCredentials.Size = new Size(132, 17);
            this.cbRemeberCredentials.TabIndex = 10;
            this.cbRemeberCredentials.TabStop = false;
            this.cbRemeberCredentials.Text = "Remember my settings";
            this.cbRemeberCredentials.UseVisualStyleBackColor = true;
            this.cbRemeberCredentials.XEditorValue = false;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = Color.Transparent;
            this.labelUserName.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.labelUserName.Location = new Point(32, 105);
            this.labelUserName.Margin = new Padding(40, 0, 0, 10);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new Size(69, 15);
            this.labelUserName.TabIndex = 3;
            this.labelUserName.Text = "&Username:";
            // 
            // errorInformationLabel
            // 
            this.errorInformationLabel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.errorInformationLabel.Location = new Point(31, 2);
            this.errorInformationLabel.Name = "errorInformationLabel";
            this.errorInformationLabel.Size = new Size(302, 50);
            this.errorInformationLabel.TabIndex = 1;
            this.errorInformationLabel.Text = "label1";
            // 
            // errorInformationPictureBox
            // 
            this.errorInformationPictureBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.errorInformationPictureBox.BackgroundImageLayout = ImageLayout.Center;
            this.errorInformationPictureBox.ErrorImage = Resources.warning;
            this.errorInformationPictureBox.Image = Resources.warning;
            this.errorInformationPictureBox.InitialImage = Resources.warning;
            this.errorInformationPictureBox.Location = new Point(5, 3);
            this.errorInformationPictureBox.Name = "errorInformationPictureBox";
            this.errorInformationPictureBox.Size = new Size(20, 21);
            this.errorInformationPictureBox.TabIndex = 0;
            this.errorInformationPictureBox.TabStop = false;
            // 
            // proxySettingsLink
            // 
            this.proxySettingsLink.AutoSize = true;
            this.proxySettingsLink.Location = new Point(28, 169);
            this.proxySettingsLink.Name = "proxySettingsLink";
            this.proxySettingsLink.Padding = new Padding(0, 0, 0, 2);
            this.proxySettingsLink.Size = new Size(72, 15);
            this.proxySettingsLink.TabIndex = 12;
            this.proxySettingsLink.TabStop = true;
            this.proxySettingsLink.Text = "Proxy settings";
            this.proxySettingsLink.Visible = false;
            this.proxySettingsLink.LinkClicked += this.ProxySettingsLink_LinkClicked;
            // 
            // errorInformationPanel
            // 
            this.errorInformationPanel.Controls.Add(this.errorInformationPictureBox);
            this.errorInformationPanel.Controls.Add(this.errorInformationLabel);
            this.errorInformationPanel.Location = new Point(26, 187);
            this.errorInformationPanel.Name = "errorInformationPanel";
            this.errorInformationPanel.Size = new Size(336, 57);
            this.errorInformationPanel.TabIndex = 13;
            this.errorInformationPanel.Visible = false;
            // 
            // CareSuiteLoginDialog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.CancelButton = this.btnQuit;
            this.ClientSize = new Size(381, 328);
            this.Controls.Add(this.errorInformationPanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.proxySettingsLink);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.cbRemeberCredentials);
            this.Controls.Add(this.userGroupComboBox);
            this.Controls.Add(this.labelHelpText);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelLoginGroup);
            this.Controls.Add(this.labelUserName);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(387, 360);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(387, 360);
            this.Name = "CareSuiteLoginDialog";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LoginDialog";
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorInformationPictureBox)).EndInit();
            this.errorInformationPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only the OK button is wired to this handler. It copies the DialogResult stored in the
        /// button's Tag into returnValue and closes the form.
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e)
        {            
            var button = sender as CareSuiteButton;
            if (button != null && button.Tag != null && button.Tag is DialogResult)
            {
                // Store the return value.
                this.returnValue = (DialogResult)button.Tag;

                // Close the form
                this.Close();
            }
        }

        /// <summary>
        /// Finds the configuration whose name exactly equals the selected item's text and switches
        /// the credential fields on or off for it. It then applies any stored credentials for the
        /// selection and raises SelectedServerConfigurationChanged.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.serverConfigurations != null && this.userGroupComboBox.SelectedItem != null)
            {
                foreach (ServerConfiguration serverConfiguration in this.serverConfigurations)
                {
                    if (serverConfiguration != null && this.userGroupComboBox.SelectedItem.ToString().Equals(serverConfiguration.Name))
                    {
                        if (serverConfiguration.AuthenticationRequired)
                        {
                            // Clearing the box and then subscribing before restoring the previous
                            // name makes the TextChanged handler run on that restore. OK is then
                            // enabled exactly when the restored name is non-empty.
                            this.btnOK.Enabled = false;
                            this.textBoxUserName.Text = string.Empty;
                            this.textBoxUserName.TextChanged -= this.TextBoxUserName_TextChanged;
                            this.textBoxUserName.TextChanged += this.TextBoxUserName_TextChanged;
                            this.labelUserName.Enabled = true;
                            this.labelPassword.Enabled = true;
                            this.textBoxUserName.Enabled = true;
                            this.textBoxPassword.Enabled = true;
                            this.textBoxUserName.Text = this.strPreviousUserName;
                            this.textBoxUserName.Select();
                            this.textBoxPassword.Text = string.Empty;
                        }
                        else
                        {
                            this.btnOK.Enabled = true;
                            this.textBoxUserName.TextChanged -= this.TextBoxUserName_TextChanged;
                            this.labelUserName.Enabled = false;
                            this.labelPassword.Enabled = false;
                            this.textBoxUserName.Enabled = false;
                            this.textBoxPassword.Enabled = false;
                            // The typed name is saved before the boxes are cleared, so it can come
                            // back when an authenticating group is selected again.
                            this.strPreviousUserName = this.textBoxUserName.Text;
                            this.textBoxUserName.Text = string.Empty;
                            this.textBoxPassword.Text = string.Empty;
                        }

                        break;
                    }
                }
            }

            // Stored credentials override the fields that were just reset. SetCredentials then
            // recomputes whether OK is enabled.
            if (this.credentials.ContainsKey(this.SelectedServerConfiguration))
            {
                this.SetCredentials(this.credentials[this.SelectedServerConfiguration].UserName, this.credentials[this.SelectedServerConfiguration].UserPassword);
            }

            this.selectedServerConfigurationChanged(this, EventArgs.Empty);
        }

        private void TextBoxUserName_TextChanged(object sender, EventArgs e)
        {
            // OK follows the user name box: any non-empty text enables it, and an empty box
            // disables it. The password is not checked.
            this.btnOK.Enabled = !string.IsNullOrEmpty(this.textBoxUserName.Text);
        }

        private void ButtonWorkOffilneClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form but leaves returnValue unset, so
            // ShowDialog returns null.
            this.DialogResult = DialogResult.Ignore;
        }

        private void ButtonQuitClick(object sender, EventArgs e)
        {
            // Quit also leaves returnValue unset, so ShowDialog returns null.
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void ProxySettingsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CareSuiteProxySettingsDialog proxySettingsDialog = new CareSuiteProxySettingsDialog(this.ProxyInfo);
            ProxySettings newProxySettings = proxySettingsDialog.ShowDialog(this);
            // A null result from the proxy dialog keeps the current settings. Otherwise the new
            // settings replace them and are passed on in the next LoginInfo.
            if (newProxySettings != null)
            {
                this.ProxyInfo = newProxySettings;
            }
        }
    }
}
