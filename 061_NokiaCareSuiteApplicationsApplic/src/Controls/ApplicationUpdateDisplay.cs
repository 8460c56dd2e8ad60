/*
 * Shows one application's icon, name and version, and reflects the update state that its owner
 * reports. The owner calls SetUpdateStatus from any thread; it moves the call to the UI thread and
 * then updates the command link, the status link and the progress bar in turn. SetCredentialStatus
 * shows or hides the sign-out link. Clicks on the command link or the sign-out link raise
 * CommandExecuted with an UpdateCommand. A click on the status link opens a dialog for the
 * exception stored in that label's Tag.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
using Nokia.CareSuite.UI.Controls;
using Properties = Nokia.CareSuite.Applications.ApplicationLauncher.Properties;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    public class ApplicationUpdateDisplay : UserControl, IApplicationUpdateDisplay
    {
        #region Constructor
        /// <summary>
        /// Both argument checks run before InitializeComponent, so no controls are created for bad
        /// input. The property is assigned before SetApplicationUpdateInfoToUI because that method
        /// and the status setters read it.
        /// </summary>
        public ApplicationUpdateDisplay(ApplicationUpdateInfo applicationUpdateInfo)
        {
            if (applicationUpdateInfo == null)
            {
                throw new ArgumentNullException("applicationUpdateInfo");
            }

            if (applicationUpdateInfo.ApplicationInfo == null)
            {
                throw new ArgumentException("applicationUpdateInfo");
            }

            InitializeComponent();

            ApplicationUpdateInfo = applicationUpdateInfo;

            SetApplicationUpdateInfoToUI();
            // NotStarted reaches only default branches: the status text is empty and black, the
            // progress bar is hidden in the Optional state, and only the check-for-updates link is
            // offered.
            SetUpdateStatus(UpdateStatus.NotStarted, UpdateCommand.CheckForUpdates);
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Raised on the UI thread by the link click handlers, so subscribers may touch controls
        /// directly.
        /// </summary>
        public event EventHandler<UpdateCommandEventArgs> CommandExecuted;
        #endregion Events

        #region Properties
        public ApplicationUpdateInfo ApplicationUpdateInfo { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Invoke is synchronous, so a worker thread that calls this waits until the UI thread has
        /// applied the state. Leaving updateCommand at None hides the command link.
        /// </summary>
        public void SetUpdateStatus(UpdateStatus updateStatus, UpdateCommand updateCommand = UpdateCommand.None, int progressPercentage = 0, String message = null, Exception error = null)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<UpdateStatus, UpdateCommand, int, String, Exception>(SetUpdateStatus), updateStatus, updateCommand, progressPercentage, message, error);

                return;
            }

            // Clamping keeps both progressBar.Value and the formatted percentage in 0..100: 130
            // becomes 100 and -5 becomes 0.
            if (progressPercentage < 0)
            {
                progressPercentage = 0;
            }
            else if (progressPercentage > 100)
            {
                progressPercentage = 100;
            }

            // The command link is always updated. The other two setters return early on
            // DownloadCanceling, so during a pending cancel only the command link changes.
            SetCommandLinkLabelState(updateCommand);
            SetStatusLinkLabelState(updateStatus, progressPercentage, message, error);
            SetProgressBarState(updateStatus, progressPercentage);
        }

        /// <summary>
        /// Statuses other than the two below leave the link as it is. There is no InvokeRequired
        /// check, so callers need to be on the UI thread.
        /// </summary>
        public void SetCredentialStatus(CredentialStatus credentialStatus)
        {
            switch (credentialStatus)
            {

            case CredentialStatus.Invalidated:
                signOutLinkLabel.Visible = false;
                break;

            case CredentialStatus.Saved:
                signOutLinkLabel.Visible = true;
                break;
            }
        }

        /// <summary>
        /// Re-reads only ApplicationInfo.Version. The icon and the name stay as they were set at
        /// construction.
        /// </summary>
        public void RefreshUI()
        {
            VersionInfoToUI();
        }

        void SetProgressBarState(UpdateStatus status, int progressPercentage = 0)
        {
            var keepCurrentState = false;

            switch (status)
            {

            case UpdateStatus.DownloadError:
            case UpdateStatus.InstallError:
                progressBar.ProgressBarState = ProgressBarState.Faulted;
                break;

            case UpdateStatus.DownloadCompleted:
            case UpdateStatus.InstallCompleted:
                progressBar.ProgressBarState = ProgressBarState.Completed;
                break;

            // Returning early here leaves the bar's state, value and visibility exactly as the
            // previous status set them.
            case UpdateStatus.DownloadCanceling:
                keepCurrentState = true;
                break;

            default:
                progressBar.ProgressBarState = ProgressBarState.Normal;
                break;
            }

            if (keepCurrentState)
            {
                return;
            }

            // Terminal statuses force a full bar. For example, DownloadError at 40% draws 100% in
            // the Error state.
            var isProgressCompleted = new[] { UpdateStatus.DownloadCompleted, UpdateStatus.DownloadError, UpdateStatus.InstallCompleted, UpdateStatus.InstallError }.Contains(status);

            if (isProgressCompleted)
            {
                progressPercentage = 100;
            }

            progressBar.Value = progressPercentage;
            // Value is set even when the bar is then hidden. Statuses such as UpToDate or
            // CheckingForUpdates hide it.
            progressBar.Visible =
                new[] 
                {
                    UpdateStatus.DownloadProgress,
                    UpdateStatus.DownloadCompleted,
                    UpdateStatus.DownloadError,
                    UpdateStatus.InstallProgress,
                    UpdateStatus.InstallCompleted,
                    UpdateStatus.InstallError
                }.Contains(status);
        }

        void SetStatusLinkLabelState(UpdateStatus status, int progressPercentage, String message, Exception error)
        {
            var keepCurrentState = false;
            var	text = String.Empty;
            Color color;

            // Statuses without a case, such as NotStarted, keep the empty text.
            switch (status)
            {

            case UpdateStatus.CheckForUpdatesError:
                text = Properties.Resources.StatusLinkLabel_Text_CheckForUpdatesError;
                break;

            case UpdateStatus.CheckingForUpdates:
                text = Properties.Resources.StatusLinkLabel_Text_CheckingForUpdates;
                break;

            case UpdateStatus.DownloadCanceled:
                text = Properties.Resources.StatusLinkLabel_Text_DownloadCanceled;
                break;

            case UpdateStatus.DownloadCompleted:
                text = Properties.Resources.StatusLinkLabel_Text_DownloadCompleted;
                break;

            case UpdateStatus.DownloadError:
                text = Properties.Resources.StatusLinkLabel_Text_DownloadError;
                break;

            case UpdateStatus.DownloadProgress:
                text = string.Format(Properties.Resources.StatusLinkLabel_TextFormat_DownloadProgress, progressPercentage);
                break;

            case UpdateStatus.InstallCompleted:
                text = Properties.Resources.StatusLinkLabel_Text_InstallationCompleted;
                break;

            case UpdateStatus.InstallError:
                text = Properties.Resources.StatusLinkLabel_Text_InstallationError;
                break;

            case UpdateStatus.InstallProgress:
                text = string.Format(Properties.Resources.StatusLinkLabel_TextFormat_InstallationProgress, progressPercentage);
                break;

            case UpdateStatus.NotAvailable:
                text = Properties.Resources.StatusLinkLabel_Text_NotAvailable;
                break;

            case UpdateStatus.OutOfDate:
                // Shows the version of the available installation packet, not the installed
                // version shown in the version label.
                text = String.Format(Properties.Resources.StatusLinkLabel_TextFormat_OutOfDate, ApplicationUpdateInfo.InstallationPacket.Version);
                break;

            case UpdateStatus.UpToDate:
                text = Properties.Resources.StatusLinkLabel_Text_UpToDate;
                break;

            case UpdateStatus.DownloadCanceling:
                keepCurrentState = true;
                break;

            }

            if (keepCurrentState)
            {
                return;
            }

            // A message is merged through a format resource even when the status text is empty.
            if (message != null)
            {
                text = String.Format(Properties.Resources.StatusLinkLabel_TextFormat_StatusWithMessage, text, message);
            }

            // The tooltip repeats the full text because the label uses AutoEllipsis and may cut
            // off long text.
            toolTip.SetToolTip(statusLinkLabel, text);

            statusLinkLabel.Text = text;
            // An empty LinkArea makes the label unclickable. When there is an error, the whole
            // text becomes the link, so the status click handler only runs with a non-null Tag.
            statusLinkLabel.LinkArea = (error == null) ? new LinkArea() : new LinkArea(0, text.Length);			

            // The Tag is overwritten on every update that is not DownloadCanceling, so a later
            // status without an error clears the old error.
            statusLinkLabel.Tag = error;

            switch (status)
            {
            case UpdateStatus.DownloadError:
            case UpdateStatus.InstallError:
            case UpdateStatus.OutOfDate:
            case UpdateStatus.NotAvailable:
            case UpdateStatus.CheckForUpdatesError:
                color = Color.Red;
                break;

            case UpdateStatus.DownloadCompleted:
            case UpdateStatus.InstallCompleted:
            case UpdateStatus.UpToDate:
                color = Color.Green;
                break;

            default:
                color = Color.Black;
                break;
            }

            // All four colours are set to one value, so the text does not change colour when
            // hovered or visited. This replaces the colour set in the designer.
            statusLinkLabel.ForeColor = statusLinkLabel.LinkColor = statusLinkLabel.ActiveLinkColor = statusLinkLabel.VisitedLinkColor = color;			
        }

        /// <summary>
        /// The command is stored in the Tag so that HandleCommandLinkClicked reports whichever
        /// command is currently shown. None, or any value not listed, hides the label with empty
        /// text.
        /// </summary>
        void SetCommandLinkLabelState(UpdateCommand command)
        {
            var text = String.Empty;
            var visible = true;

            switch (command)
            {
            case UpdateCommand.CancelDownload:
                text = Properties.Resources.CommandLinkLabel_Text_Cancel;
                break;

            case UpdateCommand.CheckForUpdates:
                text = Properties.Resources.CommandLinkLabel_Text_CheckForUpdates;
                break;

            case UpdateCommand.Download:
                text = Properties.Resources.CommandLinkLabel_Text_Download;
                break;

            case UpdateCommand.Install:
                text = Properties.Resources.CommandLinkLabel_Text_Install;
                break;

            case UpdateCommand.ResumeDownload:
                text = Properties.Resources.CommandLinkLabel_Text_Resume;
                break;

            case UpdateCommand.SignOut:
                text = Properties.Resources.CommandLinkLabel_Text_SignOut;
                break;

            case UpdateCommand.None:
            default:
                text = string.Empty;
                visible = false;
                break;
            }

            commandLinkLabel.Visible = visible;
            commandLinkLabel.Text = text;
            commandLinkLabel.Tag = command;
        }

        /// <summary>
        /// The icon is chosen in this order: the installation packet icon, then the application
        /// icon, then a bundled installation image for one application family. If none applies, the
        /// image is cleared to null.
        /// </summary>
        void SetApplicationUpdateInfoToUI()
        {
            Image icon = null;

            if (ApplicationUpdateInfo.ApplicationInfo.InstallationPacketIcon != null)
            {
                icon = ApplicationUpdateInfo.ApplicationInfo.InstallationPacketIcon;
            }
            else if (ApplicationUpdateInfo.ApplicationInfo.Icon != null)
            {
                icon = ApplicationUpdateInfo.ApplicationInfo.Icon;
            }
            else if (ApplicationUpdateInfo.ApplicationInfo.ApplicationFamily == ApplicationFamily.NokiaCareSuite)
            {
                icon = Nokia.CareSuite.Applications.ApplicationLauncher.Properties.Resources.CareSuiteInstallation;
            }

            if (icon != null)
            {
                // An icon that fits is shown centred at its own size. For example, a 32x32 icon in
                // a 48x48 box is centred, while a 64x64 icon is switched to Zoom and shrinks with
                // its aspect ratio kept.
                if ((applicationIconPictureBox.Height >= icon.Height) && (applicationIconPictureBox.Width >= icon.Width))
                {
                    applicationIconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                }
                else
                {
                    applicationIconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }

            applicationIconPictureBox.Image = icon;

            // Falls back to FriendlyName only when the packet name is null, not when it is empty.
            applicationNameLabel.Text = ApplicationUpdateInfo.ApplicationInfo.InstallationPackageFriendlyName ?? ApplicationUpdateInfo.ApplicationInfo.FriendlyName;

            VersionInfoToUI();
        }

        void VersionInfoToUI()
        {
            applicationVersionLabel.Text = string.Format(Properties.Resources.ApplicationVersionLabel_TextFormat, ApplicationUpdateInfo.ApplicationInfo.Version);
        }
        #endregion Methods

        #region Event handlers
        void HandleCommandLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This handler is wired only to commandLinkLabel, whose Tag SetCommandLinkLabelState
            // always sets to an UpdateCommand. The local variable shadows the field.
            LinkLabel commandLinkLabel = (LinkLabel)sender;

            OnCommandExecuted(new UpdateCommandEventArgs((UpdateCommand)commandLinkLabel.Tag));
        }

        void HandleSignOutLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Always reports SignOut, whatever the command link currently shows.
            OnCommandExecuted(new UpdateCommandEventArgs(UpdateCommand.SignOut));
        }

        void OnCommandExecuted(UpdateCommandEventArgs args)
        {
            // Copying the delegate to a local first means that an unsubscribe between the null
            // check and the call cannot cause a null call.
            var handler = CommandExecuted;
            if (handler != null) handler(this, args);
        }

        void ApplicationUpdateInfoDisplayEnter(object sender, EventArgs e)
        {
            // Entering the panel, for example by Tab, puts focus on the command link.
            commandLinkLabel.Select();
        }

        void ApplicationUpdateInfoDisplayLeave(object sender, EventArgs e)
        {
            // Moves focus forward from the command link among the children of mainLayoutPanel,
            // without wrapping and without limiting to tab stops.
            commandLinkLabel.SelectNextControl(mainLayoutPanel, true, false, false, false);
        }

        void HandleStatusLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel statusLinkLabel = (LinkLabel)sender;

            // The dialog is modal and owned by this control; the using block disposes it once it
            // closes.
            using (ExceptionDialog propertyDialog = new ExceptionDialog((Exception)statusLinkLabel.Tag))
            {
                propertyDialog.ShowDialog(this);
            }
        }
        #endregion Event handlers

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip. Child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable

        #region Windows Forms Designer generated code
        /// <summary>
        /// Layout sizes and texts come from the resource file. The icon and the commands panel span
        /// all four rows, with the name, version, status and progress bar in rows 0 to 3 of column
        /// 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationUpdateDisplay));
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusLinkLabel = new System.Windows.Forms.LinkLabel();
            this.applicationNameLabel = new System.Windows.Forms.Label();
            this.applicationVersionLabel = new System.Windows.Forms.Label();
            this.progressBar = new Nokia.CareSuite.UI.Controls.CareSuiteLabeledProgressControl();
            this.applicationIconPictureBox = new System.Windows.Forms.PictureBox();
            this.commandsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.signOutLinkLabel = new System.Windows.Forms.LinkLabel();
            this.commandLinkLabel = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.separator1 = new Nokia.CareSuite.Applications.ApplicationLauncher.Controls.Separator();
            this.mainLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applicationIconPictureBox)).BeginInit();
            this.commandsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            resources.ApplyResources(this.mainLayoutPanel, "mainLayoutPanel");
            this.mainLayoutPanel.Controls.Add(this.statusLinkLabel, 1, 2);
            this.mainLayoutPanel.Controls.Add(this.applicationNameLabel, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.applicationVersionLabel, 1, 1);
            this.mainLayoutPanel.Controls.Add(this.progressBar, 1, 3);
            this.mainLayoutPanel.Controls.Add(this.applicationIconPictureBox, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.commandsPanel, 2, 0);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            // 
            // statusLinkLabel
            // 
            this.statusLinkLabel.AutoEllipsis = true;
            resources.ApplyResources(this.statusLinkLabel, "statusLinkLabel");
            this.statusLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(117)))), ((int)(((byte)(29)))));
            this.statusLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.statusLinkLabel.Name = "statusLinkLabel";
            this.statusLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleStatusLinkLabelLinkClicked);
            // 
            // applicationNameLabel
            // 
            this.applicationNameLabel.AutoEllipsis = true;
            resources.ApplyResources(this.applicationNameLabel, "applicationNameLabel");
            this.applicationNameLabel.Name = "applicationNameLabel";
            // 
            // applicationVersionLabel
            // 
            this.applicationVersionLabel.AutoEllipsis = true;
            resources.ApplyResources(this.applicationVersionLabel, "applicationVersionLabel");
            this.applicationVersionLabel.Name = "applicationVersionLabel";
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.MaximumSize = new System.Drawing.Size(250, 15);
            this.progressBar.MinimumSize = new System.Drawing.Size(0, 10);
            this.progressBar.Name = "progressBar";
            this.progressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Normal;
            this.progressBar.ShowLabel = false;
            this.progressBar.TabStop = false;
            // 
            // applicationIconPictureBox
            // 
            resources.ApplyResources(this.applicationIconPictureBox, "applicationIconPictureBox");
            this.applicationIconPictureBox.Name = "applicationIconPictureBox";
            this.mainLayoutPanel.SetRowSpan(this.applicationIconPictureBox, 4);
            this.applicationIconPictureBox.TabStop = false;
            // 
            // commandsPanel
            // 
            resources.ApplyResources(this.commandsPanel, "commandsPanel");
            this.commandsPanel.Controls.Add(this.signOutLinkLabel);
            this.commandsPanel.Controls.Add(this.commandLinkLabel);
            this.commandsPanel.MinimumSize = new System.Drawing.Size(98, 0);
            this.commandsPanel.Name = "commandsPanel";
            this.mainLayoutPanel.SetRowSpan(this.commandsPanel, 4);
            // 
            // signOutLinkLabel
            // 
            resources.ApplyResources(this.signOutLinkLabel, "signOutLinkLabel");
            this.signOutLinkLabel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.signOutLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.signOutLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.signOutLinkLabel.Name = "signOutLinkLabel";
            this.signOutLinkLabel.TabStop = true;
            this.signOutLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.signOutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleSignOutLinkClicked);
            // 
            // commandLinkLabel
            // 
            resources.ApplyResources(this.commandLinkLabel, "commandLinkLabel");
            this.commandLinkLabel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.commandLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.commandLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.commandLinkLabel.Name = "commandLinkLabel";
            this.commandLinkLabel.TabStop = true;
            this.commandLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(130)))), ((int)(((byte)(150)))));
            this.commandLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleCommandLinkClicked);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            // 
            // ApplicationUpdateDisplay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mainLayoutPanel);
            this.Controls.Add(this.separator1);
            this.Name = "ApplicationUpdateDisplay";
            this.Enter += new System.EventHandler(this.ApplicationUpdateInfoDisplayEnter);
            this.Leave += new System.EventHandler(this.ApplicationUpdateInfoDisplayLeave);
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applicationIconPictureBox)).EndInit();
            this.commandsPanel.ResumeLayout(false);
            this.commandsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Forms Designer generated code

        #region Components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
        private System.Windows.Forms.Label applicationNameLabel;
        private System.Windows.Forms.Label applicationVersionLabel;
        private System.Windows.Forms.PictureBox applicationIconPictureBox;
        private LinkLabel commandLinkLabel;
        private LinkLabel signOutLinkLabel;
        private CareSuiteLabeledProgressControl progressBar;
        private System.Windows.Forms.FlowLayoutPanel commandsPanel;
        private System.Windows.Forms.LinkLabel statusLinkLabel;
        private Separator separator1;
        private System.Windows.Forms.ToolTip toolTip;
        #endregion Components
    }
}
