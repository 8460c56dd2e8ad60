/*
 * Hosts the ambient light sensor test as a plug-in view and hands all decisions to a presenter
 * built over a model that wraps the device, data package, reporting and product mode services.
 * Button clicks and activation are forwarded to the presenter, and the presenter drives the screen
 * back through SetViewState, ShowWarningDialog and the AmbientLightSensorTestControl property.
 * Each of these entry points runs its work through Utilities.InvokeIfNeeded with this view.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Tools;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
    [PlugIn]
    [Feature("ALS Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed partial class PapiAmbientLightSensorBasicTestView : PlugInArea, IPapiAmbientLightSensorBasicTestView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and used for the life of the view; every forwarded call
        /// goes to this single instance.
        /// </summary>
        private readonly PapiAmbientLightSensorBasicTestPresenter presenter;

        [CLSCompliant(false)]
        public PapiAmbientLightSensorBasicTestView(IPapi papi, IDataPackage dataPackage, IActionReporting actionReporting,
                                                    IPapiProductModeManager productModeManager)
        {
            // InitializeComponent has to run first, so the controls already exist when this view
            // is handed to the presenter.
            InitializeComponent();

            PlugInName = Resources.Feature_DisplayName;

            IPapiAmbientLightSensorBasicTestModel model = new PapiAmbientLightSensorBasicTestModel(
                                                                papi, dataPackage, actionReporting, productModeManager);
            presenter = new PapiAmbientLightSensorBasicTestPresenter(this, model);
        }

        public IBasicSensorTestControl AmbientLightSensorTestControl
        {
            // Apply reads the selected mode through this property instead of the field.
            get { return Utilities.InvokeIfNeeded(this, () => ambientLightSensorTestControl); }
        }

        /// <summary>
        /// Explicit interface members, so Activate and Deactivate are reachable only through an
        /// IActivatable reference.
        /// </summary>
        void IActivatable.Activate()
        {
            Utilities.InvokeIfNeeded(this, () => presenter.Activate());
        }

        void IActivatable.Deactivate()
        {
            Utilities.InvokeIfNeeded(this, () => presenter.Deactivate());
        }

        /// <summary>
        /// Shows a modal dialog with one OK button and the given text; the using block disposes the
        /// dialog once it closes.
        /// </summary>
        public void ShowWarningDialog(string alsProductNotConnected)
        {
            Utilities.InvokeIfNeeded(this, () =>
                                                {
                                                    using (var warningDialog = 
                                                            new WarningDialog(alsProductNotConnected, MessageBoxButtons.OK))
                                                    {
                                                        warningDialog.ShowDialog();
                                                    }
                                                });
        }

        public void SetViewState(ViewState viewState)
        {
            // Passes an empty warning message, so the Warning and WarningWithoutProperties states
            // called through this overload show an empty note.
            SetViewState(viewState, string.Empty);
        }

        public void SetViewState(ViewState viewState, string warningMessage)
        {
            Utilities.InvokeIfNeeded(this, () =>
                                                {
                                                    // Every case overwrites NoteText, so the designer's
                                                    // initial note about the product mode is gone after
                                                    // the first call. A ViewState value not listed here
                                                    // leaves the controls unchanged.
                                                    switch (viewState)
                                                    {
                                                        // Inactivated and WarningWithoutProperties both hide
                                                        // the test panel and disable Read and Apply; they
                                                        // differ only in whether a warning and its message
                                                        // are shown.
                                                        case ViewState.Inactivated:
                                                            plugInOverview.WarningVisible = false;
                                                            sensorTestPanel.Visible = false;
                                                            plugInOverview.NoteText = string.Empty;
                                                            readLuminanceButton.Enabled = false;
                                                            applyButton.Enabled = false;

                                                            break;
                                                        case ViewState.Normal:

                                                            plugInOverview.WarningVisible = false;
                                                            sensorTestPanel.Visible = true;
                                                            plugInOverview.NoteText = string.Empty;
                                                            readLuminanceButton.Enabled = true;
                                                            applyButton.Enabled = true;

                                                            break;
                                                        // Warning keeps the panel and both buttons usable
                                                        // while showing the message as the note, so testing
                                                        // can go on despite the warning.
                                                        case ViewState.Warning:

                                                            plugInOverview.WarningVisible = true;
                                                            sensorTestPanel.Visible = true;
                                                            plugInOverview.NoteText = warningMessage;
                                                            readLuminanceButton.Enabled = true;
                                                            applyButton.Enabled = true;

                                                            break;
                                                        case ViewState.WarningWithoutProperties:

                                                            plugInOverview.WarningVisible = true;
                                                            sensorTestPanel.Visible = false;
                                                            plugInOverview.NoteText = warningMessage;
                                                            readLuminanceButton.Enabled = false;
                                                            applyButton.Enabled = false;

                                                            break;
                                                    }
                                                });
        }

        private void HandleReadButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleReadButtonClick();
        }

        private void HandleApplyButtonClick(object sender, System.EventArgs e)
        {
            // The mode sent to the presenter is whatever the combo box holds when Apply is
            // clicked; no value is stored between clicks.
            presenter.HandleApplyButtonClicked(AmbientLightSensorTestControl.Mode);
        }
    }
}
