/*
 * Hosts the refurbish progress window. The constructor builds the dialog model from the injected
 * device, data package, logging, preference, reporting and policy services. It hands that model
 * and this form to a presenter, which then drives the form through IRefurbishDialogView. Each of
 * the four interface methods checks InvokeRequired and, off the UI thread, re-invokes itself there
 * with Invoke, which blocks the calling thread until the UI call returns. Load and Cancel clicks
 * are forwarded to the presenter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    public class RefurbishDialogView : WorkerDialog, IRefurbishDialogView
    {
        #region Private fields

        private readonly RefurbishDialogPresenter presenter;

        private IContainer components;
        private PlugInStatus status;
        private CareSuiteButton cancelButton;
        private CareSuiteButtonPanel careSuiteButtonPanel;

        #endregion

        #region Constructor

        public RefurbishDialogView(IPelravikNcsd pelravikNcsd,
                                   IPelravikUefi pelravikUefi,
                                   DataPackageInfo dataPackage,
                                   IDataPackageDownload dataPackageDownload,
                                   IPelravikComponentsFactory pelravikComponentsFactory,
                                   ISystemContext systemContext,
                                   IRefurbishLoggerWrapper refurbishLoggerWrapper,
                                   IPreferences preferences,
                                   IFiReReporting fiReReporting,
                                   ISoftwareUpdatePolicy softwareUpdatePolicy)
        {
            InitializeComponent();
            var model = new RefurbishDialogModel(pelravikNcsd, pelravikUefi, dataPackage, dataPackageDownload, pelravikComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, fiReReporting, softwareUpdatePolicy);
            presenter = new RefurbishDialogPresenter(this, model);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the outcome that the presenter writes just before it closes the window.
        /// </summary>
        public Exception RefurbishError { get; set; }

        public bool Canceled { get; set; }

        #endregion

        #region RefurbishDialogView implementation

        /// <summary>
        /// An explicit implementation, reachable only through the interface. When called from a
        /// worker thread, the UI-thread result is returned, so the worker waits for the user's
        /// answer.
        /// </summary>
        DialogResult IRefurbishDialogView.ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(((IRefurbishDialogView)this).ShowUserInteractionDialog), new object[] { message, title, buttons });
            }

            // The warning dialog is modal to this form and is disposed as soon as it returns.
            using (var dialog = new WarningDialog(message, title, buttons, Resources.Feature_Icon))
            {
                return dialog.ShowDialog(this);
            }
        }

        void IRefurbishDialogView.SetProgress(int progressPercentage, string message)
        {
            // An ObjectDisposedException, such as progress arriving after the form is gone, is
            // swallowed, so late progress is dropped instead of thrown back to the caller.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new SetProgressCallback(((IRefurbishDialogView)this).SetProgress), new object[] { progressPercentage, message });
                    return;
                }

                status.ProgressBar.Value = progressPercentage;
                // A null or empty message keeps the previous text, so a percentage-only update
                // does not clear it.
                if (!string.IsNullOrEmpty(message))
                    status.ProgressBar.Text = message;
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// An explicit implementation kept apart from the form's own Close; it closes through
        /// CloseWorkerDialog from the base dialog.
        /// </summary>
        void IRefurbishDialogView.Close()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IRefurbishDialogView)this).Close));
                return;
            }

            CloseWorkerDialog();
        }

        void IRefurbishDialogView.SetCancelButtonEnabled(bool enabled)
        {

            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IRefurbishDialogView)this).SetCancelButtonEnabled), new object[] { enabled });
                return;
            }

            // Only the presenter toggles this: it enables the button on the first download
            // progress and disables it when the download completes.
            cancelButton.Enabled = enabled;
        }

        #endregion

        #region Event handlers

        private void HandleRefurbishDialogViewLoad(object sender, System.EventArgs e)
        {
            presenter.OnRefurbishDialogLoad();
        }

        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            presenter.OnCancelButtonClick();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the status panel filling the form above a bottom panel that holds the
        /// right-docked Cancel button. It also hooks Click and Load to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RefurbishDialogView));
            this.status = new PlugInStatus();
            this.cancelButton = new CareSuiteButton();
            this.careSuiteButtonPanel = new CareSuiteButtonPanel();
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Dock = DockStyle.Fill;
            this.status.Location = new Point(0, 0);
            this.status.Name = "status";
            this.status.Padding = new Padding(10);
            this.status.Size = new Size(394, 100);
            this.status.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = Color.Transparent;
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.Location = new Point(290, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(94, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel.Dock = DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new Point(0, 100);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new Padding(10);
            this.careSuiteButtonPanel.Size = new Size(394, 55);
            this.careSuiteButtonPanel.TabIndex = 3;
            // 
            // RefurbishDialogView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(394, 155);
            this.Controls.Add(this.status);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RefurbishDialogView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Refurbish";
            this.Load += new System.EventHandler(this.HandleRefurbishDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Delegate definitions

        /// <summary>
        /// These delegates let Invoke call the interface methods back on the UI thread with their
        /// arguments.
        /// </summary>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        private delegate void SetProgressCallback(int progressPercentage, string message);

        #endregion
    }
}
