/*
 * Windows Forms surface for the light test. The constructor builds a PapiLightTestModel from the
 * injected services and hands it, together with this view, to a PapiLightTestPresenter. The host's
 * activation calls and the Apply button's clicks are passed on to that presenter. The presenter
 * then calls back through the IPapiLightTestView members to set view states, show warnings and
 * load test targets. The activation hooks, SetViewState and SetTestData move their work onto the
 * thread that owns the controls before touching them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiLightTest.Controls;
using Nokia.CareSuite.PlugIns.PapiLightTest.Dialogs;
using Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiLightTest.Properties;
using Nokia.CareSuite.PlugIns.PapiLightTest.Tools;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.RD.PlugIn.Attributes;
using Utilities = Nokia.CareSuite.PlugIns.PapiLightTest.Tools.Utilities;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// Provides UI implementation of PAPI Light test.
    /// </summary>
    [PlugIn]
    [Feature(
        "Light Test",
        typeof(Resources),
        "Feature_DisplayName",
        "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed partial class PapiLightTestView : PlugInArea, IPapiLightTestView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and used for every activation and user action for the
        /// life of the view.
        /// </summary>
        private readonly PapiLightTestPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiLightTestView"/> class.
        /// </summary>
        [CLSCompliant(false)]
        public PapiLightTestView(
            IPapi papi,
            IDataPackage dataPackage,
            IActionReporting reportSender,
            IPapiProductModeManager productModeManager)
        {
            // Runs first, so that lightTestControl and plugInOverview exist before the presenter
            // is built and can call back into the view.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;

            IPapiLightTestModel model = new PapiLightTestModel(papi, dataPackage, reportSender, productModeManager);
            presenter = new PapiLightTestPresenter(this, model);
        }

        /// <inheritdoc />
        public bool LightTestAvailable { get; set; }

        /// <summary>
        /// Reads the designer field on the owning thread and exposes it only through the interface,
        /// which callers use to read Target and State.
        /// </summary>
        private ILightTestControl LightTestControl
        {
            get
            {
                return
                    Utilities.InvokeIfNeeded(
                        this,
                        () => lightTestControl);
            }
        }

        /// <summary>
        /// From another thread, this method calls itself again through the synchronous Invoke and
        /// returns, so presenter.Activate always runs on the UI thread.
        /// </summary>
        void IActivatable.Activate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            presenter.Activate();
        }

        /// <summary>
        /// Uses the same re-invoke pattern as Activate, so the presenter is deactivated on the UI
        /// thread.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            presenter.Deactivate();
        }

        /// <inheritdoc />
        public void SetViewState(ViewState viewState)
        {
            // Passes an empty note. The Inactivated and Normal states clear the note anyway, but a
            // Warning state set through this overload shows an empty note.
            SetViewState(viewState, string.Empty);
        }

        /// <inheritdoc />
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            Utilities.InvokeIfNeeded(
                this,
                () =>
                {
                    // Every case sets all three outputs, so the result never depends on the
                    // previous state. A value outside these four cases leaves the panel unchanged.
                    switch (viewState)
                    {
                        case ViewState.Inactivated:
                            plugInOverview.WarningVisible = false;
                            lightTestControl.Visible = false;
                            plugInOverview.NoteText = string.Empty;
                            break;

                        case ViewState.Normal:
                            plugInOverview.WarningVisible = false;
                            lightTestControl.Visible = true;
                            plugInOverview.NoteText = string.Empty;
                            break;

                        // Warning keeps the light controls visible beside the note, while
                        // WarningWithoutProperties below hides them and shows only the note.
                        case ViewState.Warning:
                            plugInOverview.WarningVisible = true;
                            lightTestControl.Visible = true;
                            plugInOverview.NoteText = warningMessage;
                            break;

                        case ViewState.WarningWithoutProperties:
                            plugInOverview.WarningVisible = true;
                            lightTestControl.Visible = false;
                            plugInOverview.NoteText = warningMessage;
                            break;
                    }
                });
        }

        /// <inheritdoc />
        public void ShowWarningDialog(PapiException papiException)
        {
            // No thread marshalling is done here, so the dialog is created on whichever thread
            // calls this method.
            WarningDialog.ShowDialog(papiException);
        }

        /// <inheritdoc />
        public void ShowWarningDialog(string warningMessage)
        {
            WarningDialog.ShowDialog(warningMessage);
        }

        /// <inheritdoc />
        public void SetTestData(LightTestsData data)
        {
            // This lambda already runs on the UI thread, so the LightTestControl getter inside it
            // evaluates directly. The data argument must be non-null, because data.LightTargets is
            // read from it.
            Utilities.InvokeIfNeeded(
                this,
                () => LightTestControl.SetLightTestTargets(data.LightTargets));
        }

        private void ApplyButtonClick(object sender, EventArgs e)
        {
            // Reads the selected target and the on/off state at the moment of the click and passes
            // both to the presenter.
            presenter.HandleApplyButtonClicked(LightTestControl.Target, LightTestControl.State);
        }
    }
}
