/*
 * Hosts the accelerometer test screen as a plug-in area and hands all test logic to a presenter.
 * The constructor builds the controls, wires the Start and Stop clicks to the presenter, then
 * creates a model over the given Draco endpoint and a presenter that holds both this view and that
 * model. Activate and Deactivate only forward to the presenter. Each public setter may be called
 * from any thread: if InvokeRequired is true it re-runs itself on the UI thread through Invoke and
 * returns, so controls are only changed on the thread that owns them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Nokia.CareSuite.Generic;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.PlugIns.DracoAccelerometerTest.Properties;
using Nokia.Draco.Common;
using Nokia.Draco.Common.Models.Events;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Types;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
	[ExcludeFromCodeCoverage]
    [Feature("Accelerometer Test", typeof(Resources), "Feature_DisplayName", "AccelerometerTestIcon")]
    [FeatureImplementation("Draco")]
    [PlugIn]
    public partial class DracoAccelerometerTestView : PlugInArea, IActivatable, IDracoAccelerometerTestView
    {
        /// <summary>
        /// Assigned once in the constructor; the click handlers read it each time a button is
        /// pressed.
        /// </summary>
        private readonly DracoAccelerometerTestPresenter presenter;

        public DracoAccelerometerTestView(IDeviceEndpoint<IDracoConnection> draco)
        {
            // Must run before AttachEvents, which subscribes to the buttons created here.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;
			// The click lambdas read the presenter field when a click happens, not now, so they
			// can be attached before the presenter is created below.
			this.AttachEvents();

            IDracoAccelerometerTestModel model = new DracoAccelerometerTestModel(draco);
            presenter = new DracoAccelerometerTestPresenter(this, model);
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
            // The thread check uses the overview control whose property is set below. Invoke
            // blocks the caller until the UI thread has run the repeated call.
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke(new MethodInvoker(() => this.SetWarningVisible(visible)));
                return;
            }

            plugInOverview1.WarningVisible = visible;
        }

        public void SetPlugInName(string name)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetPlugInName(name)));
                return;
            }

            PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetOverviewText(text)));
                return;
            }

            plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetHeaderText(text)));
                return;
            }

            plugInOverview1.Header.Text = text;
        }

        public void SetTestInstruction(string text)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetTestInstruction(text)));
                return;
            }

            this.accelerometerTestInstruction.Text = text;
        }

        /// <summary>
        /// Gives the idle layout, Start on and Stop off, the same result as
        /// SetControlStates(false).
        /// </summary>
        public void EnableControls()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.EnableControls));
                return;
            }

            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
        }

        /// <summary>
        /// Turns both buttons off, so the test can be neither started nor stopped; SetControlStates
        /// always leaves one of them enabled.
        /// </summary>
        public void DisableControls()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.DisableControls));
                return;
            }

            this.startButton.Enabled = false;
            this.stopButton.Enabled = false;
        }

        /// <summary>
        /// Writes the same resource text into all three axis labels, replacing any sign left from
        /// an earlier reading.
        /// </summary>
        public void ClearResults()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ClearResults));
                return;
            }

            this.gravityXValue.Text = Resources.ClearResultText;
            this.gravityYValue.Text = Resources.ClearResultText;
            this.gravityZValue.Text = Resources.ClearResultText;
        }


        /// <summary>
        /// Shares NoteText with SetErrorMessage, so whichever of the two runs last is what the
        /// overview shows.
        /// </summary>
        public void SetWarningText(string text)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke(new MethodInvoker(() => this.SetWarningText(text)));
                return;
            }
            plugInOverview1.NoteText = text;
        }

        public void SetErrorMessage(string errorMessage)
        {
            if (plugInOverview1.InvokeRequired)
            {
                plugInOverview1.Invoke(new MethodInvoker(() => this.SetErrorMessage(errorMessage)));
                return;
            }

            plugInOverview1.NoteText = errorMessage;
        }

        /// <summary>
        /// True gives Start off and Stop on; false gives the reverse.
        /// </summary>
        public void SetControlStates(bool testRunning)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetControlStates(testRunning)));
                return;
            }

            if (testRunning)
            {
                this.SetStartButtonEnabled(false);
                this.SetStopButtonEnabled(true);
            }
            else
            {
                this.SetStartButtonEnabled(true);
                this.SetStopButtonEnabled(false);
            }
        }

        public void SetAccelerometerCoordinates(AccelerometerCoordinates coordinates)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetAccelerometerCoordinates(coordinates)));
                return;
            }

            // Only the sign of each axis is shown, not its size: GravityX of -0.4 gives "-", while
            // 0 or 0.9 gives "+", because zero is not below zero.
            this.gravityXValue.Text = coordinates.GravityX < 0 ? "-" : "+";
            this.gravityYValue.Text = coordinates.GravityY < 0 ? "-" : "+";
            this.gravityZValue.Text = coordinates.GravityZ < 0 ? "-" : "+";

        }

        #region Helpers

        private void SetStartButtonEnabled(bool enabled)
        {
            this.startButton.Enabled = enabled;
        }

        private void SetStopButtonEnabled(bool enabled)
        {
            this.stopButton.Enabled = enabled;
        }

		/// <summary>
		/// Called only from the constructor, so each button has one handler and a click reaches the
		/// presenter once.
		/// </summary>
		private void AttachEvents()
		{
			this.startButton.Click += (sender, args) => this.presenter.StartTest();
			this.stopButton.Click += (sender, args) => this.presenter.StopTest();
		}

       
        #endregion
    }
}
