/*
 * Hosts the refurbish feature as a Windows Forms plugin area that serves as the view for a
 * presenter. The constructor builds a DeltaRefurbishModel and a DeltaRefurbishPresenter around the
 * injected services, and the presenter then drives the screen through the IDeltaRefurbishView
 * members. Every one of those members, and both IActivatable members, checks InvokeRequired and
 * calls itself again through Invoke, so a call from a worker thread runs its body on the control's
 * UI thread. Clicks on the start button go to the presenter. When the presenter asks for it, a
 * refurbish dialog is opened with the same service instances this view holds, and the dialog's
 * error and cancel state are handed back to the presenter once it returns.
 */
using System;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Common;
using Nokia.CareSuite.Preferences;
using Resources = Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.FormHost;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    /// <summary>
    /// The refurbish plugin area.
    /// </summary>
    [Feature("Refurbish", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugIn]
    public class DeltaRefurbishView : PlugInArea, IDeltaRefurbishView, IActivatable
    {
        #region Fields
        
        /// <summary>
        /// Kept so ShowRefurbishDialog can read CurrentDataPackage when each dialog opens, not when
        /// the view is built.
        /// </summary>
        private readonly IDataPackage dataPackage;
        private readonly DeltaRefurbishPresenter presenter;
        /// <summary>
        /// Created in the constructor rather than injected, and shared by the model and every
        /// refurbish dialog this view opens.
        /// </summary>
        private readonly ISystemContext systemContext;
        /// <summary>
        /// This view does not use the logger wrapper, preferences, FiRe reporting, delta flash or
        /// download service itself; it only passes them to each RefurbishDialogView.
        /// </summary>
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly IDeltaIsi delta;
        private readonly IDeltaFlash deltaFlash;
        /// <summary>
        /// Like systemContext, built here and passed to both the model and each dialog, so they all
        /// share one factory instance.
        /// </summary>
        private readonly IDeltaComponentsFactory deltaComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IFiReReporting fiReReporting;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFormHost formHost;

        #endregion Fields

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaRefurbishView"/> class.
        /// </summary>
        /// <param name="delta">The Delta interface.</param>
        /// <param name="deltaFlash">The Delta flash interface.</param>
        /// <param name="dataPackage">Data package.</param>
        /// <param name="dataPackageDownload">Data package download.</param>
        /// <param name="actionReportSender">Action report sender</param>
        /// <param name="softwareUpdatePolicy">Software update policy.</param>
        /// <param name="refurbishLoggerWrapper">Refurbish logger wrapper.</param>
        /// <param name="preferences">Preferences.</param>
        /// <param name="fiReReporting">FiRe reporting plugin interface.</param>
        /// <param name="formHost">Form host.</param>
        [System.CLSCompliant(false)]
        public DeltaRefurbishView(IDeltaIsi delta, IDeltaFlash deltaFlash, IDataPackage dataPackage, IDataPackageDownload dataPackageDownload, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, IFormHost formHost)
        {
            // Runs first so the designer controls exist before the presenter can call any setter
            // on them.
            InitializeComponent();

            this.PlugInName = Resources.Feature_DisplayName;

            this.delta = delta;
            this.deltaFlash = deltaFlash;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            // Built before the model, because the model constructor on the next lines needs both
            // systemContext and deltaComponentsFactory.
            systemContext = new SystemContext();
            deltaComponentsFactory = new DeltaComponentsFactory();
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.formHost = formHost;

            // actionReportSender is not stored in a field, so the model is the only holder of it.
            var model = new DeltaRefurbishModel(delta, dataPackage, actionReportSender, softwareUpdatePolicy, deltaComponentsFactory, systemContext);
            // Created last so the presenter gets a fully assigned view; passing this lets it call
            // back through IDeltaRefurbishView.
            presenter = new DeltaRefurbishPresenter(this, model);
        }
        
        #endregion Constructors

        #region Methods
        
        #region Implementation of IDeltaRefurbishView

        /// <summary>
        /// Sets the current software version label.
        /// </summary>
        /// <param name="currentSoftwareVersion">Current software version.</param>
        void IDeltaRefurbishView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            // Off the UI thread, the same explicit interface method is invoked synchronously on
            // the control's thread; the return stops the label from being set from the worker
            // thread.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((IDeltaRefurbishView)this).SetCurrentSoftwareVersionLabel), currentSoftwareVersion);
                return;
            }

            // Replaces the designer placeholder text "Not available".
            this.currentSoftwareVesionValue.Text = currentSoftwareVersion;
        }

        /// <summary>
        /// Sets the new software version label.
        /// </summary>
        /// <param name="newSoftwareVersion">New software version.</param>
        void IDeltaRefurbishView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            // Same marshalling pattern as the current version setter.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((IDeltaRefurbishView)this).SetNewSoftwareVersionLabel), newSoftwareVersion);
                return;
            }

            this.newSoftwareVersionValue.Text = newSoftwareVersion;
        }

        /// <summary>
        /// Sets the start refurbish button state.
        /// </summary>
        /// <param name="refurbishAvailable">Refurbish available state.</param>
        void IDeltaRefurbishView.SetStartButtonState(bool refurbishAvailable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IDeltaRefurbishView)this).SetStartButtonState), refurbishAvailable);
                return;
            }

            // The designer leaves the button disabled, so refurbish cannot start until the
            // presenter passes true here.
            startButton.Enabled = refurbishAvailable;
        }

        /// <summary>
        /// Shows update software succeeded dialog with message text.
        /// </summary>
        /// <param name="message">Message text.</param>
        /// <param name="success">Dialog result.</param>
        void IDeltaRefurbishView.ShowSoftwareUpdateSucceeded(string message, bool success)
        {

            if (InvokeRequired)
            {
                // A lambda is used because the call has two arguments; it captures message and
                // success and replays them on the UI thread.
                MethodInvoker method = () => ((IDeltaRefurbishView)this).ShowSoftwareUpdateSucceeded(message, success);
                Invoke(method);
                return;
            }

            // The flag chooses the icon: true shows DialogImage.Completion and false shows
            // DialogImage.Error, so one method reports both outcomes.
            formHost.ShowMessageDialog(this, Resources.Feature_DisplayName, message, success ? DialogImage.Completion : DialogImage.Error);
        }
        
        /// <summary>
        /// Show update software failed dialog with message text.
        /// </summary>
        /// <param name="message">Message text.</param>
        /// <param name="exception">Exception.</param>
        void IDeltaRefurbishView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            if (InvokeRequired)
            {
                MethodInvoker method = () => ((IDeltaRefurbishView)this).ShowSoftwareUpdateFailed(message, exception);
                Invoke(method);
                return;
            }

            // The message and the exception are passed to the form host unchanged.
            formHost.ShowErrorDialog(this, Resources.Feature_DisplayName, message, exception);
        }
        
        /// <summary>
        /// Shows the refurbish dialog.
        /// </summary>
        void IDeltaRefurbishView.ShowRefurbishDialog()
        {
            if (InvokeRequired)
            {
                // The method has no arguments, so a MethodInvoker over the method group is enough
                // here.
                Invoke(new MethodInvoker(((IDeltaRefurbishView)this).ShowRefurbishDialog));
                return;
            }
            // Each call builds a new dialog from the stored services and the data package current
            // at that moment; the using block disposes the dialog after its result is reported.
            using (var refurbishDialog = new Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog.RefurbishDialogView(delta, deltaFlash, dataPackage.CurrentDataPackage, dataPackageDownload, deltaComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, fiReReporting, softwareUpdatePolicy, formHost))
            {
                // The next line reads the dialog's outcome, so it expects this call to return only
                // after the dialog has closed.
                formHost.ShowDialog(refurbishDialog);
                // Done inside the using block because RefurbishError and Canceled are read from
                // the dialog before it is disposed.
                presenter.HandleRefurbishCompleted(refurbishDialog.RefurbishError, refurbishDialog.Canceled);
            }
        }
        #endregion

        #region Implementation of IActivatable

        /// <summary>
        /// Activates plugin view.
        /// </summary>
        void IActivatable.Activate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }
            // Marshalled like the view setters, so presenter.Activate always runs on the control's
            // thread.
            presenter.Activate();
        }

        /// <summary>
        /// Deactivates plugin view.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }
            // Same marshalling as Activate, so activation and deactivation reach the presenter on
            // one thread.
            presenter.Deactivate();
        }

        #endregion

        /// <summary>
        /// Handles the refurbish button click.
        /// </summary>
        /// <param name="sender">Sender object of the event.</param>
        /// <param name="e">Event args.</param>
        private void HandleRefurbishButtonClick(object sender, System.EventArgs e)
        {
            // Wired to startButton.Click in InitializeComponent; the view keeps no logic here and
            // forwards the click to the presenter.
            presenter.HandleRefurbishButtonClick();
        }
        
        #endregion Methods

        #region Generated

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check decides whether
            // anything is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base plugin area always gets its
            // cleanup.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.startButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.PlugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.pluginProperties = new Nokia.CareSuite.UI.Controls.PluginProperties();
            this.currentSoftwareVesionLabel = new System.Windows.Forms.Label();
            this.currentSoftwareVesionValue = new System.Windows.Forms.Label();
            this.newSoftwareVersionLabel = new System.Windows.Forms.Label();
            this.newSoftwareVersionValue = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.PlugInOverview.SuspendLayout();
            this.pluginProperties.ControlsContainer.SuspendLayout();
            this.pluginProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pluginProperties);
            this.panel1.Controls.Add(this.PlugInOverview);
            this.panel1.Size = new System.Drawing.Size(640, 397);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.startButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 425);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(640, 55);
            // 
            // startButton
            // 
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startButton.Enabled = false;
            this.startButton.ImageDocked = true;
            this.startButton.Location = new System.Drawing.Point(536, 10);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(94, 35);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "&Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.HandleRefurbishButtonClick);
            // 
            // PlugInOverview
            // 
            this.PlugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.PlugInOverview.AutoSize = true;
            this.PlugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.PlugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.PlugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlugInOverview.Header.Enabled = true;
            this.PlugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PlugInOverview.Header.Height = 35;
            this.PlugInOverview.Header.Image = ((System.Drawing.Image)(null));
            this.PlugInOverview.Header.IsExpanded = true;
            this.PlugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.PlugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.PlugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.PlugInOverview.Header.Name = "SectionHeader";
            this.PlugInOverview.Header.Size = new System.Drawing.Size(560, 35);
            this.PlugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Standard;
            this.PlugInOverview.Header.TabIndex = 0;
            this.PlugInOverview.Header.Text = "Overview";
            this.PlugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.PlugInOverview.Header.UseVisualStyleBackColor = true;
            this.PlugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.PlugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.PlugInOverview.InternalPanel.Name = "InternalPanel";
            this.PlugInOverview.InternalPanel.Size = new System.Drawing.Size(560, 87);
            this.PlugInOverview.IsBusy = false;
            this.PlugInOverview.IsExpanded = true;
            this.PlugInOverview.Location = new System.Drawing.Point(40, 30);
            this.PlugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.PlugInOverview.Name = "PlugInOverview";
            this.PlugInOverview.NoteText = "NOTE: The system removes all user content and setting from the product and progra" +
    "ms it to default factory settings.";
            this.PlugInOverview.OverviewText = "During refurbishment the system automatically reads data from data package for co" +
    "nnected product.";
            this.PlugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Standard;
            this.PlugInOverview.Size = new System.Drawing.Size(560, 122);
            this.PlugInOverview.TabIndex = 1;
            this.PlugInOverview.WarningVisible = true;
            // 
            // pluginProperties
            // 
            this.pluginProperties.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.pluginProperties.ControlsContainer.Controls.Add(this.currentSoftwareVesionLabel);
            this.pluginProperties.ControlsContainer.Controls.Add(this.currentSoftwareVesionValue);
            this.pluginProperties.ControlsContainer.Controls.Add(this.newSoftwareVersionLabel);
            this.pluginProperties.ControlsContainer.Controls.Add(this.newSoftwareVersionValue);
            this.pluginProperties.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginProperties.ControlsContainer.Location = new System.Drawing.Point(0, 31);
            this.pluginProperties.ControlsContainer.Name = "ControlsContainer";
            this.pluginProperties.ControlsContainer.Size = new System.Drawing.Size(560, 184);
            this.pluginProperties.ControlsContainer.TabIndex = 1;
            this.pluginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginProperties.Location = new System.Drawing.Point(40, 152);
            this.pluginProperties.Name = "pluginProperties";
            this.pluginProperties.Size = new System.Drawing.Size(560, 215);
            this.pluginProperties.TabIndex = 2;
            // 
            // currentSoftwareVesionLabel
            // 
            this.currentSoftwareVesionLabel.AutoSize = true;
            this.currentSoftwareVesionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentSoftwareVesionLabel.Location = new System.Drawing.Point(3, 0);
            this.currentSoftwareVesionLabel.Name = "currentSoftwareVesionLabel";
            this.currentSoftwareVesionLabel.Size = new System.Drawing.Size(144, 15);
            this.currentSoftwareVesionLabel.TabIndex = 3;
            this.currentSoftwareVesionLabel.Text = "Current software version:";
            // 
            // currentSoftwareVesionValue
            // 
            this.currentSoftwareVesionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentSoftwareVesionValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentSoftwareVesionValue.Location = new System.Drawing.Point(153, 0);
            this.currentSoftwareVesionValue.Name = "currentSoftwareVesionValue";
            this.currentSoftwareVesionValue.Size = new System.Drawing.Size(404, 15);
            this.currentSoftwareVesionValue.TabIndex = 5;
            this.currentSoftwareVesionValue.Text = "Not available";
            // 
            // newSoftwareVersionLabel
            // 
            this.newSoftwareVersionLabel.AutoSize = true;
            this.newSoftwareVersionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newSoftwareVersionLabel.Location = new System.Drawing.Point(19, 30);
            this.newSoftwareVersionLabel.Name = "newSoftwareVersionLabel";
            this.newSoftwareVersionLabel.Size = new System.Drawing.Size(128, 15);
            this.newSoftwareVersionLabel.TabIndex = 4;
            this.newSoftwareVersionLabel.Text = "New software version:";
            // 
            // newSoftwareVersionValue
            // 
            this.newSoftwareVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newSoftwareVersionValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newSoftwareVersionValue.Location = new System.Drawing.Point(153, 30);
            this.newSoftwareVersionValue.Name = "newSoftwareVersionValue";
            this.newSoftwareVersionValue.Size = new System.Drawing.Size(404, 15);
            this.newSoftwareVersionValue.TabIndex = 6;
            this.newSoftwareVersionValue.Text = "Not available";
            // 
            // DeltaRefurbishView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeltaRefurbishView";
            this.Size = new System.Drawing.Size(640, 480);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.PlugInOverview.ResumeLayout(false);
            this.PlugInOverview.PerformLayout();
            this.pluginProperties.ControlsContainer.ResumeLayout(false);
            this.pluginProperties.ControlsContainer.PerformLayout();
            this.pluginProperties.ResumeLayout(false);
            this.pluginProperties.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Its enabled state changes only through SetStartButtonState.
        /// </summary>
        private CareSuiteButton startButton;
        private System.Windows.Forms.Label currentSoftwareVesionLabel;
        private PluginProperties pluginProperties;
        private System.Windows.Forms.Label newSoftwareVersionLabel;
        /// <summary>
        /// The two Value labels are the only ones the presenter writes through the view setters;
        /// the matching Label fields hold fixed captions.
        /// </summary>
        private System.Windows.Forms.Label currentSoftwareVesionValue;
        private System.Windows.Forms.Label newSoftwareVersionValue;
        /// <summary>
        /// Declared in the usual designer form but never assigned in InitializeComponent, which is
        /// why Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PlugInOverview PlugInOverview;

        #endregion

        #endregion Generated
        
    }
}
