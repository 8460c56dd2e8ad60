/*
 * WinForms plug-in page for the SIM test and the view for BraretixSimTestModel, which it creates
 * in its constructor, passing itself. Clicks on the two Read buttons call the model with slot 1 or
 * slot 2, and the model calls back through the IBraretixSimTestView methods. Every public callback
 * and both IActivatable methods check InvokeRequired and re-enter themselves on the UI thread with
 * Invoke, so the model may call them from any thread. The layout has a SIM 1 group with a
 * test-status label, and a SIM 2 group with presence and test-status labels.
 */
namespace Nokia.CareSuite.PlugIns.BraretixSimTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    using Nokia.CareSuite.PlugIns.BraretixSimTest.Dialogs;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.BraretixSimTest.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.Braretix;
    using Nokia.Braretix.Product;
    using Nokia.Braretix.Product.Sim;
    using Nokia.RD.PlugIn.Attributes;

    using Resources = Nokia.CareSuite.PlugIns.BraretixSimTest.Properties.Resources;

    /// <summary>
    /// PlugIn area view class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [FeatureImplementation("Braretix")]
    [Feature("SIM Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    public sealed class BraretixSimTestView : PlugInArea, IBraretixSimTestView, IActivatable
    {
        /// <summary>
        /// Plugin model.
        /// </summary>
        private readonly BraretixSimTestModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixSimTestView"/> class.
        /// </summary>
        /// <param name="braretix">The braretix.</param>
        /// <param name="actionReporting">The action reporting.</param>
        public BraretixSimTestView(IBraretixIsi braretix, IActionReporting actionReporting)
        {
            // Both arguments are checked before any control is built; actionReporting is only
            // checked, not kept.
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.InitializeComponent();

            PlugInName = Resources.Feature_DisplayName;
            plugInOverview.OverviewText = Resources.OverviewText;

            // The model is created last, after the controls exist, because activating it writes to
            // them straight away.
            this.model = new BraretixSimTestModel(this, braretix);
        }

        /// <summary>
        /// Forwards with a null warning message; the Normal, Blank and Inactivated cases do not
        /// read it.
        /// </summary>
        public new void SetViewState(ViewState viewState)
        {
            this.SetViewState(viewState, null);
        }

        public void SetViewState(ViewState viewState, string warningMessage)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, and the return skips the
                // rest of the method on the calling thread.
                Invoke((MethodInvoker)(() => this.SetViewState(viewState, warningMessage)));
                return;
            }

            switch (viewState)
            {
                // Inactivated and Blank both hide the SIM panel and the warning.
                case ViewState.Inactivated:
                    plugInOverview.WarningVisible = false;
                    panelSimState.Visible = false;
                    break;

                case ViewState.Blank:
                    plugInOverview.WarningVisible = false;
                    panelSimState.Visible = false;
                    break;

                case ViewState.Normal:
                    plugInOverview.WarningVisible = false;
                    panelSimState.Visible = true;
                    panelSimState.Enabled = true;
                    break;

                // Warning keeps the results visible but disables the Read buttons through the
                // panel; WarningWithoutProperties hides them instead.
                case ViewState.Warning:
                    plugInOverview.NoteText = warningMessage;
                    plugInOverview.WarningVisible = true;
                    panelSimState.Visible = true;
                    panelSimState.Enabled = false;
                    break;

                case ViewState.WarningWithoutProperties:
                    plugInOverview.NoteText = warningMessage;
                    plugInOverview.WarningVisible = true;
                    panelSimState.Visible = false;
                    break;
            }
        }

        public void ShowWarningDialog(string warningMessage)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ShowWarningDialog(warningMessage)));
                return;
            }

            // The dialog is modal, so when it is reached through Invoke, the caller's thread waits
            // until it closes.
            WarningDialog.ShowDialog(warningMessage);
        }

        public void SetSimTestStatus(TsSimSlotNum slotNumber, string status)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetSimTestStatus(slotNumber, status)));
                return;
            }

            // Any slot other than TEST_SIM_SLOT_1 writes to the SIM 2 label.
            if (slotNumber == TsSimSlotNum.TEST_SIM_SLOT_1)
            {
                labelCardTestStatus.Text = status; 
            }
            else
            {
                labelCardTestStatus2.Text = status;
            }
        }

        public void SetSimPresenceStatus(TsSimSlotNum slotNumber, string status)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetSimPresenceStatus(slotNumber, status)));
                return;
            }

            // Only slot 2 has a presence label; calls for other slots are ignored.
            if (slotNumber == TsSimSlotNum.TEST_SIM_SLOT_2)
            {
                labelCardPresenceStatus2.Text = status;
            }
        }

        /// <summary>
        /// Explicit implementation, reachable only through IActivatable; forwards to the model on
        /// the UI thread.
        /// </summary>
        void IActivatable.Activate()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IActivatable)this).Activate()));
                return;
            }

            model.Activate();
        }

        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IActivatable)this).Deactivate()));
                return;
            }

            model.Deactivate();
        }

        private void ButtonReadSimStatusClick(object sender, EventArgs e)
        {
            model.HandleReadSimStatusButtonClicked(TsSimSlotNum.TEST_SIM_SLOT_1);
        }

        private void ButtonRead2SimStatusClick(object sender, EventArgs e)
        {
            // Both buttons share the model handler and differ only in the slot passed.
            model.HandleReadSimStatusButtonClicked(TsSimSlotNum.TEST_SIM_SLOT_2);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Code Generated by Windows Form Designer

        /// <summary>
        /// Designer layout; panel1 and careSuiteButtonPanel are not declared in this class but are
        /// sized here. The Click events of buttonRead and buttonRead2 are wired to the slot 1 and
        /// slot 2 handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panelSimState = new System.Windows.Forms.Panel();
            this.groupBoxSim2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRead2 = new System.Windows.Forms.Button();
            this.labelCardTestStatus2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelCardPresenceStatus2 = new System.Windows.Forms.Label();
            this.groupBoxSim1 = new System.Windows.Forms.GroupBox();
            this.buttonRead = new System.Windows.Forms.Button();
            this.labelCardTestStatus = new System.Windows.Forms.Label();
            this.labelCardTestStatusHeader = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.panelSimState.SuspendLayout();
            this.groupBoxSim2.SuspendLayout();
            this.groupBoxSim1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelSimState);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(426, 426);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 454);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(426, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.plugInOverview.Header.Size = new System.Drawing.Size(366, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(366, 98);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(46, 20);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "careSuiteLabel1";
            this.plugInOverview.OverviewText = "careSuiteLabel1";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Default;
            this.plugInOverview.Size = new System.Drawing.Size(366, 133);
            this.plugInOverview.TabIndex = 0;
            this.plugInOverview.WarningVisible = true;
            // 
            // panelSimState
            // 
            this.panelSimState.Controls.Add(this.groupBoxSim2);
            this.panelSimState.Controls.Add(this.groupBoxSim1);
            this.panelSimState.Location = new System.Drawing.Point(46, 157);
            this.panelSimState.Name = "panelSimState";
            this.panelSimState.Size = new System.Drawing.Size(337, 221);
            this.panelSimState.TabIndex = 11;
            // 
            // groupBoxSim2
            // 
            this.groupBoxSim2.Controls.Add(this.label1);
            this.groupBoxSim2.Controls.Add(this.buttonRead2);
            this.groupBoxSim2.Controls.Add(this.labelCardTestStatus2);
            this.groupBoxSim2.Controls.Add(this.label3);
            this.groupBoxSim2.Controls.Add(this.labelCardPresenceStatus2);
            this.groupBoxSim2.Location = new System.Drawing.Point(5, 89);
            this.groupBoxSim2.Name = "groupBoxSim2";
            this.groupBoxSim2.Size = new System.Drawing.Size(329, 126);
            this.groupBoxSim2.TabIndex = 11;
            this.groupBoxSim2.TabStop = false;
            this.groupBoxSim2.Text = "SIM 2 (only for DUAL SIM)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "SIM card presence check:";
            // 
            // buttonRead2
            // 
            this.buttonRead2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRead2.Location = new System.Drawing.Point(248, 97);
            this.buttonRead2.Name = "buttonRead2";
            this.buttonRead2.Size = new System.Drawing.Size(75, 23);
            this.buttonRead2.TabIndex = 6;
            this.buttonRead2.Text = "Read";
            this.buttonRead2.UseVisualStyleBackColor = true;
            this.buttonRead2.Click += this.ButtonRead2SimStatusClick;
            // 
            // labelCardTestStatus2
            // 
            this.labelCardTestStatus2.AutoSize = true;
            this.labelCardTestStatus2.Location = new System.Drawing.Point(159, 61);
            this.labelCardTestStatus2.Name = "labelCardTestStatus2";
            this.labelCardTestStatus2.Size = new System.Drawing.Size(10, 13);
            this.labelCardTestStatus2.TabIndex = 5;
            this.labelCardTestStatus2.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "SIM card test:";
            // 
            // labelCardPresenceStatus2
            // 
            this.labelCardPresenceStatus2.AutoSize = true;
            this.labelCardPresenceStatus2.Location = new System.Drawing.Point(159, 32);
            this.labelCardPresenceStatus2.Name = "labelCardPresenceStatus2";
            this.labelCardPresenceStatus2.Size = new System.Drawing.Size(10, 13);
            this.labelCardPresenceStatus2.TabIndex = 7;
            this.labelCardPresenceStatus2.Text = "-";
            // 
            // groupBoxSim1
            // 
            this.groupBoxSim1.Controls.Add(this.buttonRead);
            this.groupBoxSim1.Controls.Add(this.labelCardTestStatus);
            this.groupBoxSim1.Controls.Add(this.labelCardTestStatusHeader);
            this.groupBoxSim1.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSim1.Name = "groupBoxSim1";
            this.groupBoxSim1.Size = new System.Drawing.Size(329, 80);
            this.groupBoxSim1.TabIndex = 10;
            this.groupBoxSim1.TabStop = false;
            this.groupBoxSim1.Text = "SIM 1";
            // 
            // buttonRead
            // 
            this.buttonRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRead.Location = new System.Drawing.Point(250, 49);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(75, 23);
            this.buttonRead.TabIndex = 6;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += this.ButtonReadSimStatusClick;
            // 
            // labelCardTestStatus
            // 
            this.labelCardTestStatus.AutoSize = true;
            this.labelCardTestStatus.Location = new System.Drawing.Point(159, 30);
            this.labelCardTestStatus.Name = "labelCardTestStatus";
            this.labelCardTestStatus.Size = new System.Drawing.Size(10, 13);
            this.labelCardTestStatus.TabIndex = 5;
            this.labelCardTestStatus.Text = "-";
            // 
            // labelCardTestStatusHeader
            // 
            this.labelCardTestStatusHeader.AutoSize = true;
            this.labelCardTestStatusHeader.Location = new System.Drawing.Point(6, 30);
            this.labelCardTestStatusHeader.Name = "labelCardTestStatusHeader";
            this.labelCardTestStatusHeader.Size = new System.Drawing.Size(73, 13);
            this.labelCardTestStatusHeader.TabIndex = 8;
            this.labelCardTestStatusHeader.Text = "SIM card test:";
            // 
            // BraretixSimTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BraretixSimTestView";
            this.Size = new System.Drawing.Size(426, 509);
            this.panel1.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.panelSimState.ResumeLayout(false);
            this.groupBoxSim2.ResumeLayout(false);
            this.groupBoxSim2.PerformLayout();
            this.groupBoxSim1.ResumeLayout(false);
            this.groupBoxSim1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds both SIM groups, so SetViewState shows, hides or disables all Read buttons and
        /// labels together.
        /// </summary>
        private System.Windows.Forms.Panel panelSimState;
        private GroupBox groupBoxSim1;
        private Button buttonRead;
        private Label labelCardTestStatus;
        private Label labelCardTestStatusHeader;
        private PlugInOverview plugInOverview;
        private GroupBox groupBoxSim2;
        private Label label1;
        private Button buttonRead2;
        private Label labelCardTestStatus2;
        private Label label3;
        private Label labelCardPresenceStatus2;

        #endregion
    }
}
