/*
 * Provides the WinForms plug-in control that implements the view interface. The constructor builds
 * the controls, wires the Start button to the presenter, and creates the presenter over a new
 * model built from the given test connection and reporting service. Calls through IActivatable are
 * forwarded to the presenter. The setter methods map directly onto label, panel and overview
 * properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ChiBarometerTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.UI.Controls;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    [ExcludeFromCodeCoverage]
    [FeatureAttribute(
        "Barometer Test",
        typeof(Resources),
        "Feature_DisplayName",
        "BarometerTestIcon")]
    [PlugInAttribute]
    [FeatureImplementationAttribute("CHI")]
    public sealed class ChiBarometerTestView
        : PlugInArea, IActivatable, IChiBarometerTestView
    {
        private readonly ChiBarometerTestPresenter presenter;
        private System.ComponentModel.IContainer components;
        private CareSuiteButtonPanel careSuiteButtonPanel1;
        private PlugInOverview plugInOverview;
        private System.Windows.Forms.Panel panelBarometer;
        private System.Windows.Forms.Label barometerTestLabel;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Button performButton;

        [CLSCompliant(false)]
        public ChiBarometerTestView(
            IChiTest chiTest, IActionReporting actionReporting)
        {
            // Must run first: AttachEvents, the overview text and the presenter's constructor all
            // use controls that InitializeComponent creates.
            InitializeComponent();
            AttachEvents();

            PlugInName = Resources.Feature_DisplayName;
            plugInOverview.OverviewText = Resources.PluginOverview;
            // The presenter is created last because its constructor calls back into this view's
            // setters, which need the controls to exist.
            presenter = new ChiBarometerTestPresenter(
                this, new ChiBarometerTestModel(chiTest, actionReporting));
        }

        void IActivatable.Activate()
        {
            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetTestResult(string result)
        {
            resultLabel.Text = result;
        }

        public void SetWarningVisible(bool visible)
        {
            plugInOverview.WarningVisible = visible;
        }

        public void SetBarometerVisible(bool visible)
        {
            panelBarometer.Visible = visible;
        }

        public void SetWarningText(string message)
        {
            plugInOverview.NoteText = message;
        }

        private void AttachEvents()
        {
            // The handler runs on the UI thread, and the model's read is synchronous, so the
            // interface waits for the device call to finish.
            performButton.Click += (sender, args) =>
            {
                presenter.PerformBarometerTest();
            };
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed if it was created; the base class handles its own
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 and careSuiteButtonPanel are not declared here and come from PlugInArea. The
        /// overview starts with its warning visible, but the presenter's constructor hides it and
        /// the barometer panel right after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            careSuiteButtonPanel1 = new CareSuiteButtonPanel();
            plugInOverview = new PlugInOverview();
            panelBarometer = new System.Windows.Forms.Panel();
            performButton = new System.Windows.Forms.Button();
            resultLabel = new System.Windows.Forms.Label();
            barometerTestLabel = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            plugInOverview.SuspendLayout();
            panelBarometer.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(plugInOverview);
            panel1.Controls.Add(panelBarometer);
            panel1.Size = new System.Drawing.Size(427, 417);
            // 
            // careSuiteButtonPanel
            // 
            careSuiteButtonPanel.Location = new System.Drawing.Point(0, 445);
            careSuiteButtonPanel.Size = new System.Drawing.Size(427, 55);
            // 
            // careSuiteButtonPanel1
            // 
            careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 418);
            careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            careSuiteButtonPanel1.Padding = new System.Windows.Forms.Padding(10);
            careSuiteButtonPanel1.Size = new System.Drawing.Size(427, 55);
            careSuiteButtonPanel1.TabIndex = 0;
            // 
            // plugInOverview
            // 
            plugInOverview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            plugInOverview.BackColor = System.Drawing.Color.Transparent;
            // 
            // plugInOverview.Header
            // 
            plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            plugInOverview.Header.Enabled = true;
            plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            plugInOverview.Header.Height = 35;
            plugInOverview.Header.Image = null;
            plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            plugInOverview.Header.IsExpanded = true;
            plugInOverview.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            plugInOverview.Header.Name = "SectionHeader";
            plugInOverview.Header.Size = new System.Drawing.Size(335, 35);
            plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Success;
            plugInOverview.Header.TabIndex = 0;
            plugInOverview.Header.Text = "Overview";
            plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            plugInOverview.Header.UseVisualStyleBackColor = true;
            // 
            // plugInOverview.InternalPanel
            // 
            plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            plugInOverview.InternalPanel.Name = "InternalPanel";
            plugInOverview.InternalPanel.Size = new System.Drawing.Size(335, 88);
            plugInOverview.IsBusy = false;
            plugInOverview.IsExpanded = true;
            plugInOverview.Location = new System.Drawing.Point(40, 30);
            plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            plugInOverview.Name = "plugInOverview";
            plugInOverview.NoteText = "careSuiteLabel1";
            plugInOverview.OverviewText = "careSuiteLabel1";
            plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Success;
            plugInOverview.Size = new System.Drawing.Size(335, 123);
            plugInOverview.TabIndex = 0;
            plugInOverview.WarningVisible = true;
            // 
            // panelBarometer
            // 
            panelBarometer.Controls.Add(performButton);
            panelBarometer.Controls.Add(resultLabel);
            panelBarometer.Controls.Add(barometerTestLabel);
            panelBarometer.Location = new System.Drawing.Point(40, 156);
            panelBarometer.Name = "panelBarometer";
            panelBarometer.Size = new System.Drawing.Size(335, 69);
            panelBarometer.TabIndex = 1;
            // 
            // performButton
            // 
            performButton.Location = new System.Drawing.Point(228, 43);
            performButton.Name = "performButton";
            performButton.Size = new System.Drawing.Size(75, 23);
            performButton.TabIndex = 2;
            performButton.Text = "Start";
            performButton.UseVisualStyleBackColor = true;
            // 
            // resultLabel
            // 
            resultLabel.Location = new System.Drawing.Point(111, 16);
            resultLabel.Name = "resultLabel";
            resultLabel.Size = new System.Drawing.Size(88, 13);
            resultLabel.TabIndex = 1;
            // 
            // barometerTestLabel
            // 
            barometerTestLabel.AutoSize = true;
            barometerTestLabel.Location = new System.Drawing.Point(14, 16);
            barometerTestLabel.Name = "barometerTestLabel";
            barometerTestLabel.Size = new System.Drawing.Size(78, 13);
            barometerTestLabel.TabIndex = 0;
            barometerTestLabel.Text = "Barometer test:";
            // 
            // ChiBarometerTestView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ChiBarometerTestView";
            Size = new System.Drawing.Size(427, 500);
            panel1.ResumeLayout(false);
            plugInOverview.ResumeLayout(false);
            panelBarometer.ResumeLayout(false);
            panelBarometer.PerformLayout();
            ResumeLayout(false);
        }
    }
}
