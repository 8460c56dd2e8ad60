/*
 * The proximity sensor test view of the Quattro plug-ins: the overview with its warning note, the
 * instruction, Start and Stop, and the sensor status that the test reads. It builds the model and
 * presenter over the Chi test product it is given; the model's events come from other threads, so
 * each setter runs on the view's thread.
 */
namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.QuattroProximitySensorTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plug-in view of the proximity sensor test.
    /// </summary>
    [Feature("Proximity Sensor Test", typeof(Resources), "Feature_DisplayName", "QuattroProximitySensorTestIcon")]
    [FeatureImplementation("Quattro")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class QuattroProximitySensorTestView : PlugInArea, IActivatable, IQuattroProximitySensorTestView
    {
        private readonly QuattroProximitySensorTestPresenter presenter;
        private readonly PlugInOverview plugInOverview = new PlugInOverview { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label testInstruction = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0) };
        private readonly PictureBox sensorStatusPicture = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize };
        private readonly Label sensorStatusLabel = new Label { AutoSize = true, Name = "sensorStatusLabel" };
        private readonly Button startButton = new Button { AutoSize = true, Text = "Start", Name = "startButton" };
        private readonly Button stopButton = new Button { AutoSize = true, Text = "Stop", Name = "stopButton", Enabled = false };

        [CLSCompliant(false)]
        public QuattroProximitySensorTestView(IChiTest chiTest)
        {
            var content = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { startButton, stopButton });
            content.Controls.AddRange(new Control[] { testInstruction, sensorStatusPicture, sensorStatusLabel, buttons });
            panel1.Controls.Add(content);
            panel1.Controls.Add(plugInOverview);
            plugInOverview.Header.Text = Resources.OverviewHeaderText;
            startButton.Click += (sender, args) => presenter.StartTest();
            stopButton.Click += (sender, args) => presenter.StopTest();
            presenter = new QuattroProximitySensorTestPresenter(this, new QuattroProximitySensorTestModel(chiTest));
        }

        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetPlugInName(string name)
        {
            OnViewThread(() => PlugInName = name);
        }

        public void SetOverviewText(string text)
        {
            OnViewThread(() => plugInOverview.OverviewText = text);
        }

        public void SetHeaderText(string text)
        {
            OnViewThread(() => plugInOverview.Header.Text = text);
        }

        public void SetTestInstruction(string text)
        {
            OnViewThread(() => testInstruction.Text = text);
        }

        public void EnableControls()
        {
            SetControlStates(false);
        }

        public void DisableControls()
        {
            OnViewThread(() =>
            {
                startButton.Enabled = false;
                stopButton.Enabled = false;
            });
        }

        public void SetWarningVisible(bool visible)
        {
            OnViewThread(() => plugInOverview.WarningVisible = visible);
        }

        public void SetWarningText(string text)
        {
            OnViewThread(() => plugInOverview.NoteText = text);
        }

        public void SetErrorMessage(string errorMessage)
        {
            OnViewThread(() => plugInOverview.NoteText = errorMessage);
        }

        public void SetControlStates(bool testRunning)
        {
            OnViewThread(() =>
            {
                startButton.Enabled = !testRunning;
                stopButton.Enabled = testRunning;
            });
        }

        public void SetProximitySensorStatus(ProximitySensorStatus status)
        {
            OnViewThread(() =>
            {
                sensorStatusLabel.Text = status.IsCovered ? "covered" : "uncovered";
                sensorStatusPicture.Image = status.IsCovered ? Resources.proximitysensor_covered : Resources.proximitysensor_uncovered;
            });
        }

        public void ClearResults()
        {
            OnViewThread(() =>
            {
                sensorStatusLabel.Text = Resources.ClearResultText;
                sensorStatusPicture.Image = Resources.proximitysensor_uncovered;
            });
        }

        private void OnViewThread(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
