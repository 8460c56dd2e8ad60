using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiSelftest.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    /// <summary>
    /// The self test view of a Papi phone: reads the phone's self tests, runs all or the chosen ones
    /// and lists the results in four groups.
    /// </summary>
    [PlugIn]
    [Feature("Selftest", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed class PapiSelftestView : PlugInArea, IPapiSelftestView, IActivatable
    {
        private readonly PapiSelftestPresenter presenter;
        private PlugInOverview plugInOverview;
        private CheckBox autoReadTestsCheckBox;
        private Panel readTestsPanel;
        private Button readTestsButton;
        private ListBox availableTestsListBox;
        private Panel resultsPanel;
        private ListBox passedListBox;
        private ListBox failedListBox;
        private ListBox notExecutedListBox;
        private ListBox notSupportedListBox;
        private Button runAllButton;
        private Button runSelectedButton;
        private Button detailsButton;

        [CLSCompliant(false)]
        public PapiSelftestView(IPapi papi, IDataPackage dataPackage, IActionReporting reportSender, IPreferences preferences, IPapiProductModeManager productModeManager)
        {
            this.InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;

            IPapiSelftestModel model = new PapiSelftestModel(papi, dataPackage, reportSender, preferences, productModeManager);
            this.presenter = new PapiSelftestPresenter(this, model);
        }

        public string OverviewWarningText
        {
            get { return this.plugInOverview.NoteText; }
            set { this.InvokeIfNeeded(() => this.plugInOverview.NoteText = value); }
        }

        public bool OverviewWarningVisible
        {
            get { return this.plugInOverview.WarningVisible; }
            set { this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible = value); }
        }

        void IActivatable.Activate()
        {
            this.InvokeIfNeeded(this.presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(this.presenter.Deactivate);
        }

        public void DisableAll()
        {
            this.InvokeIfNeeded(() => this.SetButtonsEnabled(false));
        }

        public void EnableAll()
        {
            this.InvokeIfNeeded(() =>
            {
                this.SetButtonsEnabled(true);
                this.runAllButton.Enabled = this.availableTestsListBox.Items.Count > 0;
            });
        }

        public void ClearList()
        {
            this.InvokeIfNeeded(() =>
            {
                this.availableTestsListBox.Items.Clear();
                foreach (ListBox list in this.ResultLists)
                {
                    list.Items.Clear();
                }
            });
        }

        public void ShowResults(ICollection<SelftestInfo> passed, ICollection<SelftestInfo> failed, ICollection<SelftestInfo> notExecuted, ICollection<SelftestInfo> notSupported)
        {
            this.InvokeIfNeeded(() =>
            {
                FillResults(this.passedListBox, passed);
                FillResults(this.failedListBox, failed);
                FillResults(this.notExecutedListBox, notExecuted);
                FillResults(this.notSupportedListBox, notSupported);
                this.resultsPanel.Visible = true;
            });
        }

        public void SetAutoReadTestsCheckBox(bool autoRead)
        {
            this.InvokeIfNeeded(() => this.autoReadTestsCheckBox.Checked = autoRead);
        }

        public void HideReadTestsPanel()
        {
            this.InvokeIfNeeded(() => this.readTestsPanel.Visible = false);
        }

        public void ShowReadTestsPanel()
        {
            this.InvokeIfNeeded(() => this.readTestsPanel.Visible = true);
        }

        public void HideTestsResultPanels()
        {
            this.InvokeIfNeeded(() => this.resultsPanel.Visible = false);
        }

        public void ShowAvailableTestsPanel()
        {
            this.InvokeIfNeeded(() => this.availableTestsListBox.Visible = true);
        }

        public void HideAvailableTestsPanel()
        {
            this.InvokeIfNeeded(() => this.availableTestsListBox.Visible = false);
        }

        public void FillAvailableTestsPanel(ICollection<SelftestInfo> selftestInfoCollection)
        {
            this.InvokeIfNeeded(() =>
            {
                this.availableTestsListBox.Items.Clear();
                foreach (SelftestInfo test in selftestInfoCollection)
                {
                    this.availableTestsListBox.Items.Add(test.Name);
                }
            });
        }

        public void EnableRunAllButton()
        {
            this.InvokeIfNeeded(() => this.runAllButton.Enabled = true);
        }

        private IEnumerable<ListBox> ResultLists
        {
            get { return new[] { this.passedListBox, this.failedListBox, this.notExecutedListBox, this.notSupportedListBox }; }
        }

        /// <summary>The names chosen in the visible lists: the available tests or the results.</summary>
        private List<string> SelectedTestNames
        {
            get
            {
                var lists = this.availableTestsListBox.Visible ? new[] { this.availableTestsListBox } : this.ResultLists;
                return lists.SelectMany(list => list.SelectedItems.Cast<string>()).Select(item => item.Split('\t')[0]).ToList();
            }
        }

        private static void FillResults(ListBox list, IEnumerable<SelftestInfo> tests)
        {
            list.Items.Clear();
            foreach (SelftestInfo test in tests)
            {
                list.Items.Add(test.Name + "\t" + test.Result);
            }
        }

        private void InvokeIfNeeded(MethodInvoker method)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(method);
                return;
            }

            method();
        }

        private void SetButtonsEnabled(bool enabled)
        {
            this.readTestsButton.Enabled = enabled;
            this.runAllButton.Enabled = enabled;
            this.runSelectedButton.Enabled = enabled;
            this.detailsButton.Enabled = enabled;
        }

        private void RunSelectedButtonClick(object sender, EventArgs e)
        {
            this.presenter.RunSelectedTests(this.SelectedTestNames);
        }

        private void DetailsButtonClick(object sender, EventArgs e)
        {
            var names = this.SelectedTestNames;
            if (names.Count == 1)
            {
                this.presenter.ShowDetailedTestInfo(names[0]);
            }
        }

        private static ListBox CreateList(string name, Control parent, string title)
        {
            var list = new ListBox { Name = name, Dock = DockStyle.Top, Height = 60, SelectionMode = SelectionMode.MultiExtended, UseTabStops = true };
            parent.Controls.Add(list);
            parent.Controls.Add(new Label { Text = title, Dock = DockStyle.Top, AutoSize = true });
            return list;
        }

        private void InitializeComponent()
        {
            this.plugInOverview = new PlugInOverview { Name = "plugInOverview", Dock = DockStyle.Top, OverviewText = "The self tests check the phone's hardware.", NoteText = string.Empty };
            this.autoReadTestsCheckBox = new CheckBox { Name = "autoReadTestsCheckBox", Text = "Read tests automatically", Dock = DockStyle.Top, AutoSize = true };
            this.readTestsButton = new Button { Name = "readTestsButton", Text = "&Read tests", AutoSize = true };
            this.readTestsPanel = new Panel { Name = "readTestsPanel", Dock = DockStyle.Top, Height = 30 };
            this.readTestsPanel.Controls.Add(this.readTestsButton);
            this.availableTestsListBox = new ListBox { Name = "availableTestsListBox", Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
            this.resultsPanel = new Panel { Name = "resultsPanel", Dock = DockStyle.Fill, AutoScroll = true, Visible = false };
            this.notSupportedListBox = CreateList("notSupportedListBox", this.resultsPanel, "Not supported");
            this.notExecutedListBox = CreateList("notExecutedListBox", this.resultsPanel, "Not executed");
            this.failedListBox = CreateList("failedListBox", this.resultsPanel, "Failed");
            this.passedListBox = CreateList("passedListBox", this.resultsPanel, "Passed");
            this.runAllButton = new CareSuiteButton { Name = "runAllButton", Text = "Run &all", Enabled = false, Location = new System.Drawing.Point(108, 7), Size = new System.Drawing.Size(94, 35) };
            this.runSelectedButton = new CareSuiteButton { Name = "runSelectedButton", Text = "Run &selected", Location = new System.Drawing.Point(208, 7), Size = new System.Drawing.Size(94, 35) };
            this.detailsButton = new CareSuiteButton { Name = "detailsButton", Text = "&Details", Location = new System.Drawing.Point(308, 7), Size = new System.Drawing.Size(94, 35) };

            this.readTestsButton.Click += (sender, e) => this.presenter.ReadAndShowAvailableTests();
            this.autoReadTestsCheckBox.CheckedChanged += (sender, e) => this.presenter.HandleAutoReadTestsCheckBoxCheckedChanged(this.autoReadTestsCheckBox.Checked);
            this.runAllButton.Click += (sender, e) => this.presenter.StartAllTests();
            this.runSelectedButton.Click += this.RunSelectedButtonClick;
            this.detailsButton.Click += this.DetailsButtonClick;

            this.panel1.Controls.Add(this.resultsPanel);
            this.panel1.Controls.Add(this.availableTestsListBox);
            this.panel1.Controls.Add(this.readTestsPanel);
            this.panel1.Controls.Add(this.autoReadTestsCheckBox);
            this.panel1.Controls.Add(this.plugInOverview);
            this.careSuiteButtonPanel.Controls.Add(this.runAllButton);
            this.careSuiteButtonPanel.Controls.Add(this.runSelectedButton);
            this.careSuiteButtonPanel.Controls.Add(this.detailsButton);
            this.Name = "PapiSelftestView";
        }
    }
}
