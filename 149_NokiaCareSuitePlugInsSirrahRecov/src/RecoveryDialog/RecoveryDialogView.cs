/*
 * Shows the progress and Cancel button of a USB recovery as the view half of a presenter pairing.
 * The constructor builds a model from the package info, download plug-in and preferences, then
 * passes the model and the view itself to a presenter. Form Load and Cancel clicks go straight to
 * that presenter, which drives the view back through the interface methods. Each dialog, progress,
 * close and cancel-enable method first checks InvokeRequired and, off the UI thread, re-runs
 * itself through Invoke so controls and modal dialogs are only touched on the form's own thread.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.SirrahRecovery.Properties;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;

#endregion

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog
{
    /// <summary>
    /// Recovery dialog view.
    /// </summary>
    public sealed class RecoveryDialogView : WorkerDialog, IRecoveryDialogView
    {
        /// <summary>
        /// FormHost.
        /// </summary>
        private readonly IFormHost formHost;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Plug-in status control.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.PlugInStatus plugInStatus;

        /// <summary>
        /// Button panel.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel;

        /// <summary>
        /// Cancel button.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogView"/> class.
        /// </summary>
        /// <param name="dataPackageInfo">Data package info.</param>
        /// <param name="dataPackageDownload">Data package download plugin.</param>
        /// <param name="preferences">Preferences.</param>
        /// <param name="formHost">FormHost.</param>
        public RecoveryDialogView(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, Preferences.IPreferences preferences, IFormHost formHost)
        {
            // The model is created here and reached only through the presenter; the view keeps no
            // field for it.
            var recoveryDialogModel = new RecoveryDialogModel(dataPackageInfo, dataPackageDownload, preferences);
            // Setting the presenter in the constructor guarantees it exists before the Load
            // handler wired up by InitializeComponent can fire.
            this.Presenter = new RecoveryDialogPresenter(this, recoveryDialogModel);
            this.formHost = formHost;
            // InitializeComponent creates plugInStatus and cancelButton, so any view method that
            // touches them before this line would hit null fields.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets recovery error.
        /// </summary>
        public Exception RecoveryError { get; set; }

        /// <summary>
        /// Gets or sets RecoveryDialogPresenter.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private RecoveryDialogPresenter Presenter { get; set; }

        /// <summary>
        /// Shows user interaction dialog.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="buttons">Buttons.</param>
        /// <returns>Result.</returns>
        [ExcludeFromCodeCoverage]
        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker thread until the UI thread has shown the dialog, and
                // returns the DialogResult boxed as object, hence the cast.
                return (DialogResult)this.Invoke(new ShowUserInteractionDialogCallback(this.ShowUserInteractionDialog), message, title, buttons);
            }

            // The using block disposes the warning dialog as soon as the host's ShowDialog returns
            // its result.
            using (var dialog = new WarningDialog(message, title, buttons))
            {
                return formHost.ShowDialog(dialog);
            }
        }

        /// <summary>
        /// Shows user interaction dialog.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="image">Image.</param>
        /// <param name="title">Title.</param>
        /// <param name="buttons">Buttons.</param>
        /// <returns>Result.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "REUSE-LEGACY: Bad code")]
        [ExcludeFromCodeCoverage]
        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                // Same marshalling as the text-only overload; the separate delegate type matches
                // this four-argument signature.
                return (DialogResult)this.Invoke(new ShowUserInteractionImageDialogCallback(this.ShowUserInteractionDialog), message, image, title, buttons);
            }

            using (var dialog = new ImageDialog(message, image, title, buttons, Resources.UsbRecovery))
            {
                // The image dialog is shown modally through the form host and disposed on leaving
                // the using block.
                return formHost.ShowDialog(dialog);
            }
        }

        /// <summary>
        /// Sets progress for operation.
        /// </summary>
        /// <param name="progressPercentage">Progress percentage.</param>
        /// <param name="message">Custom message.</param>
        /// <param name="progressType">Progress type.</param>
        [ExcludeFromCodeCoverage]
        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            if (this.InvokeRequired)
            {
                // The lambda captures the three arguments; on the UI thread InvokeRequired is
                // false, so the repeated call falls through to the update.
                this.Invoke((MethodInvoker)(() => this.SetProgress(progressPercentage, message, progressType)));
                // Returning here stops the worker thread from touching the controls itself after
                // the marshalled call.
                return;
            }

            // Values outside 0 to 100 are dropped, not clamped: a call with 101 or -1 leaves the
            // value, state and text all as they were.
            if (progressPercentage < 0 || progressPercentage > 100)
            {
                return;
            }

            // The value is written before the state, so a Completed call with 100 fills the bar
            // and then marks it completed.
            plugInStatus.ProgressBar.Value = progressPercentage;

            // Only Completed and Faulted have their own states; every other progress type resets
            // the bar to Normal, so a faulted bar returns to normal on the next ordinary update.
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

            // A null or empty message keeps the previous text, so percentage-only updates do not
            // clear the label.
            if (!string.IsNullOrEmpty(message))
            {
                plugInStatus.ProgressBar.Text = message;
            }
        }

        /// <summary>
        /// Closes user interaction dialog.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void CloseUserInteractionDialog()
        {
            if (this.InvokeRequired)
            {
                // The method group is cast to MethodInvoker because Invoke takes a plain Delegate.
                this.Invoke((MethodInvoker)(this.CloseUserInteractionDialog));
                return;
            }

            // Closing is delegated to the WorkerDialog base class.
            this.CloseWorkerDialog();
        }

        /// <summary>
        /// Sets enabled of cancel button.
        /// </summary>
        /// <param name="enabled">Enabled.</param>
        void IRecoveryDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                // Because this is an explicit interface implementation, the delegate has to be
                // built from the interface cast; the method is not reachable as a plain member of
                // this.
                this.Invoke(new Action<bool>(((IRecoveryDialogView)this).SetCancelButtonEnabled), enabled);
                return;
            }

            // Whether Cancel may be pressed is decided by the presenter; the view only applies the
            // flag.
            cancelButton.Enabled = enabled;
        }

        /// <summary>
        /// Handles load for recovery dialog view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "REUSE-LEGACY: Bad code")]
        private void HandleRecoveryDialogViewLoad(object sender, System.EventArgs e)
        {
            // The view does no work of its own on load; starting the recovery flow is left to the
            // presenter.
            this.Presenter.HandleRecoveryDialogViewLoad();
        }

        /// <summary>
        /// Handles cancel button click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "REUSE-LEGACY: Bad code")]
        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            // A click is only forwarded; disabling the button during the operation is done by the
            // presenter through SetCancelButtonEnabled.
            this.Presenter.HandleCancelButtonClick();
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer
            // pass.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class is disposed in every case, whatever the value of disposing.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryDialogView));
            this.plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // plugInStatus
            // 
            this.plugInStatus.AutoSize = true;
            this.plugInStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plugInStatus.Location = new System.Drawing.Point(0, 0);
            this.plugInStatus.Name = "plugInStatus";
            this.plugInStatus.Padding = new System.Windows.Forms.Padding(10);
            this.plugInStatus.Size = new System.Drawing.Size(394, 175);
            this.plugInStatus.TabIndex = 2;
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 120);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new System.Windows.Forms.Padding(10);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(394, 55);
            this.careSuiteButtonPanel.TabIndex = 3;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.ImageDocked = true;
            this.cancelButton.Location = new System.Drawing.Point(290, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // RecoveryDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 175);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.Controls.Add(this.plugInStatus);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecoveryDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "USB Recovery";
            this.Load += new System.EventHandler(this.HandleRecoveryDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Show user interaction dialog delegate.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="title">Title.</param>
        /// <param name="buttons">Buttons.</param>
        /// <returns>Result.</returns>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Show user interaction image dialog delegate.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="image">Image.</param>
        /// <param name="title">Title.</param>
        /// <param name="buttons">Buttons.</param>
        /// <returns>Result.</returns>
        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);
        #endregion
    }
}
