/*
 * Provides the WinForms plug-in area for the SIM test. The constructor builds the model and
 * presenter, and the view carries out the presenter's requests by showing or enabling the SIM
 * panel, writing status labels and showing warning dialogs. SetViewState, ShowWarningDialog and
 * the activation calls re-dispatch themselves through Invoke when called off the control's thread.
 * The host's activation and the read button's click are both forwarded to the presenter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiSimTest.Dialogs;
using Nokia.CareSuite.PlugIns.PapiSimTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiSimTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiSimTest
{
	/// <summary>
	/// A UI class.
	/// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature("SIM Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiSimTestView : PlugInArea, IActivatable, IPapiSimTestView
    {
        /// <summary>
        /// Created in the constructor together with the model; the view passes itself to the
        /// presenter as its view.
        /// </summary>
        private readonly PapiSimTestPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiSimTestView" /> class.
        /// </summary>
        /// <param name="papi">PAPI to use by model.</param>
        /// <param name="actionReporting">Action reporting.</param>
        /// <param name="productModeManager">Product mode manager.</param>
        public PapiSimTestView(
            IPapi papi,
            IActionReporting actionReporting,
            IPapiProductModeManager productModeManager)
        {
            InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;
            // The model needs the host's services while the presenter needs this view, so both are
            // built here, after InitializeComponent has created the controls the presenter may
            // touch.
            IPapiSimTestModel model = new PapiSimTestModel(papi, actionReporting, productModeManager);
            this.presenter = new PapiSimTestPresenter(this, model);

        }

        #region IPapiSimTestView Members

        /// <summary>
        /// Handles showing and hiding of the view.
        /// </summary>
        /// <param name="viewState">The view state</param>
        public void SetViewState(ViewState viewState)
        {
            // Passes a null message, which the Warning states would copy into NoteText as is.
            this.SetViewState(viewState, null);
        }

        /// <summary>
        /// Handles showing and hiding of the view.
        /// </summary>
        /// <param name="viewState">The view state</param>
        /// <param name="warningMessage">Warning message</param>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            // When called off the control's thread, this method re-enters itself through a
            // blocking Invoke with the same arguments and returns, so the switch below only runs
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetViewState(viewState, warningMessage)));
                return;
            }

            // Values outside the five enum members match no case and change nothing.
            switch (viewState)
            {
                // Inactivated and Blank behave identically: the warning is hidden and the SIM
                // panel is hidden.
                case ViewState.Inactivated:
                    plugInOverview.WarningVisible = false;
                    this.panelSimState.Visible = false;
                    break;
                case ViewState.Blank:
                    plugInOverview.WarningVisible = false;
                    this.panelSimState.Visible = false;
                    break;
                case ViewState.Normal:
                    plugInOverview.WarningVisible = false;
                    this.panelSimState.Visible = true;
                    this.panelSimState.Enabled = true;
                    break;
                // Warning keeps the SIM panel visible but disabled, so its controls are shown but
                // cannot be used; WarningWithoutProperties hides the panel entirely.
                case ViewState.Warning:
                    plugInOverview.NoteText = warningMessage;
                    plugInOverview.WarningVisible = true;
                    this.panelSimState.Visible = true;
                    this.panelSimState.Enabled = false;
                    break;
                case ViewState.WarningWithoutProperties:
                    plugInOverview.NoteText = warningMessage;
                    plugInOverview.WarningVisible = true;
                    this.panelSimState.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Show warning dialog.
        /// </summary>
        /// <param name="papiException">Papi exception containing error details.</param>
        public void ShowWarningDialog(PapiException papiException)
        {
            // Uses the same Invoke re-dispatch as SetViewState; Invoke waits, so the caller stays
            // blocked until the modal dialog is closed.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.ShowWarningDialog(papiException)));
                return;
            }

            WarningDialog.ShowDialog(papiException);
        }

        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        /// <param name="warningMessage">The warning message</param>
        public void ShowWarningDialog(string warningMessage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.ShowWarningDialog(warningMessage)));
                return;
            }

            // Reaches the string overload of the dialog, which shows the message without an error
            // code.
            WarningDialog.ShowDialog(warningMessage);
        }

        #endregion

        /// <summary>
        /// Set SIM Status text.
        /// </summary>
        /// <param name="slotNumber">The sim slot to set the text to</param>
        /// <param name="readSimStatus">The sim status</param>
        public void SetLabel(int slotNumber, string readSimStatus)
        {
            // Slot 1 writes the first label; any other number, not only 2, writes the second
            // label.
            if (slotNumber == 1)
            {
                this.labelSim1Status.Text = readSimStatus;
            }
            else
            {
                this.labelSim2Status.Text = readSimStatus;
            }
        }

        #region IActivatable implementation

        /// <summary>
        /// Explicit implementation, so the host activates through IActivatable; the presenter's
        /// method group is cast to MethodInvoker so it can run on the UI thread when needed.
        /// </summary>
        void IActivatable.Activate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)this.presenter.Activate);
                return;
            }

            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivation is marshalled the same way, so the presenter's label resets and the model's
        /// unsubscription run on the UI thread.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)this.presenter.Deactivate);
                return;
            }

            this.presenter.Deactivate();
        }

        #endregion

        private void ButtonReadSimStatusClick(object sender, EventArgs e)
        {
            // Runs on the UI thread as a click handler, so the presenter's label writes need no
            // marshalling.
            this.presenter.HandleReadSimStatusButtonClicked();
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes of the components used by the plug-in.
        /// </summary>
        /// <param name="disposing">
        /// Indicating whether managed resources or all
        /// resources should be disposed.
        /// </param>
        protected override void Dispose(bool disposing)
	    {
		    // Disposes the designer components only on explicit disposal; the base class then
		    // releases the control's own resources.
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
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.buttonReadSimStatus = new System.Windows.Forms.Button();
            this.labelDualSim1Header = new System.Windows.Forms.Label();
            this.labelDualSim2Header = new System.Windows.Forms.Label();
            this.labelSim1Status = new System.Windows.Forms.Label();
            this.labelSim2Status = new System.Windows.Forms.Label();
            this.panelSimState = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.panelSimState.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelSimState);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(426, 386);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 414);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(426, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(289, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Expandable;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(289, 61);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 18); 
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Suggested device mode for vibra test is \'Test\' (test will not work in other modes)" +
                ".";
            this.plugInOverview.OverviewText = "The SIM test allows to test SIM card(s) functionality.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Expandable;
            this.plugInOverview.Size = new System.Drawing.Size(289, 96);
            this.plugInOverview.TabIndex = 0;
            this.plugInOverview.WarningVisible = true;
            // 
            // buttonReadSimStatus
            // 
            this.buttonReadSimStatus.Location = new System.Drawing.Point(28, 76);
            this.buttonReadSimStatus.Name = "buttonReadSimStatus";
            this.buttonReadSimStatus.Size = new System.Drawing.Size(156, 23);
            this.buttonReadSimStatus.TabIndex = 1;
            this.buttonReadSimStatus.Text = "Read SIM Status";
            this.buttonReadSimStatus.UseVisualStyleBackColor = true;
            this.buttonReadSimStatus.Click += new System.EventHandler(this.ButtonReadSimStatusClick);
            // 
            // labelDualSim1Header
            // 
            this.labelDualSim1Header.AutoSize = true;
            this.labelDualSim1Header.Location = new System.Drawing.Point(25, 15);
            this.labelDualSim1Header.Name = "labelDualSim1Header";
            this.labelDualSim1Header.Size = new System.Drawing.Size(38, 13);
            this.labelDualSim1Header.TabIndex = 3;
            this.labelDualSim1Header.Text = "SIM 1:";
            // 
            // labelDualSim2Header
            // 
            this.labelDualSim2Header.AutoSize = true;
            this.labelDualSim2Header.Location = new System.Drawing.Point(25, 39);
            this.labelDualSim2Header.Name = "labelDualSim2Header";
            this.labelDualSim2Header.Size = new System.Drawing.Size(38, 13);
            this.labelDualSim2Header.TabIndex = 4;
            this.labelDualSim2Header.Text = "SIM 2:";
            // 
            // labelSim1Status
            // 
            this.labelSim1Status.AutoSize = true;
            this.labelSim1Status.Location = new System.Drawing.Point(69, 15);
            this.labelSim1Status.Name = "labelSim1Status";
            this.labelSim1Status.Size = new System.Drawing.Size(10, 13);
            this.labelSim1Status.TabIndex = 6;
            this.labelSim1Status.Text = "-";
            // 
            // labelSim2Status
            // 
            this.labelSim2Status.AutoSize = true;
            this.labelSim2Status.Location = new System.Drawing.Point(69, 39);
            this.labelSim2Status.Name = "labelSim2Status";
            this.labelSim2Status.Size = new System.Drawing.Size(10, 13);
            this.labelSim2Status.TabIndex = 7;
            this.labelSim2Status.Text = "-";
            // 
            // panelSimState
            // 
            this.panelSimState.Controls.Add(this.buttonReadSimStatus);
            this.panelSimState.Controls.Add(this.labelDualSim1Header);
            this.panelSimState.Controls.Add(this.labelSim2Status);
            this.panelSimState.Controls.Add(this.labelDualSim2Header);
            this.panelSimState.Controls.Add(this.labelSim1Status);
            this.panelSimState.Location = new System.Drawing.Point(16, 118);
            this.panelSimState.Name = "panelSimState";
            this.panelSimState.Size = new System.Drawing.Size(313, 156);
            this.panelSimState.TabIndex = 9;
            // 
            // PapiSimTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiSimTestView";
            this.Size = new System.Drawing.Size(426, 469);
            this.panel1.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.panelSimState.ResumeLayout(false);
            this.panelSimState.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-managed container disposed in Dispose; InitializeComponent does not assign it
        /// here, so it can stay null, which the null check allows.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PlugInOverview plugInOverview;
        private System.Windows.Forms.Label labelSim2Status;
        private System.Windows.Forms.Label labelSim1Status;
        private System.Windows.Forms.Label labelDualSim2Header;
        private System.Windows.Forms.Label labelDualSim1Header;
        private System.Windows.Forms.Button buttonReadSimStatus;
        /// <summary>
        /// Holds the read button and the four labels, so hiding or disabling it in SetViewState
        /// affects all of them together.
        /// </summary>
        private System.Windows.Forms.Panel panelSimState;

        #endregion
    }
}
