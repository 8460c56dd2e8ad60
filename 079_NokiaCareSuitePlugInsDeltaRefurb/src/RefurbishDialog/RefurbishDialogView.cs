/*
 * A Windows Forms worker dialog that shows refurbish progress and a cancel button as the view in a
 * model-view-presenter trio. The constructor builds a RefurbishDialogModel from the injected
 * device, data-package, logging, preferences, reporting and policy services, then passes itself
 * and the model to a RefurbishDialogPresenter. The form's Load and cancel-click events forward to
 * the presenter. The presenter calls back through the explicitly implemented IRefurbishDialogView
 * members, which marshal to the UI thread with Invoke when called from another thread. Before
 * closing the dialog, the presenter writes the final error and cancel state into the two
 * properties.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Dialogs;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using Nokia.CareSuite.Preferences;

    [System.CLSCompliant(false)]
    public class RefurbishDialogView : WorkerDialog, IRefurbishDialogView
    {
        /// <summary>
        /// Shows the modal prompts. It is assigned only after the presenter is created, so nothing
        /// may call ShowUserInteractionDialog before the constructor finishes.
        /// </summary>
        private readonly Nokia.CareSuite.PlugIns.FormHost.IFormHost formHost;

        private readonly RefurbishDialogPresenter presenter;

        private IContainer components;

        /// <summary>
        /// The status control whose ProgressBar displays the percentage and message passed to
        /// SetProgress.
        /// </summary>
        private PlugInStatus status;

        private CareSuiteButton cancelButton;

        private CareSuiteButtonPanel careSuiteButtonPanel;

        public RefurbishDialogView(
            IDeltaIsi delta,
            IDeltaFlash deltaFlash,
            DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload,
            IDeltaComponentsFactory deltaComponentsFactory,
            ISystemContext systemContext,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            Nokia.CareSuite.PlugIns.FormHost.IFormHost formHost)
        {
            // Runs first so that status and cancelButton exist before any presenter callback
            // reaches them.
            this.InitializeComponent();

            var model = new RefurbishDialogModel(
                delta,
                deltaFlash,
                dataPackage,
                dataPackageDownload,
                deltaComponentsFactory,
                systemContext,
                refurbishLoggerWrapper,
                preferences,
                fiReReporting,
                softwareUpdatePolicy);

            // The presenter subscribes to the model's progress, completion, action-request and
            // warning events in its own constructor, so from here on model events reach the
            // presenter.
            this.presenter = new RefurbishDialogPresenter(this, model);
            this.formHost = formHost;
        }

        /// <summary>
        /// The presenter sets this from the completion event's error just before Close; it stays
        /// null when the run ends without an error.
        /// </summary>
        public Exception RefurbishError
        { 
            get; set; 
        }

        /// <summary>
        /// Written together with RefurbishError before closing, from the completion event's
        /// Cancelled flag.
        /// </summary>
        public bool Canceled 
        { 
            get; set; 
        }
        
        /// <summary>
        /// Shows a user interaction dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The buttons.</param>
        /// <returns>The result of the dialog.</returns>
        DialogResult IRefurbishDialogView.ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            // When called from a thread other than the UI thread, Invoke blocks until the prompt
            // is dismissed, so the caller still receives the DialogResult.
            if (this.InvokeRequired)
            {
                // Re-enters this same method through the interface cast; on the UI thread the call
                // skips this branch and shows the prompt.
                return (DialogResult)this.Invoke(new ShowUserInteractionDialogCallback(((IRefurbishDialogView)this).ShowUserInteractionDialog), new object[] { message, title, buttons });
            }

            // The using block disposes the prompt after the form host's modal ShowDialog returns.
            using (var dialog = new WarningDialog(
                message, title, buttons))
            {
                return this.formHost.ShowDialog(dialog);
            }                        
        }

        /// <summary>
        /// Sets the progress.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="message">The message.</param>
        void IRefurbishDialogView.SetProgress(int progressPercentage, string message)
        {
            // An ObjectDisposedException is swallowed, so a progress update that arrives after the
            // form is disposed is dropped instead of failing the caller.
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetProgressCallback(((IRefurbishDialogView)this).SetProgress), new object[] { progressPercentage, message });
                }
                else
                {
                    this.status.ProgressBar.Value = progressPercentage;
                    // A null or empty message keeps the previous text. For example,
                    // SetProgress(40, null) moves the bar to 40 but leaves the label unchanged.
                    if (!String.IsNullOrEmpty(message))
                    {
                        this.status.ProgressBar.Text = message;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Closes the view.
        /// </summary>
        void IRefurbishDialogView.Close()
        {
            // Marshals the call the same way as SetProgress; CloseWorkerDialog is reached only on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IRefurbishDialogView)this).Close));
            }
            else
            {
                this.CloseWorkerDialog();
            }
        }

        /// <summary>
        /// Sets the cancel button enabled.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        void IRefurbishDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                // Uses the same re-entry pattern, with Action<bool> as the delegate type.
                this.Invoke(new Action<bool>(((IRefurbishDialogView)this).SetCancelButtonEnabled), new object[] { enabled });
            }
            else
            {
                this.cancelButton.Enabled = enabled;
            }
        }

        #region Private Functions
        /// <summary>
        /// Handles the Load event of the RefurbishDialogView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleRefurbishDialogViewLoad(object sender, EventArgs e)
        {
            // Starts the data package download and resets progress to 0 through the presenter once
            // the form has loaded.
            this.presenter.OnRefurbishDialogLoad();
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the presenter's confirmation prompt is shown without
            // marshalling.
            this.presenter.OnCancelButtonClick();
        }               

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing and non-null; base disposal always
            // runs.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RefurbishDialogView));
            this.status = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.status.Location = new System.Drawing.Point(0, 0);
            this.status.Name = "status";
            this.status.Padding = new System.Windows.Forms.Padding(10);
            this.status.Size = new System.Drawing.Size(394, 100);
            this.status.TabIndex = 1;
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
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 100);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new System.Windows.Forms.Padding(10);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(394, 55);
            this.careSuiteButtonPanel.TabIndex = 3;
            // 
            // RefurbishDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 155);
            this.Controls.Add(this.status);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RefurbishDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Refurbish";
            this.Load += new System.EventHandler(this.HandleRefurbishDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Delegate types that Invoke uses to re-enter SetProgress and ShowUserInteractionDialog on
        /// the UI thread.
        /// </summary>
        private delegate void SetProgressCallback(int progressPercentage, string message);

        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);
        #endregion Private Functions
    }
}
