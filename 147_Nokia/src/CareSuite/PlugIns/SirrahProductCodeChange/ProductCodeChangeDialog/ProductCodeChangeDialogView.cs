/*
 * Runs a change operation as a small modal worker dialog that shows a progress bar and a Cancel
 * button. The constructor bundles the device, package, policy, reporting and logging services into
 * a model and hands the model and this view to a presenter. The form's Load event and the Cancel
 * click go straight to that presenter. The public view methods can be called from any thread: each
 * checks InvokeRequired and, if needed, re-runs itself on the UI thread through a blocking Invoke
 * before it touches controls or opens nested dialogs through the form host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// Represents the download dialog view.
    /// </summary>
    public sealed class ProductCodeChangeDialogView : WorkerDialog, IProductCodeChangeDialogView
    {
        /// <summary>
        /// Delegate type for marshalling the text-only ShowUserInteractionDialog overload through
        /// Invoke; its distinct signature selects that overload when the delegate is built from the
        /// method group.
        /// </summary>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Delegate type for marshalling the image overload of ShowUserInteractionDialog, kept
        /// separate so the method group binds to the four-argument version.
        /// </summary>
        private delegate DialogResult ShowUserInteractionImageDialogCallback(string message, Image image, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Host through which nested warning and image dialogs are shown modally; assigned at the
        /// end of the constructor, before the form can load.
        /// </summary>
        private readonly IFormHost formHost;

        private System.ComponentModel.IContainer components;

        private Nokia.CareSuite.UI.Controls.PlugInStatus plugInStatus;

        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel teltaLorButtonPanel;

        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogView"/> class.
        /// </summary>
        /// <param name="sirrahAt">The sirrah at.</param>
        /// <param name="sirrahIsi">The sirrah isi.</param>
        /// <param name="dataPackageInfo">The data package information.</param>
        /// <param name="dataPackageDownload">The data package download.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="fiReReporting">The fi re reporting.</param>
        /// <param name="softwareUpdatePolicy">The software update policy.</param>
        /// <param name="refurbishLoggerWrapper">The refurbish logger wrapper</param>
        /// <param name="formHost">The form host.</param>
        [CLSCompliant(false)]
        public ProductCodeChangeDialogView(
            ISirrahAt sirrahAt,
            ISirrahIsi sirrahIsi,
            DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload,
            Preferences.IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IFormHost formHost)
        {
            // The model receives every constructor service except the form host, which stays with
            // the view for showing dialogs.
            var productCodeChangeDialogModel = new ProductCodeChangeDialogModel(
                sirrahAt, 
                sirrahIsi, 
                dataPackageInfo, 
                dataPackageDownload, 
                preferences, 
                fiReReporting, 
                softwareUpdatePolicy,
                refurbishLoggerWrapper);

            // The presenter is created before InitializeComponent so that the Load handler wired
            // there always finds a non-null Presenter.
            this.Presenter = new ProductCodeChangeDialogPresenter(this, productCodeChangeDialogModel);
            this.InitializeComponent();
            this.formHost = formHost;
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the product code change error.
        /// </summary>
        /// <value>The product code change error.</value>
        public Exception ProductCodeChangeError { get; set; }

        #endregion

        #region Private properties

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>The presenter.</value>
        private ProductCodeChangeDialogPresenter Presenter { get; set; }

        #endregion

        /// <summary>
        /// Shows the user interaction dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The buttons.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker thread until the UI thread has shown the dialog and
                // returns its result boxed as object, hence the cast back to DialogResult.
                return (DialogResult)this.Invoke(new ShowUserInteractionDialogCallback(this.ShowUserInteractionDialog), message, title, buttons);
            }

            // The using block disposes the warning dialog as soon as the modal call through the
            // form host returns its result.
            using (var warningDialog = new WarningDialog(message, title, buttons))
            {
                return this.formHost.ShowDialog(warningDialog);
            }
        }

        /// <summary>
        /// Shows the user interaction dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="image">The image.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The buttons.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                // Same blocking marshal as the text overload, passing the image along so the
                // UI-thread call resolves to this overload again.
                return (DialogResult)this.Invoke(new ShowUserInteractionImageDialogCallback(this.ShowUserInteractionDialog), message, image, title, buttons);
            }

            // Besides the caller's arguments, the image dialog is given a fixed resource from this
            // plug-in's Resources.
            using (ImageDialog imageDialog = new ImageDialog(message, image, title, buttons, Resources.UsbProductCodeChange))
            {
                return this.formHost.ShowDialog(imageDialog);
            }
        }

        /// <summary>
        /// Sets the progress.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage. Between 0 and 100.</param>
        /// <param name="message">The message.</param>
        /// <param name="progressType">The progress type.</param>
        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            if (this.InvokeRequired)
            {
                // The anonymous delegate captures the three arguments and re-enters SetProgress on
                // the UI thread; the caller waits until the update is done.
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetProgress(progressPercentage, message, progressType);
                });
            }
            else
            {
                // Out-of-range values are dropped silently: SetProgress(101, "x", Completed)
                // leaves the bar value, state and text all unchanged.
                if (progressPercentage < 0 || progressPercentage > 100)
                {
                    return;
                }

                this.plugInStatus.ProgressBar.Value = progressPercentage;

                // Completed and Faulted map to matching bar states; every other ProgressType value
                // resets the bar to Normal.
                switch (progressType)
                {
                    case ProgressType.Completed:
                        this.plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Completed;
                        break;
                    case ProgressType.Faulted:
                        this.plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Faulted;
                        break;
                    default:
                        this.plugInStatus.ProgressBar.ProgressBarState = ProgressBarState.Normal;
                        break;
                }

                // A null or empty message keeps the previous text, so callers can update only the
                // percentage, e.g. SetProgress(40, null, ...) moves the bar and leaves the label
                // alone.
                if (!string.IsNullOrEmpty(message))
                {
                    this.plugInStatus.ProgressBar.Text = message;
                }
            }
        }

        #region Implementation of IProductCodeChangeDialogView

        /// <summary>
        /// Closes the user interaction dialog.
        /// </summary>
        public void CloseUserInteractionDialog()
        {
            if (this.InvokeRequired)
            {
                // Closing goes through the inherited CloseWorkerDialog on the UI thread rather
                // than a direct Close.
                this.Invoke((MethodInvoker)this.CloseUserInteractionDialog);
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
        void IProductCodeChangeDialogView.SetCancelButtonEnabled(bool enabled)
        {
            // Implemented explicitly, so it can only be reached through an
            // IProductCodeChangeDialogView reference.
            if (this.InvokeRequired)
            {
                // Because the method is an explicit interface member, this must be cast to the
                // interface before an Action<bool> can be built from it for Invoke.
                this.Invoke((Action<bool>)((IProductCodeChangeDialogView)this).SetCancelButtonEnabled, enabled);
            }
            else
            {
                this.cancelButton.Enabled = enabled;
            }
        }

        #endregion

        /// <summary>
        /// Handles the product code change dialog view load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleProductCodeChangeDialogViewLoad(object sender, System.EventArgs e)
        {
            // Raised once when the form first loads, after construction, so the presenter's start
            // logic runs only when the dialog is actually shown.
            this.Presenter.HandleProductCodeChangeDialogViewLoad();
        }

        /// <summary>
        /// Handles the cancel button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleCancelButtonClick(object sender, System.EventArgs e)
        {
            // The view only forwards the click; whether and how the running operation is cancelled
            // is decided by the presenter.
            this.Presenter.HandleCancelButtonClick();
        }

        #region Component designer generated code
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it was
            // ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the status control fills the form and the button panel is docked at
        /// the bottom with Cancel on its right. It also wires the Cancel Click and the form Load
        /// handlers, and sets the caption and icon from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductCodeChangeDialogView));
            this.plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.teltaLorButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.teltaLorButtonPanel.SuspendLayout();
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
            // teltaLorButtonPanel
            // 
            this.teltaLorButtonPanel.Controls.Add(this.cancelButton);
            this.teltaLorButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.teltaLorButtonPanel.Location = new System.Drawing.Point(0, 120);
            this.teltaLorButtonPanel.Name = "teltaLorButtonPanel";
            this.teltaLorButtonPanel.Padding = new System.Windows.Forms.Padding(10);
            this.teltaLorButtonPanel.Size = new System.Drawing.Size(394, 55);
            this.teltaLorButtonPanel.TabIndex = 3;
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
            // ProductCodeChangeDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 175);
            this.Controls.Add(this.teltaLorButtonPanel);
            this.Controls.Add(this.plugInStatus);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProductCodeChangeDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Language Package Change";
            this.Load += new System.EventHandler(this.HandleProductCodeChangeDialogViewLoad);
            this.teltaLorButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
