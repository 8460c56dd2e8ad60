/*
 * Hosts the tone generator plug-in screen as the view in a model-view-presenter trio. The
 * constructor builds the model from the injected device and mode-manager services, then hands both
 * the model and this view to the presenter. Start and Stop clicks go to the presenter, which
 * drives the screen back through the public setters and dialogs. Most setters check InvokeRequired
 * and re-run themselves on the UI thread, so worker threads may call them.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DracoToneGenerator.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.RD.PlugIn.Attributes;

#endregion

#region Partial Class

namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    /// <summary>
    /// Provides PlugIn functionality for Tone Generator.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable"
        , Justification = "CareSuite Standard PlugIn View template.")]
    [SuppressMessage(
        "Microsoft.Usage",
        "CA2213:DisposableFieldsShouldBeDisposed"
        , Justification = "Disposed in PlugIn.InternalDispose().")]
    [Feature(
        "Tone Generator",
        typeof(Nokia.CareSuite.PlugIns.DracoToneGenerator.Properties.Resources),
        "Feature_DisplayName",
        "Feature_Icon"
    )]
    [ExcludeFromCodeCoverage]
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    public sealed partial class DracoToneGeneratorView : PlugInArea,
                                                         IDracoToneGeneratorView,
                                                         IActivatable
    {
        /// <summary>
        /// Created once in the constructor and used for every activation and button click; being
        /// readonly, it binds the view to one presenter for its whole life.
        /// </summary>
        private readonly DracoToneGeneratorPresenter presenter;

        #region Constructors

        [CLSCompliant(false)]
        public DracoToneGeneratorView(IDraco draco, IPapiProductModeManager papiProductModeManager)
        {
            // Runs first so that every designer control exists before this view is passed to the
            // presenter.
            this.InitializeComponent();

            this.PlugInName = Resources.Feature_DisplayName;

            IDracoToneGeneratorModel model = new DracoToneGeneratorModel(draco, papiProductModeManager);

            this.presenter = new DracoToneGeneratorPresenter(this, model);
        }

        #endregion

        #region Properties

        public string OutputModeSelectedItem
        {
            get
            {
                // Items are added only as strings through AddOutputMode, so the cast holds; with
                // no selection, SelectedItem is null and null is returned. This getter reads the
                // control without marshalling, so callers must be on the UI thread.
                return (string)this.OutputModeComboBox.SelectedItem;
            }
        }

        public int VolumeValue
        {
            get
            {
                // The designer sets this range to 0 through 10 in steps of 1, starting at 5. Like
                // the other getters, this is not marshalled to the UI thread.
                return this.VolumeTrackBar.Value;
            }
        }

        public int FrequencyValue
        {
            get
            {
                // The designer sets this range to 500 through 3500 in steps of 100, starting at
                // 1000.
                return this.FrequencyTrackBar.Value;
            }
        }


        #endregion

        #region Methods

        #region PlugIn

        void IActivatable.Activate()
        {
            // Off the UI thread, the method queues itself with Invoke and blocks until the
            // presenter has activated on the UI thread. The else branch keeps the presenter call
            // from also running on the calling thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable)this).Activate));
            }
            else
            {
                this.presenter.Activate();
            }
        }

        void IActivatable.Deactivate()
        {
            // Uses the same marshalling as Activate, so presenter deactivation ends up on the UI
            // thread from either branch.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
            }
            else
            {
                this.presenter.Deactivate();
            }
        }

        #endregion

        public void AddOutputMode(string mode)
        {
            // The closure captures mode and re-enters this method on the UI thread. The return
            // stops the add from also running on the calling thread.
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                    {
                        this.AddOutputMode(mode);
                    };

                this.Invoke(method);
                return;
            }

            this.OutputModeComboBox.Items.Add(mode);
        }

        public void ShowErrorDialog(string message)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                    {
                        this.ShowErrorDialog(message);
                    };

                // Invoke blocks the calling thread until the user closes the modal dialog.
                this.Invoke(method);
                return;
            }

            using (var errorDialog = new WarningDialog(message, MessageBoxButtons.OK))
            {
                errorDialog.ShowDialog();
            }
        }

        public void ShowWarningDialog(string message)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                    {
                        this.ShowWarningDialog(message);
                    };

                // BeginInvoke queues the dialog and returns at once. Unlike ShowErrorDialog, the
                // calling thread does not wait for the user.
                this.BeginInvoke(method);
                return;
            }

            using (var warningDialog = new WarningDialog(message, "Warning", MessageBoxButtons.OK))
            {
                // The view is passed as owner, so the dialog is modal to this window.
                warningDialog.ShowDialog(this);
            }
        }

        public void SetViewState(ViewState viewState)
        {
            // States that need no message get an empty note text.
            this.SetViewState(viewState, string.Empty);
        }

        public void SetViewState(ViewState viewState, string warningMessage)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                    {
                        this.SetViewState(viewState, warningMessage);
                    };

                this.Invoke(method);
                return;
            }

            // Inactivated hides everything. Normal shows the settings and buttons without a
            // warning. Warning shows both plus the note text. WarningWithoutProperties shows only
            // the note. Any value not listed leaves the screen unchanged.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    this.plugInOverview.WarningVisible = false;
                    this.plugInOverview.NoteText = string.Empty;
                    this.panelMain.Visible = false;
                    this.careSuiteButtonPanel.Visible = false;
                    break;

                case ViewState.Normal:
                    this.plugInOverview.WarningVisible = false;
                    this.plugInOverview.NoteText = string.Empty;
                    this.panelMain.Visible = true;
                    this.careSuiteButtonPanel.Visible = true;
                    break;

                case ViewState.Warning:
                    this.plugInOverview.WarningVisible = true;
                    this.plugInOverview.NoteText = warningMessage;
                    this.panelMain.Visible = true;
                    this.careSuiteButtonPanel.Visible = true;
                    break;

                case ViewState.WarningWithoutProperties:
                    this.plugInOverview.WarningVisible = true;
                    this.plugInOverview.NoteText = warningMessage;
                    this.panelMain.Visible = false;
                    this.careSuiteButtonPanel.Visible = false;
                    break;
            }
        }

        public void SetStartButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                {
                    this.SetStartButtonEnabled(enabled);
                };

                this.Invoke(method);
                return;
            }

            this.StartButton.Enabled = enabled;
        }

        public void SetStopButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                    {
                        this.SetStopButtonEnabled(enabled);
                    };

                this.Invoke(method);
                return;
            }

            this.StopButton.Enabled = enabled;
        }

        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                    {
                        this.EnableControls(enabled);
                    };

                this.Invoke(method);
                return;
            }

            // The Start and Stop buttons are not touched here; they have their own setters.
            this.VolumeTrackBar.Enabled = enabled;
            this.FrequencyTrackBar.Enabled = enabled;
            this.OutputModeComboBox.Enabled = enabled;
        }

        public void SetOutputModeSelectedItem(string selectedItem)
        {
            // This setter and the two below assign directly without InvokeRequired checks, so they
            // must be called on the UI thread.
            this.OutputModeComboBox.SelectedItem = selectedItem;
        }

        public void SetVolumeValue(int value)
        {
            this.VolumeTrackBar.Value = value;
        }

        public void SetFrequencyValue(int value)
        {
            this.FrequencyTrackBar.Value = value;
        }

        #endregion

        #region event handlers

        private void HandleStartButtonClick(object sender, EventArgs e)
        {
            // Runs on the UI thread as a click handler; the presenter decides what starting a test
            // does.
            this.presenter.OnStartTest();
        }

        private void HandleStopButtonClick(object sender, EventArgs e)
        {
            this.presenter.OnStopTest();
        }

        #endregion
    }
}
#endregion
