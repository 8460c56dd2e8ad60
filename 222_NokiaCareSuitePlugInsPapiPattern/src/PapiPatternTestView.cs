using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiPatternTest.Controls;
using Nokia.CareSuite.PlugIns.PapiPatternTest.Properties;
using Nokia.CareSuite.PlugIns.PapiPatternTest.Utils;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Dialogs;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    /// <summary>
    /// The pattern test view of a Papi phone: the display and the pattern to show on it.
    /// </summary>
    [PlugIn]
    [Feature("Display Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed class PapiPatternTestView : PlugInArea, IPapiPatternTestView, IActivatable
    {
        private readonly PapiPatternTestPresenter presenter;
        private PlugInOverview plugInOverview;
        private PatternTestControl patternTestControl;
        private CareSuiteButton applyButton;

        [CLSCompliant(false)]
        public PapiPatternTestView(IPapi papi, IDataPackage dataPackage, IPapiProductModeManager productModeManager)
        {
            this.InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;

            IPapiPatternTestModel model = new PapiPatternTestModel(papi, dataPackage, productModeManager);
            this.presenter = new PapiPatternTestPresenter(this, model);
        }

        public bool PatternTestAvailable
        {
            get { return this.applyButton.Enabled; }
            set { Utilities.InvokeIfNeeded(this, () => this.applyButton.Enabled = value); }
        }

        void IActivatable.Activate()
        {
            Utilities.InvokeIfNeeded(this, this.presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            Utilities.InvokeIfNeeded(this, this.presenter.Deactivate);
        }

        public void SetTestData(PatternTestsData data)
        {
            this.patternTestControl.SetProductDisplayInformations(data.Displays.ToList());
            this.patternTestControl.SetPatternTests(data.DisplayPatterns.ToList());
        }

        public void ShowWarningDialog(PapiException papiException)
        {
            Utilities.InvokeIfNeeded(this, () => WarningDialog.ShowDialog(papiException));
        }

        public void ShowWarningDialog(string warningMessage)
        {
            Utilities.InvokeIfNeeded(this, () => WarningDialog.ShowDialog(warningMessage));
        }

        public void SetViewState(ViewState viewState)
        {
            this.SetViewState(viewState, string.Empty);
        }

        public void SetViewState(ViewState viewState, string warningMessage)
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                this.plugInOverview.WarningVisible = viewState != ViewState.Normal && viewState != ViewState.Inactivated;
                this.plugInOverview.NoteText = viewState == ViewState.Normal ? string.Empty : warningMessage;
                this.patternTestControl.Visible = viewState == ViewState.Normal || viewState == ViewState.Warning;
                this.patternTestControl.Enabled = viewState == ViewState.Normal;
                this.applyButton.Visible = this.patternTestControl.Enabled;
            });
        }

        private void InitializeComponent()
        {
            this.plugInOverview = new PlugInOverview { Name = "plugInOverview", Dock = DockStyle.Top, OverviewText = "The pattern test shows test patterns on the phone's display.", NoteText = string.Empty };
            this.patternTestControl = new PatternTestControl { Name = "patternTestControl", Dock = DockStyle.Top };
            this.applyButton = new CareSuiteButton { Name = "applyButton", Text = "&Apply", Location = new System.Drawing.Point(308, 7), Size = new System.Drawing.Size(94, 35) };
            this.applyButton.Click += (sender, e) => this.presenter.HandleApplyButtonClicked(this.patternTestControl.Pattern);

            this.panel1.Controls.Add(this.patternTestControl);
            this.panel1.Controls.Add(this.plugInOverview);
            this.careSuiteButtonPanel.Controls.Add(this.applyButton);
            this.Name = "PapiPatternTestView";
        }
    }
}
