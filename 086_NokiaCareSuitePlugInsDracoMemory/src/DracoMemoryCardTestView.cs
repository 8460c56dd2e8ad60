/*
 * Hosts the memory card test as a Windows Forms plug-in and acts as the model's view. The
 * constructor creates the model with itself as the view, then builds the controls; the model only
 * stores references there, so no control is touched early. The model drives the UI through
 * SetViewState and SetLabel. Activate, Deactivate and the Run test button call into the model.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Nokia.CareSuite.Generic;
using Nokia.CareSuite.UI.Controls;
using Nokia.Draco.Connectivity;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DracoMemoryCardTest
{
    [FeatureAttribute("Memory Card Test", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public partial class DracoMemoryCardTestView : PlugInArea, IActivatable, IDracoMemoryCardTestView
    {
        private readonly DracoMemoryCardTestModel sleepModeTestModel;

        public DracoMemoryCardTestView(IDeviceEndpoint<IDracoConnection> draco)
        {
            this.sleepModeTestModel = new DracoMemoryCardTestModel(draco, this);

            this.PlugInName = Properties.Resources.Feature_DisplayName;
            
            this.InitializeComponent();
        }

        public void SetViewState(ViewState viewState)
        {
            SetViewState(viewState, null);
        }

        /// <summary>
        /// Called from another thread, it re-enters itself on the UI thread through Invoke and
        /// returns once that call completes.
        /// </summary>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetViewState(viewState, warningMessage)));
                return;
            }

            // Inactivated and Blank both hide the warning and the panel. Warning shows the message
            // with a disabled panel, and WarningWithoutProperties shows it with the panel hidden.
            // An unlisted value changes nothing.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    this.plugInOverview1.WarningVisible = false;
                    this.panelMemoryCardState.Visible = false;
                    break;
                case ViewState.Blank:
                    this.plugInOverview1.WarningVisible = false;
                    this.panelMemoryCardState.Visible = false;
                    break;
                case ViewState.Normal:
                    this.plugInOverview1.WarningVisible = false;
                    this.panelMemoryCardState.Visible = true;
                    this.panelMemoryCardState.Enabled = true;
                    break;
                case ViewState.Warning:
                    this.plugInOverview1.NoteText = warningMessage;
                    this.plugInOverview1.WarningVisible = true;
                    this.panelMemoryCardState.Visible = true;
                    this.panelMemoryCardState.Enabled = false;
                    break;
                case ViewState.WarningWithoutProperties:
                    this.plugInOverview1.NoteText = warningMessage;
                    this.plugInOverview1.WarningVisible = true;
                    this.panelMemoryCardState.Visible = false;
                    break;
            }
        }

        public void SetLabel(string readMemoryCardStatus)
        {
            this.labelFunctionalTest.Text = readMemoryCardStatus;
        }

        public void Activate()
        {
            if (InvokeRequired == true)
            {
                // The cast to IActivatable re-enters this same Activate on the UI thread.
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }
            
            // The model pushes the current connection state into the view before the label is
            // reset to a dash.
            this.sleepModeTestModel.Activate();
            SetLabel("-");
        }

        public void Deactivate()
        {
            if (InvokeRequired == true)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            this.sleepModeTestModel.Deactivate();
        }

        private void ButtonRunTestClick(object sender, EventArgs e)
        {
            SetLabel("-");
            // The test runs synchronously on the UI thread, so the form waits for the reply or the
            // three-second timeout.
            this.labelFunctionalTest.Text = this.sleepModeTestModel.RunMemoryCardTest();
        }
    }
}
