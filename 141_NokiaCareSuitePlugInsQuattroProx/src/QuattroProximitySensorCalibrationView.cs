/*
 * Puts the proximity sensor calibration screen on a WinForms control and passes user actions to a
 * presenter, which pushes results back through the setter methods. The constructor builds the
 * model from the device handle and hands this view and the model to the presenter. Every method
 * checks InvokeRequired and, when called off the UI thread, re-enters itself through Invoke.
 * Invoke is synchronous, so the caller waits until the UI thread has run the delegate. On the UI
 * thread each method does one step: it forwards to the presenter or changes one control property.
 */
using System;
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{    
    [FeatureAttribute("Proximity Sensor Calibration", typeof(Properties.Resources), "Feature_DisplayName", "ChiProximitySensorCalibrationIcon")]
    [PlugInAttribute()]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class QuattroProximitySensorCalibrationView : PlugInArea, IActivatable, IQuattroProximitySensorCalibrationView
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so Activate, Deactivate and both
        /// button handlers all reach the same presenter and the same model.
        /// </summary>
        private QuattroProximitySensorCalibrationPresenter presenter;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chiTest">Chi device.</param>
        [CLSCompliant(false)]
        public QuattroProximitySensorCalibrationView(IChiTest chiTest)
        {
            // Must run first: it creates the labels, buttons and overview control that every
            // setter writes to, so they exist before the presenter receives this view.
            InitializeComponent();
            // The device handle goes only into the model. The view keeps no reference to it.
            IQuattroProximitySensorCalibrationModel model = new QuattroProximitySensorCalibrationModel(chiTest);
            this.presenter = new QuattroProximitySensorCalibrationPresenter(this, model);
        }

        /// <summary>
        /// Activates the view.
        /// </summary>
        public void Activate()
        {
            if (InvokeRequired)
            {
                // Runs this same method again on the control's UI thread. On that pass
                // InvokeRequired is false, so control reaches the else branch and the recursion
                // stops after one extra call.
                Invoke((MethodInvoker)(() => { Activate(); }));
            }
            else
            {
                // Activation is left to the presenter. The view itself keeps no activation state.
                presenter.Activate();
            }
        }

        /// <summary>
        /// Deactivates the view.
        /// </summary>
        public void Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { Deactivate(); }));
            }
            else
            {
                presenter.Deactivate();
            }
        }

        /// <summary>
        /// Enables calibration button.
        /// </summary>
        public void EnableCalibrationButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { EnableCalibrationButton(); }));
            }
            else
            {
                // Sets the Enabled flag only. Until one of these methods runs, both buttons keep
                // the enabled state set in InitializeComponent.
                calibrateButton.Enabled = true;
            }
        }

        /// <summary>
        /// Disables calibration button.
        /// </summary>
        public void DisableCalibrationButton()
        {
            if (InvokeRequired)
            {
                // Same marshalling pattern as the other methods; the captured lambda holds no
                // arguments because this method takes none.
                Invoke((MethodInvoker)(() => { DisableCalibrationButton(); }));
            }
            else
            {
                calibrateButton.Enabled = false;
            }
        }

        /// <summary>
        /// Enables measurement button.
        /// </summary>
        public void EnableMeasurementButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { EnableMeasurementButton(); }));
            }
            else
            {
                measureButton.Enabled = true;
            }
        }

        /// <summary>
        /// Disables measurement button.
        /// </summary>
        public void DisableMeasurementButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { DisableMeasurementButton(); }));
            }
            else
            {
                measureButton.Enabled = false;
            }
        }

        /// <summary>
        /// Sets warning visible or not.
        /// </summary>
        /// <param name="warningVisible">True if warning is visible, otherwise false.</param>
        public void SetWarningVisible(bool warningVisible)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetWarningVisible(warningVisible); }));
            }
            else
            {
                // Writes the overview control's warning flag, which InitializeComponent sets to
                // true at start.
                this.plugInOverview1.WarningVisible = warningVisible;
            }
        }

        /// <summary>
        /// Sets error message.
        /// </summary>
        /// <param name="errorMessage">Error message.</param>
        public void SetErrorMessage(string errorMessage)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetErrorMessage(errorMessage); }));
            }
            else
            {
                // The error text is shown in the overview's note area and replaces its placeholder
                // text. Passing an empty string clears what is shown there.
                this.plugInOverview1.NoteText = errorMessage;
            }
        }

        /// <summary>
        /// Sets near-to-far string.
        /// </summary>
        /// <param name="nearToFar">Near-to-far string.</param>
        public void SetNearToFar(string nearToFar)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetNearToFar(nearToFar); }));
            }
            else
            {
                // Near-to-far and far-to-near labels start as "-" and keep that until the
                // presenter supplies a value.
                this.nearToFarLabel.Text = nearToFar;
            }
        }

        /// <summary>
        /// Sets far-to-near string.
        /// </summary>
        /// <param name="farToNear">Far-to-near string.</param>
        public void SetFarToNear(string farToNear)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetFarToNear(farToNear); }));
            }
            else
            {
                this.farToNearLabel.Text = farToNear;
            }
        }

        /// <summary>
        /// Sets crosstalk string.
        /// </summary>
        /// <param name="crosstalk">Crosstalk string.</param>
        public void SetCrosstalk(string crosstalk)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetCrosstalk(crosstalk); }));
            }
            else
            {
                // Writes the crosstalk label inside the calibration data group. The separate
                // measurement crosstalk label is set by SetMeasurementCrosstalk. Mixing the two up
                // would show a measurement result as calibration data.
                this.calibrationCrosstalkLabel.Text = crosstalk;
            }
        }

        /// <summary>
        /// Sets calibration data visible or not.
        /// </summary>
        /// <param name="dataVisible">True if data is visible, otherwise false.</param>
        public void SetCalibrationDataVisible(bool dataVisible)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetCalibrationDataVisible(dataVisible); }));
            }
            else
            {
                // The calibration data group starts hidden, so its near-to-far, far-to-near and
                // crosstalk values appear only after this is called with true.
                this.groupBoxCalibrationData.Visible = dataVisible;
            }
        }

        /// <summary>
        /// Sets waiting cursor.
        /// </summary>
        public void SetWaitingCursor()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetWaitingCursor(); }));
            }
            else
            {
                // Sets the cursor on this control. Child controls that have no cursor of their own
                // take it from their parent, so the whole view shows the wait cursor.
                this.Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Sets normal cursor.
        /// </summary>
        public void SetNormalCursor()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetNormalCursor(); }));
            }
            else
            {
                // Resets to the default arrow. Whatever sets the wait cursor should pair it with
                // this call, or the wait cursor stays.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets overview text.
        /// </summary>
        /// <param name="overviewText">Overview text.</param>
        public void SetOverviewText(string overviewText)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetOverviewText(overviewText); }));
            }
            else
            {
                this.plugInOverview1.OverviewText = overviewText;
            }
        }

        /// <summary>
        /// Sets plug-in name.
        /// </summary>
        /// <param name="plugInName">Plug-in name.</param>
        public void SetPlugInName(string plugInName)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetPlugInName(plugInName); }));
            }
            else
            {
                // Writes the PlugInName property of the PlugInArea base class rather than any
                // control in this view.
                base.PlugInName = plugInName;
            }
        }

        /// <summary>
        /// Sets measurement crosstalk string.
        /// </summary>
        /// <param name="crosstalk">Crosstalk string.</param>
        public void SetMeasurementCrosstalk(string crosstalk)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { SetMeasurementCrosstalk(crosstalk); }));
            }
            else
            {
                // Writes the label in the crosstalk measurement group, which starts as "-".
                this.measureCrosstalkLabel.Text = crosstalk;
            }
        }

        /// <summary>
        /// Handles calibrate button click event.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnCalibrateButtonClick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { OnCalibrateButtonClick(sender, e); }));
            }
            else
            {
                // Click events are normally raised on the UI thread, so this branch runs directly
                // there. Everything after the click, including the device work, is left to the
                // presenter.
                presenter.Calibrate();
            }
        }

        /// <summary>
        /// Handles measure button click event.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnMeasureButtonClick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { OnMeasureButtonClick(sender, e); }));
            }
            else
            {
                // Forwards the measure request to the presenter. The measured value comes back
                // through SetMeasurementCrosstalk, and an error comes back through
                // SetErrorMessage.
                presenter.Measure();
            }
        }
    }
}
