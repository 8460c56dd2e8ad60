/*
 * The ambient light sensor test view of the Chi plug-ins: the overview with its disconnected note,
 * Start and Stop, the brightness that the sensor reports with its shade, and the failure of a run.
 * It builds the model and presenter over the services it is given; the presenter reaches it on its
 * own thread through InvokeIfNeeded.
 */
namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plug-in view of the ambient light sensor test.
    /// </summary>
    [Feature("ALS Test", typeof(Resources), "Feature_DisplayName", "FeatureIcon")]
    [FeatureImplementation("CHI")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class ChiAmbientLightSensorTestView : PlugInArea, IActivatable, IChiAmbientLightSensorTestView
    {
        private readonly ChiAmbientLightSensorTestPresenter presenter;
        private readonly PlugInOverview plugInOverview = new PlugInOverview { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel mainPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private readonly Label reportedValueLabel = new Label { AutoSize = true, Name = "reportedValueLabel" };
        private readonly Panel reportedValueColorPanel = new Panel { Size = new Size(60, 30), BorderStyle = BorderStyle.FixedSingle };
        private readonly Label failureLabel = new Label { AutoSize = true, Name = "failureLabel", ForeColor = Color.DarkRed, MaximumSize = new Size(420, 0) };
        private readonly Button startButton = new Button { AutoSize = true, Text = "Start", Name = "startButton" };
        private readonly Button stopButton = new Button { AutoSize = true, Text = "Stop", Name = "stopButton" };

        [CLSCompliant(false)]
        public ChiAmbientLightSensorTestView(IChiTest chiTest, IPapi papi, IPelravikLabel pelravikLabel, IActionReporting reporting)
        {
            PlugInName = Resources.Feature_DisplayName;
            plugInOverview.OverviewText = Resources.OverviewText;
            plugInOverview.NoteText = Resources.ProductDisconnectedMessage;
            plugInOverview.WarningVisible = false;
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { startButton, stopButton });
            mainPanel.Controls.AddRange(new Control[] { reportedValueColorPanel, reportedValueLabel, buttons, failureLabel });
            panel1.Controls.Add(mainPanel);
            panel1.Controls.Add(plugInOverview);
            startButton.Click += (sender, args) => presenter.StartTest();
            stopButton.Click += (sender, args) => presenter.StopTest();
            var model = new ChiAmbientLightSensorTestModel(chiTest, pelravikLabel, papi, new ThreadingWrapper(), reporting);
            presenter = new ChiAmbientLightSensorTestPresenter(model, this);
        }

        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetSensorReportedValue(string sensorValue)
        {
            reportedValueLabel.Text = sensorValue;
        }

        public void SetSensorReportedValueColor(Color color)
        {
            reportedValueColorPanel.BackColor = color;
        }

        public void SetFailureMessage(string failureMessage)
        {
            failureLabel.Text = failureMessage;
        }

        public void SetStartButtonState(bool state)
        {
            startButton.Enabled = state;
        }

        public void SetStopButtonState(bool state)
        {
            stopButton.Enabled = state;
        }

        public void ClearSensorReportedValue()
        {
            reportedValueLabel.Text = string.Empty;
        }

        public void SetDeviceDisconnectedState(bool state)
        {
            plugInOverview.WarningVisible = state;
        }

        public void SetMainPanelVisible(bool panelVisible)
        {
            mainPanel.Visible = panelVisible;
        }
    }
}
