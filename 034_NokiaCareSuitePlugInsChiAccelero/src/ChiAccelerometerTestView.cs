/*
 * The accelerometer test view of the Chi plug-ins: the overview with its warning note, the
 * instruction, Start and Stop, and the gravity on the X, Y and Z axes that the test reads. It builds
 * the model and presenter over the Chi test product it is given; the model's events come from other
 * threads, so each setter runs on the view's thread.
 */
namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.ChiAccelerometerTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plug-in view of the accelerometer test.
    /// </summary>
    [Feature("Accelerometer Test", typeof(Resources), "Feature_DisplayName", "AccelerometerTestIcon")]
    [FeatureImplementation("CHI")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class ChiAccelerometerTestView : PlugInArea, IActivatable, IChiAccelerometerTestView
    {
        private readonly ChiAccelerometerTestPresenter presenter;
        private readonly PlugInOverview plugInOverview = new PlugInOverview { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label testInstruction = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0) };
        private readonly Label gravityLabel = new Label { AutoSize = true, Name = "gravityLabel", Text = "X: -   Y: -   Z: -" };
        private readonly Button startButton = new Button { AutoSize = true, Text = "Start", Name = "startButton" };
        private readonly Button stopButton = new Button { AutoSize = true, Text = "Stop", Name = "stopButton", Enabled = false };

        [CLSCompliant(false)]
        public ChiAccelerometerTestView(IChiTest chiTest)
        {
            var content = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { startButton, stopButton });
            content.Controls.AddRange(new Control[] { testInstruction, gravityLabel, buttons });
            panel1.Controls.Add(content);
            panel1.Controls.Add(plugInOverview);
            startButton.Click += (sender, args) => presenter.StartTest();
            stopButton.Click += (sender, args) => presenter.StopTest();
            presenter = new ChiAccelerometerTestPresenter(this, new ChiAccelerometerTestModel(chiTest));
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

        public void SetAccelerometerCoordinates(AccelerometerCoordinates coordinates)
        {
            OnViewThread(() => gravityLabel.Text = string.Format(
                CultureInfo.CurrentCulture, "X: {0}   Y: {1}   Z: {2}", coordinates.GravityX, coordinates.GravityY, coordinates.GravityZ));
        }

        public void ClearResults()
        {
            OnViewThread(() => gravityLabel.Text = "X: -   Y: -   Z: -");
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
