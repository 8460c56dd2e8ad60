using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Dialogs;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Tools;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// Implements <c>IPapiS40PatternTestView</c> class.
    /// </summary>
    [PlugIn]
    [FeatureAttribute("Pattern Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementationAttribute("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed partial class PapiS40PatternTestView : CareSuite.UI.Controls.PlugInArea, IPapiS40PatternTestView, IActivatable
    {
        /// <summary>
        /// Presenter instance.
        /// </summary>
        private readonly PapiS40PatternTestPresenter presenter;

        /// <summary>
        /// The height margin.
        /// </summary>
        private readonly int heightMargin = 271;

        /// <summary>
        /// The width margin.
        /// </summary>
        private readonly int widthMargin = 100;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiS40PatternTestView"/> class.
        /// </summary>
        /// <param name="papi">Papi instance.</param>
        /// <param name="reportSender">Action report instance.</param>
        /// <param name="productModeManager">Product mode manager instance.</param>
        public PapiS40PatternTestView(IPapi papi, IActionReporting reportSender, IPapiProductModeManager productModeManager)
        {
            this.InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;

            IPapiS40PatternTestModel model = new PapiS40PatternTestModel(papi, reportSender, productModeManager);
            this.presenter = new PapiS40PatternTestPresenter(this, model);
        }

        /// <summary>
        /// Gets or sets the pattern test availability flag.
        /// </summary>
        public bool PatternTestAvailable { get; set; }

        /// <summary>
        /// Activates the component.
        /// </summary>
        void IActivatable.Activate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivates the component.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            this.presenter.Deactivate();
        }

        /// <summary>
        /// Sets test data.
        /// </summary>
        /// <param name="data">Test data instance.</param>
        public void SetTestData(PatternTestsData data)
        {
            Utilities.InvokeIfNeeded(this, new MethodInvoker(() =>
            {
                if (data.DisplayPatterns != null)
                {
                    // The binding selects the first pattern, which is not the technician's choice,
                    // so no test is started for it and the selection is cleared.
                    this.patternTestControl.SelectedIndexChanged -= this.SelectedIndexChanged;
                    // The member first: Mono paints the list as soon as the source is set.
                    this.patternTestControl.DisplayMember = "Name";
                    this.patternTestControl.DataSource = data.DisplayPatterns;
                    this.patternTestControl.SelectedIndex = -1;
                    this.patternTestControl.SelectedIndexChanged += this.SelectedIndexChanged;
                    this.PapiPatternTestViewSizeChanged(this.patternTestControl, EventArgs.Empty);
                }
            }));
        }

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        /// <param name="papiException">PAPI exception.</param>
        public void ShowWarningDialog(PapiException papiException)
        {
            WarningDialog.ShowDialog(papiException);
        }
        
        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        /// <param name="warningMessage">Warning message text.</param>
        public void ShowWarningDialog(string warningMessage)
        {
            WarningDialog.ShowDialog(warningMessage);
        }

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">The normal state.</param>
        public void SetViewState(ViewState viewState)
        {
            this.SetViewState(viewState, string.Empty);
        }

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">The normal state.</param>
        /// <param name="warningMessage">The warning message.</param>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            Utilities.InvokeIfNeeded(this, new MethodInvoker(() =>
            {
                switch (viewState)
                {
                    case ViewState.Inactivated:
                        this.plugInOverview.WarningVisible = false;
                        this.patternTestControl.Visible = false;
                        // Emptying the list clears the selection, which is no request for a test.
                        this.patternTestControl.SelectedIndexChanged -= this.SelectedIndexChanged;
                        this.patternTestControl.DataSource = null;
                        this.patternTestControl.ResetBindings();
                        this.patternTestControl.SelectedIndexChanged += this.SelectedIndexChanged;
                        this.plugInOverview.NoteText = string.Empty;
                        break;

                    case ViewState.Normal:
                        this.plugInOverview.WarningVisible = false;
                        this.patternTestControl.Visible = true;
                        this.patternTestControl.Enabled = true;
                        this.plugInOverview.NoteText = string.Empty;
                        break;

                    case ViewState.Warning:
                        this.plugInOverview.WarningVisible = true;
                        this.patternTestControl.Visible = true;
                        this.patternTestControl.Enabled = false;
                        this.plugInOverview.NoteText = warningMessage;
                        break;

                    case ViewState.WarningWithoutProperties:
                        this.plugInOverview.WarningVisible = true;
                        this.patternTestControl.Visible = false;
                        this.plugInOverview.NoteText = warningMessage;
                        break;
                }
            }));
        }

        /// <summary>
        /// Handles a selection change in the pattern list.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            this.presenter.HandleApplyButtonClicked(this.patternTestControl.SelectedItem as Pattern);
        }

        /// <summary>
        /// Papi pattern test view size changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PapiPatternTestViewSizeChanged(object sender, EventArgs e)
        {
            if (this.patternTestControl.Items.Count == 0)
            {
                return;
            }

            Size newSize = new Size
            {
                Height = TextRenderer.MeasureText(this.patternTestControl.GetItemText(this.patternTestControl.Items[0]), this.patternTestControl.Font).Height * (this.patternTestControl.Items.Count + 1),
                Width = this.patternTestControl.Width
            };

            if (newSize.Height > this.Height - this.heightMargin)
            {
                newSize.Height = this.Height - this.heightMargin;
            }

            if (newSize.Width > this.Width - this.widthMargin)
            {
                newSize.Width = this.Width - this.widthMargin;
            }

            this.patternTestControl.Size = newSize;
        }
    }
}
