/*
 * Hosts the accelerometer test as a CareSuite plug-in area and implements the view contract. The
 * constructor builds the controls, wires Start and Stop to the presenter, and gives the presenter
 * this view plus a model built around the supplied IChiTest. Activate and Deactivate are passed
 * straight to the presenter. Most setters check InvokeRequired and re-run themselves on the UI
 * thread, so callers on any thread can use them. Coordinates are shown only as the sign of each
 * gravity axis.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest
{
    [Feature("Accelerometer Test", typeof(Properties.Resources), "Feature_DisplayName", "AccelerometerTestIcon")]
    [FeatureImplementation("Quattro")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [PlugIn]
    public partial class QuattroAccelerometerTestView : PlugInArea, IActivatable, IQuattroAccelerometerTestView
    {
        private readonly QuattroAccelerometerTestPresenter presenter;

        [CLSCompliant(false)]
        public QuattroAccelerometerTestView(IChiTest chiTest)
        {
            // Must run first, because it creates the buttons that AttachEvents subscribes to;
            // reversing the order would hit null controls.
            InitializeComponent();
            PlugInName = Properties.Resources.Feature_DisplayName;
            // Subscribing before presenter is assigned works because the handlers read the field
            // only when a button is clicked, after the constructor has finished.
            AttachEvents();
            IQuattroAccelerometerTestModel testModel = new QuattroAccelerometerTestModel(chiTest);
            presenter = new QuattroAccelerometerTestPresenter(this, testModel);
        }

        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetWarningVisible(bool visible)
        {
            if (plugInOverview1.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the same method,
                // which then finds InvokeRequired false and sets the property.
                plugInOverview1.Invoke((MethodInvoker)(() => SetWarningVisible(visible)));
                return;
            }

            plugInOverview1.WarningVisible = visible;
        }

        public void SetPlugInName(string name)
        {
            PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker)(() => SetOverviewText(text)));
                return;
            }

            plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker)(() => SetHeaderText(text)));
                return;
            }

            plugInOverview1.Header.Text = text;
        }

        public void SetTestInstruction(string text)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetTestInstruction(text)));
                return;
            }

            accelerometerTestInstruction.Text = text;
        }

        public void EnableControls()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)EnableControls);
                return;
            }

            // Idle state: Start is usable and Stop stays off. DisableControls below turns both
            // off.
            startButton.Enabled = true;
            stopButton.Enabled = false;
        }

        public void DisableControls()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)DisableControls);
                return;
            }

            startButton.Enabled = false;
            stopButton.Enabled = false;
        }

        public void ClearResults()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)ClearResults);
                return;
            }

            // All three value labels get the same resource text, replacing any sign shown by
            // SetAccelerometerCoordinates.
            gravityXValue.Text = Properties.Resources.ClearResultText;
            gravityYValue.Text = Properties.Resources.ClearResultText;
            gravityZValue.Text = Properties.Resources.ClearResultText;
        }

        public void SetWarningText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker)(() => SetWarningText(text)));
                return;
            }

            // Warning text and error message both write NoteText, so they share one slot and
            // whichever call runs last is shown.
            plugInOverview1.NoteText = text;
        }

        public void SetErrorMessage(string errorMessage)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke((MethodInvoker)(() => SetErrorMessage(errorMessage)));
                return;
            }

            plugInOverview1.NoteText = errorMessage;
        }

        /// <summary>
        /// Has no thread check of its own; each helper marshals to the UI thread separately.
        /// </summary>
        public void SetControlStates(bool testRunning)
        {
            if (testRunning)
            {
                SetStartButtonEnabled(false);
                SetStopButtonEnabled(true);
            }
            else
            {
                SetStartButtonEnabled(true);
                SetStopButtonEnabled(false);
            }
        }

        public void SetAccelerometerCoordinates(AccelerometerCoordinates coordinates)
        {
            if (InvokeRequired)
            {
                // The coordinates value is captured by the lambda and passed unchanged to the
                // UI-thread call.
                Invoke((MethodInvoker)(() => SetAccelerometerCoordinates(coordinates)));
                return;
            }
            
            // Each label shows "-" for a negative reading and "+" otherwise. For example, GravityX
            // of -1 shows "-", and 0 or 2 shows "+".
            gravityXValue.Text = coordinates.GravityX < 0 ? "-" : "+";
            gravityYValue.Text = coordinates.GravityY < 0 ? "-" : "+";
            gravityZValue.Text = coordinates.GravityZ < 0 ? "-" : "+";
        }

        private void SetStartButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetStartButtonEnabled(enabled)));
                return;
            }

            startButton.Enabled = enabled;
        }

        private void SetStopButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetStopButtonEnabled(enabled)));
                return;
            }

            stopButton.Enabled = enabled;
        }

        private void AttachEvents()
        {
            // Clicks only forward to the presenter; whether a test may start or stop depends on
            // the button states set through SetControlStates, EnableControls and DisableControls.
            startButton.Click += (sender, args) => presenter.StartTest();
            stopButton.Click += (sender, args) => presenter.StopTest();
        }
    }
}
