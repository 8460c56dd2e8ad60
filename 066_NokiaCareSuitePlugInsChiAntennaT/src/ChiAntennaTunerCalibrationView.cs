/*
 * A Windows Forms plug-in page that hosts the calibration model and implements the view setters it
 * calls. The constructor builds the model with this view, and Activate and Deactivate forward to
 * the model after moving to the UI thread. Every setter checks InvokeRequired and calls itself
 * again through Invoke, so the model may call the setters from any thread. The Calibrate button
 * runs calibration synchronously on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ChiAntennaTunerCalibration
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [FeatureAttribute(
         "Antenna Tuner Calibration",
         typeof(Properties.Resources),
         "Feature_DisplayName",
         "Feature_Icon")]
    [PlugInAttribute]
    public partial class ChiAntennaTunerCalibrationView : PlugInArea, IActivatable, IChiAntennaTunerCalibrationView
    {
        /// <summary>
        /// Created once in the constructor with this view; all device work and state handling
        /// happen in the model.
        /// </summary>
        private readonly ChiAntennaTunerCalibrationModel antennaTunerCalibrationModel;

        /// <summary>
        /// The model constructor only checks and stores its arguments, so passing this before
        /// InitializeComponent touches no control. A null argument throws ArgumentNullException
        /// from here.
        /// </summary>
        [CLSCompliant(false)]
        public ChiAntennaTunerCalibrationView(IChiTest chiTest, IPapi papi, IPelravikLabel pelravikLabel) 
        {
            this.antennaTunerCalibrationModel = new ChiAntennaTunerCalibrationModel(chiTest, papi, pelravikLabel, this);
            this.PlugInName = Properties.Resources.Feature_DisplayName;
            this.InitializeComponent();
        }

        #region IActivatable interface

        public void Activate()
        {
            // Invoke blocks until the UI thread has run the call. Every setter below uses the same
            // pattern.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.Activate()));
                return;
            }

            // Hidden on each activation; after that, only the model shows or hides it.
            this.textBoxModeChange.Visible = false;
            this.plugInOverview1.OverviewText = Properties.Resources.OverviewText;

            // Comes after the defaults above, so the state handler it triggers runs on top of
            // them.
            this.antennaTunerCalibrationModel.Activate();
        }

        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.Deactivate()));
                return;    
            }

            this.antennaTunerCalibrationModel.Deactivate();
        }

        #endregion

        #region IAntennaTunerCalibrationView interface

        public void SetPlugInName(string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetPlugInName(name)));
                return;
            }
            this.PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetOverviewText(text)));
                return;
            }
            this.plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetHeaderText(text)));
                return;
            }
            this.plugInOverview1.Header.Text = text;
        }

        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetWarningVisible(visible)));
                return;
            }
            this.plugInOverview1.WarningVisible = visible;
        }

        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetWarningText(text)));
                return;
            }
            // Writes the note inside the overview control; GetWarningText reads the same property
            // back.
            this.plugInOverview1.warningNote1.NoteText = text;
        }

        public void SetStatusText(string text, Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetStatusText(text, color)));
                return;
            }
            this.labelStatus.Text = text;
            this.labelStatus.ForeColor = color;

        }

        public void SetModeChangeTextVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetModeChangeTextVisible(visible)));
                return;
            }

            this.textBoxModeChange.Visible = visible;
        }

        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.EnableControls(enabled)));
                return;
            }

            // Only the Calibrate button is enabled or disabled here.
            this.buttonCalibrate.Enabled = enabled;
        }
        #endregion
        
        /// <summary>
        /// Reads the note on the calling thread, without the Invoke check that the setters use. The
        /// model compares the result with the ProductReset text.
        /// </summary>
        public string GetWarningText()
        {
            return this.plugInOverview1.warningNote1.NoteText;
        }

        #region Event Handlers
        /// <summary>
        /// Calibration runs on the UI thread, so this handler returns only after the device calls
        /// finish. That can include about 30 seconds of waiting.
        /// </summary>
        private void ButtonCalibrateClick(object sender, EventArgs e)
        {
            this.antennaTunerCalibrationModel.CalibrateAntennaTuner();
        }

        #endregion
    }
}
