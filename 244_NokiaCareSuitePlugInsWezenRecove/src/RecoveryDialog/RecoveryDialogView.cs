using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.PlugIns.DataPackageDownload;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.RecoveryDialog
{
    using EventArgs = System.EventArgs;

    /// <summary>
    /// The Recovery Dialog View.
    /// </summary>
    public class RecoveryDialogView : WorkerDialog, IRecoveryDialogView
    {
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);

        private IContainer components;
        private PlugInStatus plugInStatus;
        private CareSuiteButtonPanel careSuiteButtonPanel;
        private CareSuiteButton cancelButton;

        /// <summary>
        /// Creates an instance of the Recovery Dialog View.
        /// </summary>
        /// <param name="dataPackageInfo">An instance of <see cref="DataPackageInfo"/>.</param>
        /// <param name="currentConnection">An instance of <see cref="IConnection"/>.</param>
        /// <param name="dataPackageDownload">An instance of <see cref="IDataPackageDownload"/>.</param>
        /// <param name="preferences">An instance of <see cref="IPreferences"/>.</param>
        public RecoveryDialogView(DataPackageInfo dataPackageInfo, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences)
        {
            var model = new RecoveryDialogModel(dataPackageInfo, currentConnection, dataPackageDownload, preferences);
            Presenter = new RecoveryDialogPresenter(this, model);
            
            InitializeComponent();
        }

        /// <summary>
        /// The exception that was raised during recovery.
        /// </summary>
        public Exception RecoveryError { get; set; }

        private RecoveryDialogPresenter Presenter { get; set; }

        /// <summary>
        /// Shows a dialog containing the given message, title and buttons.
        /// </summary>
        /// <param name="message">Message to show in the dialog.</param>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="buttons">Buttons to show in the dialog.</param>
        /// <returns>A <see cref="DialogResult"/> indicating which button was clicked by the user.</returns>
        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            
            if(InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(ShowUserInteractionDialog), message, title, buttons);
            }

            using (var warningDialog = new WarningDialog(message, title, buttons, Resources.UsbRecovery))
            {
                return warningDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows a dialog containing the given message, title, buttons and image.
        /// </summary>
        /// <param name="message">Message to show in the dialog.</param>
        /// <param name="image">Image to show in the dialog.</param>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="buttons">Buttons to show in the dialog.</param>
        /// <returns>A <see cref="DialogResult"/> indicating which button was clicked by the user.</returns>
        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowUserInteractionImageDialogCallback(ShowUserInteractionDialog), message, image, title, buttons);
            }
            
            using (var imageDialog = new ImageDialog(message, image, title, buttons, Resources.UsbRecovery))
            {
                return imageDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sets the progress bar progress value and text.
        /// </summary>
        /// <param name="progressPercentage">The progress value (0 - 100) to set.</param>
        /// <param name="message">The text to show in the progress bar. If null, the progress bar text is not changed.</param>
        /// <param name="progressType">The type of the progress.</param>
        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            System.Windows.Forms.MethodInvoker action = null;
            try
            {
                //do inside Try block, in case dialog has been disposed before invoking
                if (InvokeRequired)
                {
                    if (action == null) action = delegate
                    {
                        this.SetProgress(progressPercentage, message, progressType);
                    };
                    Invoke(action);
                    return;
                }
                if (progressPercentage < 0 || progressPercentage > 100)
                {
                    return;
                }

                plugInStatus.ProgressBar.Value = progressPercentage;

                switch (progressType)
                {
                    case ProgressType.Completed:
                        plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Completed;
                        break;
                    case ProgressType.Faulted:
                        plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Faulted;
                        break;             
                    default:
                        plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Normal;
                        break;
                }
                
                if (!string.IsNullOrEmpty(message))
                    plugInStatus.ProgressBar.Text = message;
            }
            catch (ObjectDisposedException) 
            {
            }
        }

        /// <summary>
        /// Closes the User Interaction Dialog.
        /// </summary>
        public void CloseUserInteractionDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseUserInteractionDialog));
                return;
            }

            CloseWorkerDialog();
        }

        void IRecoveryDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IRecoveryDialogView)this).SetCancelButtonEnabled), enabled);
                return;
            }

            cancelButton.Enabled = enabled;
        }

        /// <summary>
        /// Responds to the recovery dialog being loaded.
        /// </summary>
        /// <param name="sender">The component that raised the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> containing event data.</param>
        private void HandleRecoveryDialogViewLoad(object sender, EventArgs e)
        {
            Presenter.HandleRecoveryDialogViewLoad();
        }

        /// <summary>
        /// Responds to the cancel button being clicked.
        /// </summary>
        /// <param name="sender">The component that raised the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> containing event data.</param>
        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            Presenter.HandleCancelButtonClick();
        }

        /// <summary>
        /// Disposes the corresponding components resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the user controls of the Recovery Dialog.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RecoveryDialogView));
            plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            careSuiteButtonPanel.SuspendLayout();
            SuspendLayout();
            plugInStatus.AutoSize = true;
            plugInStatus.Dock = DockStyle.Fill;
            plugInStatus.Location = new Point(0, 0);
            plugInStatus.Name = "plugInStatus";
            plugInStatus.Padding = new Padding(10);
            plugInStatus.Size = new Size(394, 155);
            plugInStatus.TabIndex = 2;
            careSuiteButtonPanel.Controls.Add(cancelButton);
            careSuiteButtonPanel.Dock = DockStyle.Bottom;
            careSuiteButtonPanel.Location = new Point(0, 100);
            careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            careSuiteButtonPanel.Padding = new Padding(10);
            careSuiteButtonPanel.Size = new Size(394, 55);
            careSuiteButtonPanel.TabIndex = 3;
            cancelButton.BackColor = System.Drawing.Color.Transparent;
            cancelButton.Dock = DockStyle.Right;
            cancelButton.Location = new Point(290, 10);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(94, 35);
            cancelButton.TabIndex = 0;
            cancelButton.Text = "&Cancel";
            cancelButton.UseVisualStyleBackColor = false;
            cancelButton.Click += HandleCancelButtonClick;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new Size(394, 155);
            Controls.Add(careSuiteButtonPanel);
            Controls.Add(plugInStatus);
            DoubleBuffered = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "RecoveryDialogView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "USB Recovery";
            Load += HandleRecoveryDialogViewLoad;
            careSuiteButtonPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
