/*
 * A Windows Forms plug-in page for touchpad calibration that builds its model and presenter in the
 * constructor and hands all logic to the presenter. The host's Activate and Deactivate calls and
 * the Start click go to the presenter. The presenter drives the screen back through the view
 * interface: warning text, the Start button, the touch screen size, the selected calibration point
 * and the result status. Every view member reaches its control only through InvokeIfNeeded.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools;
using Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    [PlugInAttribute]
    [ExcludeFromCodeCoverage]
    [FeatureImplementation("PAPI")]
    [Feature("Touchpad Calibration", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    public sealed partial class PapiTouchpadCalibrationView : PlugInArea, IPapiTouchpadCalibrationView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and owned by this view for its whole life.
        /// </summary>
        readonly PapiTouchpadCalibrationPresenter presenter;

        [CLSCompliant(false)]
        public PapiTouchpadCalibrationView(IPapi papi, IPapiProductModeManager productModeManager, IDataPackage dataPackage)
        {
            // Runs first so every control field exists before this view is handed to the
            // presenter.
            InitializeComponent();

            // Replaces the designer's literal name with the resource string.
            PlugInName = Resources.Feature_DisplayName;

            IPapiTouchpadCalibrationModel model = new PapiTouchpadCalibrationModel(papi, productModeManager, dataPackage);
            // The presenter gets both this view and the model, so it is the only link between
            // them.
            presenter = new PapiTouchpadCalibrationPresenter(this, model);
        }

        #region IPapiTouchpadCalibrationView

        public Boolean CalibrationStatusVisible
        {
            get { return this.InvokeIfNeeded(() => this.plugInResult1.Visible); }
            set { this.InvokeIfNeeded(() => this.plugInResult1.Visible = value); }
        }

        public String OverviewWarningText
        {
            get { return this.InvokeIfNeeded(() => this.plugInOverview.NoteText); }
            set { this.InvokeIfNeeded(() => this.plugInOverview.NoteText = value); }
        }

        /// <summary>
        /// The designer starts this warning as visible.
        /// </summary>
        public Boolean OverviewWarningVisible
        {
            get { return this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible); }
            set { this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible = value); }
        }


        public Boolean StartEnabled
        {
            get { return this.InvokeIfNeeded(() => this.buttonStartStop.Enabled); }
            set { this.InvokeIfNeeded(() => this.buttonStartStop.Enabled = value); }
        }

        /// <summary>
        /// Sets the size of the drawn screen area; the designer starts it at 200 by 100.
        /// </summary>
        public Size TouchScreenSize
        {
            get { return this.InvokeIfNeeded(() => this.touchScreenControl1.ScreenSize); }
            set { this.InvokeIfNeeded(() => this.touchScreenControl1.ScreenSize = value); }
        }

        #endregion

        #region IActivatable Members

        void IActivatable.Activate()
        {
            // Wraps the presenter's method in a MethodInvoker so it can pass through
            // InvokeIfNeeded.
            this.InvokeIfNeeded(new MethodInvoker(presenter.Activate));
        }

        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(new MethodInvoker(presenter.Deactivate));
        }

        #endregion

        #region IPapiTouchpadCalibrationView Members

        public void SelectCalibrationPoint(int pointId)
        {
            this.InvokeIfNeeded(() => this.touchScreenControl1.SelectedTouchpadCalibrationPoint = (TouchpadCalibrationPoint)pointId);
        }

        public void SetCalibrationStatus(String message, Boolean succeed)
        {
            // Message and icon are set inside one delegate, so both change in the same call.
            this.InvokeIfNeeded(() =>
            {
                this.plugInResult1.MessageLabel = message;
                this.plugInResult1.SetIcon(succeed);
            });
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Wired to the Start button's Click event in the designer.
        /// </summary>
        private void OnStartClick(object sender, EventArgs e)
        {
            presenter.StartCalibration();
        }

        #endregion
    }
}
