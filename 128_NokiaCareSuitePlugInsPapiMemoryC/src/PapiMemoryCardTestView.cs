/*
 * Hosts the memory card test plug-in screen, building its model and presenter in the constructor
 * and passing activation calls through to the presenter. The presenter then pushes connection and
 * mode changes back through SetViewState, which moves each call onto the control's thread before
 * showing or hiding the warning note and the test panel. Clicking Run test asks the presenter to
 * run the test, and the outcome lands in the result label.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Dialogs;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Properties;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest
{
    /// <summary>
    /// <para>
    /// User interface (UI) class for the memory card test.
    /// </para>
    /// </summary>
    [FeatureAttribute("Memory Card Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugInAttribute]
    [ExcludeFromCodeCoverage]
    public sealed partial class PapiMemoryCardTestView : Nokia.CareSuite.UI.Controls.PlugInArea, IActivatable, IPapiMemoryCardTestView
    {
        #region Member variables

        /// <summary>
        /// Owns the model through the presenter; both live as long as this view.
        /// </summary>
        private readonly PapiMemoryCardTestPresenter presenter;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new PapiMemoryCardTestView instance.
        /// </summary>
        [CLSCompliant(false)]
        public PapiMemoryCardTestView(IPapi papi, IActionReporting actionReporting, IPapiProductModeManager productModeManager)
        {
            PlugInName = Resources.Feature_DisplayName;
            InitializeComponent();

            // initialize presenter
            IPapiMemoryCardTestModel model = new PapiMemoryCardTestModel(papi, actionReporting, productModeManager);
            // The presenter only stores the view and model here. View updates start when
            // IActivatable.Activate runs, after InitializeComponent has created the controls that
            // SetViewState touches.
            presenter = new PapiMemoryCardTestPresenter(this, model);
        }
        #endregion

        #region Public methods

        #region Implementation of IPapiMemoryCardTestView

        public void SetViewState(ViewState viewState)
        {
            // A null note is fine because only the Warning and WarningWithoutProperties cases read
            // the message.
            SetViewState(viewState, null);
        }

        /// <summary>
        /// See IPapiMemoryCardTestView for documentation.
        /// </summary>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            // Updates may come from event handlers on other threads. Invoke re-enters this method
            // on the control's thread and blocks until it finishes, so the switch only ever runs
            // on that thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetViewState(viewState, warningMessage)));
                return;
            }

            // The presenter picks WarningWithoutProperties when disconnected, Warning when the
            // product mode is not Normal, and Normal otherwise. Normal hides the note without
            // clearing NoteText.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    plugInOverview.WarningVisible = false;
                    panelMemoryCardState.Visible = false;
                    break;
                case ViewState.Blank:
                    plugInOverview.WarningVisible = false;
                    panelMemoryCardState.Visible = false;
                    break;
                case ViewState.Normal:
                    plugInOverview.WarningVisible = false;
                    panelMemoryCardState.Visible = true;
                    panelMemoryCardState.Enabled = true;
                    break;
                // The panel stays visible but disabled, so the Run test button cannot be clicked.
                case ViewState.Warning:
                    plugInOverview.NoteText = warningMessage;
                    plugInOverview.WarningVisible = true;
                    panelMemoryCardState.Visible = true;
                    panelMemoryCardState.Enabled = false;
                    break;
                case ViewState.WarningWithoutProperties:
                    plugInOverview.NoteText = warningMessage;
                    plugInOverview.WarningVisible = true;
                    panelMemoryCardState.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// See IPapiMemoryCardTestView for documentation.
        /// </summary>
        public void ShowWarningDialog(PapiException papiException)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ShowWarningDialog(papiException)));
                return;
            }

            WarningDialog.ShowDialog(papiException);
        }

        /// <summary>
        /// This overload is not declared on IPapiMemoryCardTestView, so only callers holding the
        /// concrete view can reach it.
        /// </summary>
        public void ShowWarningDialog(string warningMessage)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ShowWarningDialog(warningMessage)));
                return;
            }

            WarningDialog.ShowDialog(warningMessage);
        }

        /// <summary>
        /// Shows "-" when cleared by the presenter, otherwise the model's "PASS" or "FAIL".
        /// </summary>
        public void SetLabel(string readMemoryCardStatus)
        {
            labelFunctionalTest.Text = readMemoryCardStatus;
        }
#endregion

#region Implementation of IActivatable 

        /// <summary>
        /// Activation subscribes the presenter to the model, which then raises the current state at
        /// once so the view is set without waiting for a change.
        /// </summary>
        void IActivatable.Activate()
        {
            if (InvokeRequired) {
                Invoke((MethodInvoker) (() => ((IActivatable) this).Activate()));
                return;
            }
            presenter.Activate();
        }

        void IActivatable.Deactivate() 
        {
            if (InvokeRequired) {
                Invoke((MethodInvoker) (() => ((IActivatable) this).Deactivate()));
                return;
            }
            // The presenter also resets the result label to "-".
            presenter.Deactivate();
        }

#endregion

        #endregion

        private void ButtonRunTestClick(object sender, EventArgs e)
        {
            // The test runs inside this handler on the UI thread, so the window waits until the
            // model returns a result.
            presenter.HandleReadMemoryCardStatusButtonClicked();
        }
    }
}
