using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    /// <summary>
    /// The DBI battery info plug-in: shows the battery's capacity, charging cycles and measurements
    /// and resets its charging counter.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature("DBI Battery Info", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiDbiBatteryInfoView : PlugInArea, IActivatable, IPapiDbiBatteryInfoView
    {
        private readonly PapiDbiBatteryInfoPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiDbiBatteryInfoView" /> class.
        /// </summary>
        /// <param name="papi">PAPI to use by model.</param>
        /// <param name="actionReporting">Action reporting.</param>
        [CLSCompliant(false)]
        public PapiDbiBatteryInfoView(IPapi papi, IActionReporting actionReporting)
        {
            InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;
            var model = new PapiDbiBatteryInfoModel(papi, actionReporting);
            this.presenter = new PapiDbiBatteryInfoPresenter(this, model);
        }

        /// <summary>
        /// Occurs when the reset button is clicked.
        /// </summary>
        public event EventHandler ButtonResetClick;

        #region IPapiDbiBatteryInfoView Members

        void IPapiDbiBatteryInfoView.SetCurrentCapacity(string capacity)
        {
            this.InvokeIfRequired(() => this.labelCapacity.Text = capacity);
        }

        void IPapiDbiBatteryInfoView.SetChargingCycles(string chargingCycles)
        {
            this.InvokeIfRequired(() => this.labelChargingCycles.Text = chargingCycles);
        }

        void IPapiDbiBatteryInfoView.SetResetButtonAccessibility(bool enabled)
        {
            this.InvokeIfRequired(() => this.buttonReset.Enabled = enabled);
        }

        void IPapiDbiBatteryInfoView.SetResultAreaVisibility(bool visible)
        {
            this.InvokeIfRequired(() => this.labelResult.Visible = visible);
        }

        void IPapiDbiBatteryInfoView.AddDataGridViewRows(DataGridViewRow[] rows)
        {
            this.InvokeIfRequired(() => this.dataGridViewMeasurements.Rows.AddRange(rows));
        }

        void IPapiDbiBatteryInfoView.ClearDataGridViewRows()
        {
            this.InvokeIfRequired(() => this.dataGridViewMeasurements.Rows.Clear());
        }

        void IPapiDbiBatteryInfoView.SetResult(bool success, string message)
        {
            this.InvokeIfRequired(() =>
            {
                this.labelResult.ForeColor = success ? Color.Green : Color.Red;
                this.labelResult.Text = message;
            });
        }

        DialogResult IPapiDbiBatteryInfoView.ShowConfirmationDialog(string message, string title, MessageBoxButtons buttons)
        {
            return MessageBox.Show(this, message, title, buttons, MessageBoxIcon.Question);
        }

        #endregion

        #region IActivatable implementation

        void IActivatable.Activate()
        {
            this.InvokeIfRequired(this.presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            this.InvokeIfRequired(this.presenter.Deactivate);
        }

        #endregion

        private void InvokeIfRequired(MethodInvoker method)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(method);
                return;
            }

            method();
        }

        private void ButtonResetClicked(object sender, EventArgs e)
        {
            EventHandler handler = this.ButtonResetClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelCapacityHeader = new System.Windows.Forms.Label();
            this.labelCapacity = new System.Windows.Forms.Label();
            this.labelChargingCyclesHeader = new System.Windows.Forms.Label();
            this.labelChargingCycles = new System.Windows.Forms.Label();
            this.dataGridViewMeasurements = new System.Windows.Forms.DataGridView();
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonReset = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurements)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelCapacityHeader);
            this.panel1.Controls.Add(this.labelCapacity);
            this.panel1.Controls.Add(this.labelChargingCyclesHeader);
            this.panel1.Controls.Add(this.labelChargingCycles);
            this.panel1.Controls.Add(this.dataGridViewMeasurements);
            this.panel1.Controls.Add(this.labelResult);
            this.panel1.Size = new System.Drawing.Size(480, 386);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.buttonReset);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 414);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(480, 55);
            // 
            // labelCapacityHeader
            // 
            this.labelCapacityHeader.AutoSize = true;
            this.labelCapacityHeader.Location = new System.Drawing.Point(40, 30);
            this.labelCapacityHeader.Name = "labelCapacityHeader";
            this.labelCapacityHeader.Text = "Current capacity:";
            // 
            // labelCapacity
            // 
            this.labelCapacity.AutoSize = true;
            this.labelCapacity.Location = new System.Drawing.Point(160, 30);
            this.labelCapacity.Name = "labelCapacity";
            // 
            // labelChargingCyclesHeader
            // 
            this.labelChargingCyclesHeader.AutoSize = true;
            this.labelChargingCyclesHeader.Location = new System.Drawing.Point(40, 54);
            this.labelChargingCyclesHeader.Name = "labelChargingCyclesHeader";
            this.labelChargingCyclesHeader.Text = "Charging cycles:";
            // 
            // labelChargingCycles
            // 
            this.labelChargingCycles.AutoSize = true;
            this.labelChargingCycles.Location = new System.Drawing.Point(160, 54);
            this.labelChargingCycles.Name = "labelChargingCycles";
            // 
            // dataGridViewMeasurements
            // 
            this.dataGridViewMeasurements.AllowUserToAddRows = false;
            this.dataGridViewMeasurements.AllowUserToDeleteRows = false;
            this.dataGridViewMeasurements.ReadOnly = true;
            this.dataGridViewMeasurements.RowHeadersVisible = false;
            this.dataGridViewMeasurements.Columns.Add("Date", "Date");
            this.dataGridViewMeasurements.Columns.Add("Time", "Time");
            this.dataGridViewMeasurements.Columns.Add("Capacity", "Capacity");
            this.dataGridViewMeasurements.Columns.Add("MeasuredTime", "Measured time");
            this.dataGridViewMeasurements.Location = new System.Drawing.Point(40, 84);
            this.dataGridViewMeasurements.Name = "dataGridViewMeasurements";
            this.dataGridViewMeasurements.Size = new System.Drawing.Size(400, 220);
            this.dataGridViewMeasurements.TabIndex = 0;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(40, 316);
            this.labelResult.Name = "labelResult";
            this.labelResult.Visible = false;
            // 
            // buttonReset
            // 
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonReset.Enabled = false;
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(140, 35);
            this.buttonReset.TabIndex = 0;
            this.buttonReset.Text = "Reset counters";
            this.buttonReset.Click += new System.EventHandler(this.ButtonResetClicked);
            // 
            // PapiDbiBatteryInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiDbiBatteryInfoView";
            this.Size = new System.Drawing.Size(480, 469);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurements)).EndInit();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelCapacityHeader;
        private System.Windows.Forms.Label labelCapacity;
        private System.Windows.Forms.Label labelChargingCyclesHeader;
        private System.Windows.Forms.Label labelChargingCycles;
        private System.Windows.Forms.DataGridView dataGridViewMeasurements;
        private System.Windows.Forms.Label labelResult;
        private CareSuiteButton buttonReset;

        #endregion
    }
}
