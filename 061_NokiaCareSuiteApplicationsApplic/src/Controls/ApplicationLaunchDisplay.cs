/*
 * Shows one launchable application as a row with its icon, friendly name, version line and a
 * sign-out link, all filled from the ApplicationSoftwareInfo given to the constructor. The icon
 * and name are set once, at construction. RefreshUI only rewrites the version line, so later
 * changes to the info's version or shortcut validity become visible through it. The sign-out link
 * starts hidden and SetCredentialStatus shows or hides it. Clicking it raises CommandExecuted with
 * a SignOut command and leaves the actual sign-out to the listener.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;

    /// <summary>
    /// Control representing an application to be launched.
    /// </summary>
    public class ApplicationLaunchDisplay : UserControl, IApplicationLaunchDisplay
    {
        /// <summary>
        /// Information about an application to display.
        /// </summary>
        private readonly ApplicationSoftwareInfo applicationInfo;

        /// <summary>
        /// Event to be raised when the item needs to perform a command.
        /// </summary>
        public event EventHandler<UpdateCommandEventArgs> CommandExecuted;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationLaunchDisplay"/> class.
        /// </summary>
        /// <param name="applicationInfo">
        /// Information about the application to be displayed.
        /// </param>
        public ApplicationLaunchDisplay(ApplicationSoftwareInfo applicationInfo)
        {
            // Checked before InitializeComponent, so a null argument throws before any child
            // controls are created.
            if (applicationInfo == null)
            {
                throw new ArgumentNullException("applicationInfo");
            }

            InitializeComponent();
            // Must be assigned before SetApplicationInfoToUI runs, because that method reads every
            // displayed value from this field.
            this.applicationInfo = applicationInfo;
            SetApplicationInfoToUI();
        }

        /// <summary>
        /// Gets the application info which is associated with this control.
        /// </summary>
        public ApplicationSoftwareInfo ApplicationInfo
        {
            get
            {
                return this.applicationInfo;
            }
        }

        /// <summary>
        /// Sets the credential status UI
        /// </summary>
        /// <param name="status">
        /// The credential status
        /// </param>
        public void SetCredentialStatus(CredentialStatus status)
        {
            // Any other status value leaves the link's visibility as it was; the designer code
            // starts it hidden.
            if (status == CredentialStatus.Invalidated)
            {
                this.signOutLinkLabel.Visible = false;
            }
            else if (status == CredentialStatus.Saved)
            {
                this.signOutLinkLabel.Visible = true;
            }
        }

        /// <summary>
        /// Refreshes control's display
        /// </summary>
        public void RefreshUI()
        {
            this.SetVersionInfoToUI();
        }

        /// <summary>
        /// Sets the application info to ApplicationLauncher's UI.
        /// </summary>
        private void SetApplicationInfoToUI()
        {
            Image newIcon = this.applicationInfo.Icon;
            if (newIcon != null)
            {
                // Example: a 32x32 icon in the 36x36 box is shown centred at its own size, while a
                // 48x48 icon is scaled down by Zoom, keeping its aspect ratio. A null icon keeps
                // the designer's size mode and leaves the box empty.
                if (this.applicationIconPictureBox.Height >= newIcon.Height
                    && this.applicationIconPictureBox.Width >= newIcon.Width)
                {
                    this.applicationIconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                }
                else
                {
                    this.applicationIconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }

            this.applicationIconPictureBox.Image = newIcon;
            this.applicationNameLabel.Text = this.applicationInfo.FriendlyName;
            this.SetVersionInfoToUI();
        }

        /// <summary>
        /// Sets version info into the applicationVersionLabel
        /// </summary>
        private void SetVersionInfoToUI()
        {
            // An invalid shortcut replaces the version text with a resource message, so no version
            // is shown for it.
            this.applicationVersionLabel.Text = this.applicationInfo.IsShortcutValid
                ? string.Format(Resources.ApplicationVersionLabel_TextFormat, this.applicationInfo.Version)
                : Resources.ApplicationInfo_ShortcutNotValid;
        }

        /// <summary>
        /// Notifies the parent control that sign out command has been selected by user.
        /// </summary>
        /// <param name="sender">
        /// Object sending the event.
        /// </param>
        /// <param name="e">
        /// Event arguments associated with the event.
        /// </param>
        private void HandleSignOutLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The delegate is copied first so that a handler removed between the null check and
            // the call cannot cause a call through null.
            var handler = this.CommandExecuted;
            if (handler != null)
            {
                // The control itself is the sender, so a listener can read ApplicationInfo to know
                // which application the sign-out is for.
                handler(this, new UpdateCommandEventArgs(UpdateCommand.SignOut));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.mainLayoutPanel = new TableLayoutPanel();
            this.applicationVersionLabel = new Label();
            this.applicationIconPictureBox = new PictureBox();
            this.applicationNameLabel = new Label();
            this.commandPanel = new FlowLayoutPanel();
            this.signOutLinkLabel = new LinkLabel();
            this.bottomSeparator = new Separator();
            this.mainLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applicationIconPictureBox)).BeginInit();
            this.commandPanel.SuspendLayout();
            this.SuspendLayout();

            // mainLayoutPanel
            this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
            this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.mainLayoutPanel.Controls.Add(this.applicationVersionLabel, 1, 1);
            this.mainLayoutPanel.Controls.Add(this.applicationIconPictureBox, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.applicationNameLabel, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.commandPanel, 2, 0);
            this.mainLayoutPanel.Dock = DockStyle.Fill;
            this.mainLayoutPanel.Location = new Point(0, 0);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.Padding = new Padding(6, 3, 6, 3);
            this.mainLayoutPanel.RowCount = 2;
            this.mainLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainLayoutPanel.Size = new Size(300, 44);
            this.mainLayoutPanel.TabIndex = 0;
            this.mainLayoutPanel.TabStop = true;

            // applicationVersionLabel
            this.applicationVersionLabel.AutoSize = true;
            this.applicationVersionLabel.Location = new Point(48, 17);
            this.applicationVersionLabel.Margin = new Padding(0);
            this.applicationVersionLabel.Name = "applicationVersionLabel";
            this.applicationVersionLabel.Size = new Size(144, 13);
            this.applicationVersionLabel.TabIndex = 2;
            this.applicationVersionLabel.Text = "Version $(ApplicationVersion)";

            // applicationIconPictureBox
            this.applicationIconPictureBox.BackColor = Color.Transparent;
            this.applicationIconPictureBox.ErrorImage = null;
            this.applicationIconPictureBox.InitialImage = null;
            this.applicationIconPictureBox.Location = new Point(6, 3);
            this.applicationIconPictureBox.Margin = new Padding(0, 0, 3, 0);
            this.applicationIconPictureBox.Name = "applicationIconPictureBox";
            this.mainLayoutPanel.SetRowSpan(this.applicationIconPictureBox, 2);
            this.applicationIconPictureBox.Size = new Size(36, 36);
            this.applicationIconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.applicationIconPictureBox.TabIndex = 0;
            this.applicationIconPictureBox.TabStop = false;

            // applicationNameLabel
            this.applicationNameLabel.AutoEllipsis = true;
            this.applicationNameLabel.Dock = DockStyle.Fill;
            this.applicationNameLabel.Location = new Point(48, 3);
            this.applicationNameLabel.Margin = new Padding(0);
            this.applicationNameLabel.Name = "applicationNameLabel";
            this.applicationNameLabel.Size = new Size(194, 14);
            this.applicationNameLabel.TabIndex = 0;
            this.applicationNameLabel.Text = "$(ApplicationName)";

            // commandPanel
            this.commandPanel.AutoSize = true;
            this.commandPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.commandPanel.Controls.Add(this.signOutLinkLabel);
            this.commandPanel.Dock = DockStyle.Right;
            this.commandPanel.FlowDirection = FlowDirection.TopDown;
            this.commandPanel.Location = new Point(248, 3);
            this.commandPanel.Margin = new Padding(6, 0, 0, 0);
            this.commandPanel.Name = "commandPanel";
            this.mainLayoutPanel.SetRowSpan(this.commandPanel, 2);
            this.commandPanel.Size = new Size(46, 38);
            this.commandPanel.TabIndex = 4;

            // signOutLinkLabel
            this.signOutLinkLabel.AutoSize = true;
            this.signOutLinkLabel.BackColor = Color.Transparent;
            this.signOutLinkLabel.DisabledLinkColor = Color.FromArgb(83, 130, 150);
            this.signOutLinkLabel.ForeColor = Color.FromArgb(83, 130, 150);
            this.signOutLinkLabel.ImeMode = ImeMode.NoControl;
            this.signOutLinkLabel.LinkColor = Color.FromArgb(83, 130, 150);
            this.signOutLinkLabel.Location = new Point(0, 0);
            this.signOutLinkLabel.Margin = new Padding(0);
            this.signOutLinkLabel.Name = "signOutLinkLabel";
            this.signOutLinkLabel.RightToLeft = RightToLeft.No;
            this.signOutLinkLabel.Size = new Size(46, 13);
            this.signOutLinkLabel.TabIndex = 4;
            this.signOutLinkLabel.TabStop = true;
            this.signOutLinkLabel.Text = "Sign out";
            this.signOutLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.signOutLinkLabel.Visible = false;
            this.signOutLinkLabel.VisitedLinkColor = Color.FromArgb(83, 130, 150);
            this.signOutLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HandleSignOutLinkClicked);

            // separator
            this.bottomSeparator.Dock = DockStyle.Bottom;
            this.bottomSeparator.Location = new Point(0, 44);
            this.bottomSeparator.Name = "bottomSeparator";
            this.bottomSeparator.Size = new Size(300, 2);
            this.bottomSeparator.TabIndex = 1;
            this.bottomSeparator.Text = "separator1";

            // ApplicationLaunchDisplay
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.mainLayoutPanel);
            this.Controls.Add(this.bottomSeparator);
            this.MinimumSize = new Size(300, 43);
            this.Name = "ApplicationLaunchDisplay";
            this.Size = new Size(300, 46);
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applicationIconPictureBox)).EndInit();
            this.commandPanel.ResumeLayout(false);
            this.commandPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Instance of UI control for the item
        /// </summary>
        private TableLayoutPanel mainLayoutPanel;

        /// <summary>
        /// The application version information label.
        /// </summary>
        private Label applicationVersionLabel;

        /// <summary>
        /// The application name label.
        /// </summary>
        private Label applicationNameLabel;

        /// <summary>
        /// The application icon picture box.
        /// </summary>
        private PictureBox applicationIconPictureBox;

        /// <summary>
        /// Command panel containing all commands to be executed later.
        /// </summary>
        private FlowLayoutPanel commandPanel;

        /// <summary>
        /// Link control for SignOut command
        /// </summary>
        private LinkLabel signOutLinkLabel;

        /// <summary>
        /// Separator UI control for the item.
        /// </summary>
        private Separator bottomSeparator;

        #endregion

    }
}
