/*
 * Shows a Windows Forms self-test screen: a grid lists the tests, buttons run all or the selected
 * ones, and a rich text box shows details for each test. The view only draws controls and passes
 * input on. Button clicks and single-row selections go to BraretixSelftestPresenter, which calls
 * back through the public view methods to fill, refresh, enable or scroll the controls. Each
 * public method and handler checks InvokeRequired and, when off the UI thread, re-runs itself
 * there through a blocking Invoke. This lets the presenter call from background work.
 */
namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.Braretix;
    using Nokia.Braretix.Product.Selftest;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// PlugIn Feature for diagnostics.
    /// </summary>
    [Feature("Selftest", typeof(Properties.Resources), "Feature_DisplayName", "SelftestIcon")]
    [PlugIn]
    [ExcludeFromCodeCoverage]
    public class BraretixSelftestView : PlugInArea, IActivatable, IBraretixSelftestView
    {
        /// <summary>
        /// Overview panel height while the warning note is shown; it matches the designer size of
        /// 102.
        /// </summary>
        private const int PlugInOverviewHeight = 102;

        /// <summary>
        /// Overview panel height with the warning note hidden, so the grid below takes the freed
        /// space.
        /// </summary>
        private const int PlugInOverviewHeightWithoutWarning = 56;

        private BraretixSelftestPresenter presenter;

        private System.ComponentModel.IContainer components;

        private CareSuiteButton runAllButton;

        private CareSuiteButton runSelectedButton;

        private ImageList resultImageList;

        private SplitContainer splitContainer1;

        private PlugInOverview plugInOverview1;

        private DataGridView dataGridView;

        private SectionHeaderLabel labelResult;

        private DataGridViewImageColumn ResultIconColumn;

        private DataGridViewTextBoxColumn TestIdColumn;

        private DataGridViewTextBoxColumn TestNameColumn;

        private RichTextBox resultTextBox;

        /// <summary>
        /// Created on first use by AddTestDetailsHeader and reused for every header after that;
        /// Dispose releases it.
        /// </summary>
        private Font boldFont;

        private System.Windows.Forms.Splitter splitter1;

        /// <summary>
        /// InitializeComponent must run first, because the later lines use dataGridView; the
        /// presenter is built last, once every control exists.
        /// </summary>
        public BraretixSelftestView(IBraretixIsi braretixIsi)
        {
            this.InitializeComponent();

            // With generation off, only the three designer columns show, bound to ResultIcon,
            // SelftestNumber and SelftestName through their DataPropertyName.
            this.dataGridView.AutoGenerateColumns = false;

            this.PlugInName = Properties.Resources.Feature_DisplayName;

            IBraretixSelftestModel model = new BraretixSelftestModel(braretixIsi, new ThreadWrapper());
            this.presenter = new BraretixSelftestPresenter(this, model);
        }

        public void Activate()
        {
            // If the caller is on another thread, the call is marshalled to the UI thread and this
            // method re-enters there; the caller blocks until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.Activate(); });
                return;
            }

            this.presenter.Activate();
        }

        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.Deactivate(); });
                return;
            }

            this.presenter.Deactivate();
        }

        public void ClearList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.ClearList(); });
                return;
            }

            // Unbinding the source removes every row from the grid.
            this.dataGridView.DataSource = null;
        }

        public void PopulateList(ReadOnlyCollection<SelftestItem> tests)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.PopulateList(tests); });
                return;
            }

            // The handler is detached while rebinding so that any selection change the grid raises
            // does not reach OnSelectionChanged and ask the presenter for a result.
            this.dataGridView.SelectionChanged -= this.OnSelectionChanged;
            this.dataGridView.DataSource = tests;
            this.dataGridView.SelectionChanged += this.OnSelectionChanged;
        }

        public void UpdateList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.UpdateList(); });
                return;
            }

            // Repaints rows so changed item values, such as result icons, show up, with the
            // selection handler detached the same way as in PopulateList.
            this.dataGridView.SelectionChanged -= this.OnSelectionChanged;
            this.dataGridView.Update();
            this.dataGridView.Refresh();
            this.dataGridView.SelectionChanged += this.OnSelectionChanged;
        }

        public void EnableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.EnableControls(); });
                return;
            }

            this.runAllButton.Enabled = true;
            this.runSelectedButton.Enabled = true;
        }

        public void DisableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.DisableControls(); });
                return;
            }

            this.runAllButton.Enabled = false;
            this.runSelectedButton.Enabled = false;
        }

        /// <summary>
        /// Sets the overview height through the Control base before toggling the warning: 102
        /// pixels when visible, 56 when hidden.
        /// </summary>
        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.SetWarningVisible(visible); });
                return;
            }

            (this.plugInOverview1 as Control).Height = visible ? PlugInOverviewHeight : PlugInOverviewHeightWithoutWarning;
            this.plugInOverview1.WarningVisible = visible;
        }

        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.SetWarningText(text); });
                return;
            }

            this.plugInOverview1.NoteText = text;
        }

        public void AddTestDetailsHeader(string testDetailsHeader)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.AddTestDetailsHeader(testDetailsHeader); });
                return;
            }

            if (this.boldFont == null)
            {
                this.boldFont = new Font(this.resultTextBox.Font.FontFamily, this.resultTextBox.Font.Size, FontStyle.Bold);
            }

            // Remembers where the appended header will begin. With 20 characters already present
            // this gives 19, and SelectionStart becomes 20, so the selection covers exactly the
            // new header; on empty text both are 0.
            int selectedTextStart = this.resultTextBox.Text.Length > 0 ? this.resultTextBox.Text.Length - 1 : 0;

            this.resultTextBox.AppendText(testDetailsHeader + Environment.NewLine);

            this.resultTextBox.SelectionStart = selectedTextStart > 0 ? selectedTextStart + 1 : 0;
            this.resultTextBox.SelectionLength = testDetailsHeader.Length;
            // Bolds only the selected header text; later appended details take the normal font.
            this.resultTextBox.SelectionFont = this.boldFont;
        }

        public void AddTestDetails(string testDetails, bool attachEmptyNewLine)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.AddTestDetails(testDetails, attachEmptyNewLine); });
                return;
            }

            // Uses the same start-position arithmetic as AddTestDetailsHeader, but only selects
            // the text and applies no font.
            int selectedTextStart = this.resultTextBox.Text.Length > 0 ? this.resultTextBox.Text.Length - 1 : 0;

            this.resultTextBox.AppendText(testDetails + Environment.NewLine);
            if (attachEmptyNewLine)
            {
                this.resultTextBox.AppendText(Environment.NewLine);
            }

            this.resultTextBox.SelectionStart = selectedTextStart > 0 ? selectedTextStart + 1 : 0;
            this.resultTextBox.SelectionLength = testDetails.Length;
        }

        public void ClearTestDetails()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.ClearTestDetails(); });
                return;
            }

            this.resultTextBox.Clear();
        }

        public void AddEmptyLineToTestDetails()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.AddEmptyLineToTestDetails(); });
                return;
            }

            this.resultTextBox.AppendText(Environment.NewLine);
        }

        public void SetCurrentTest(int testId)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { SetCurrentTest(testId); });

                return;
            }

            // First throws InvalidOperationException if no bound item has this SelftestNumber.
            DataGridViewRow row = dataGridView.Rows.Cast<DataGridViewRow>().First(item => ((SelftestItem)item.DataBoundItem).SelftestNumber == testId);
            // Example: with the row at index 10 and 6 rows visible, 10 - 6 + 2 = 6, so the grid
            // scrolls to show rows 6 to 11.
            int firstDisplayRow = row.Index - dataGridView.DisplayedRowCount(true) + 2; //+2 so that test name is displayed at the center of screen
            // A row near the top gives a negative value (index 2 with 6 visible gives -2), so it
            // is clamped to the first row.
            firstDisplayRow = firstDisplayRow < 0 ? 0 : firstDisplayRow;

            dataGridView.FirstDisplayedScrollingRowIndex = firstDisplayRow;
        }

        public void ShowFinalStatus()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.ShowFinalStatus(); });
                return;
            }

            // Counts only rows that have a result that is not Ok; tests with a null
            // ExtendedResult, such as those not yet run, are not counted as failures.
            int failedTestCount = this.dataGridView.Rows.Cast<DataGridViewRow>().Count(item =>
            {
                var test = (SelftestItem)item.DataBoundItem;
                return test.ExtendedResult != null && (test.ExtendedResult.SelfTestResult != EnumSelfTestResultCode.eSelfTestResultCodeOk);
            });

            // The whole details text is replaced: zero failures shows the success message, and
            // otherwise the count is formatted into the failure message, e.g. 2 for two failed
            // rows.
            this.resultTextBox.Text = failedTestCount == 0 ? Properties.Resources.TestsRunSuccesfully : string.Format(CultureInfo.InstalledUICulture, Properties.Resources.TestsFailed, failedTestCount);
            this.resultTextBox.SelectionStart = 0;
            // The full text is reset to the regular font, undoing bold
            // left by AddTestDetailsHeader.
            this.resultTextBox.SelectionLength = this.resultTextBox.Text.Length;
            this.resultTextBox.SelectionFont = new Font(this.resultTextBox.Font.FontFamily, this.resultTextBox.Font.Size, FontStyle.Regular);
        }

        private void OnRunAllButtonClicked(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.OnRunAllButtonClicked(sender, e); });
                return;
            }

            this.presenter.RunAllTests();
        }

        private void OnRunSelectedButtonClicked(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.OnRunSelectedButtonClicked(sender, e); });
                return;
            }

            // Selected rows are sorted by grid index, so the presenter gets tests in list order
            // whatever order SelectedRows yields them in.
            this.presenter.RunSelectedTests(this.dataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(item => item.Index).Select(item => item.DataBoundItem as SelftestItem));
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.OnSelectionChanged(sender, e); });
                return;
            }

            // works only if single row is selected
            if (this.dataGridView.SelectedRows.Count == 1)
            {
                // With none or several rows selected, the details box is left as it was.
                DataGridViewSelectedRowCollection rows = this.dataGridView.SelectedRows;
                SelftestItem test = (SelftestItem)rows[0].DataBoundItem;
                this.presenter.ShowResult(test);
            }
        }

        /// <summary>
        /// Clean used resources.
        /// </summary>
        /// <param name="disposing">Weather to dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // boldFont is not held by the components container, so it is disposed here on its own;
            // the container disposes resultImageList.
            if (disposing && (this.boldFont != null))
            {
                this.boldFont.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The inherited panel1 holds a horizontal split container: its top half
        /// has the overview docked at the top and the grid filling the rest, and its bottom half
        /// has the Results label, a splitter and the read-only details box. The two buttons sit in
        /// the inherited button panel and are wired to the click handlers. Fill-docked controls are
        /// added before top-docked ones, so the top-docked ones claim their space first.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BraretixSelftestView));

            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.runAllButton = new CareSuiteButton();
            this.runSelectedButton = new CareSuiteButton();
            this.splitContainer1 = new SplitContainer();
            this.dataGridView = new DataGridView();
            this.ResultIconColumn = new DataGridViewImageColumn();
            this.TestIdColumn = new DataGridViewTextBoxColumn();
            this.TestNameColumn = new DataGridViewTextBoxColumn();
            this.plugInOverview1 = new PlugInOverview();
            this.resultTextBox = new RichTextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.labelResult = new SectionHeaderLabel();
            this.resultImageList = new ImageList(this.components);
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.Windows.Forms.Control)this.plugInOverview1).SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Size = new System.Drawing.Size(580, 486);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.runSelectedButton);
            this.careSuiteButtonPanel.Controls.Add(this.runAllButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 514);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(580, 55);
            // 
            // runAllButton
            // 
            this.runAllButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.runAllButton.BackColor = Color.Transparent;
            this.runAllButton.ImageDocked = true;
            this.runAllButton.Location = new System.Drawing.Point(450, 6);
            this.runAllButton.Name = "runAllButton";
            this.runAllButton.Size = new System.Drawing.Size(90, 35);
            this.runAllButton.TabIndex = 0;
            this.runAllButton.Text = "Run All Tests";
            this.runAllButton.UseVisualStyleBackColor = true;
            this.runAllButton.Click += new System.EventHandler(this.OnRunAllButtonClicked);
            // 
            // runSelectedButton
            // 
            this.runSelectedButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.runSelectedButton.BackColor = Color.Transparent;
            this.runSelectedButton.ImageDocked = true;
            this.runSelectedButton.Location = new System.Drawing.Point(315, 6);
            this.runSelectedButton.Name = "runSelectedButton";
            this.runSelectedButton.Size = new System.Drawing.Size(129, 35);
            this.runSelectedButton.TabIndex = 1;
            this.runSelectedButton.Text = "Run Selected Tests";
            this.runSelectedButton.UseVisualStyleBackColor = true;
            this.runSelectedButton.Click += new System.EventHandler(this.OnRunSelectedButtonClicked);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(40, 30);
            this.splitContainer1.Margin = new Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView);
            this.splitContainer1.Panel1.Controls.Add(this.plugInOverview1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.resultTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.splitter1);
            this.splitContainer1.Panel2.Controls.Add(this.labelResult);
            this.splitContainer1.Size = new System.Drawing.Size(500, 426);
            this.splitContainer1.SplitterDistance = 302;
            this.splitContainer1.TabIndex = 0;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView.BackgroundColor = SystemColors.Control;
            this.dataGridView.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.ResultIconColumn,
            this.TestIdColumn,
            this.TestNameColumn});
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.Location = new System.Drawing.Point(0, 102);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(500, 200);
            this.dataGridView.TabIndex = 2;
            // 
            // ResultIconColumn
            // 
            this.ResultIconColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ResultIconColumn.DataPropertyName = "ResultIcon";
            this.ResultIconColumn.HeaderText = "";
            this.ResultIconColumn.Name = "ResultIconColumn";
            this.ResultIconColumn.ReadOnly = true;
            this.ResultIconColumn.Width = 5;
            // 
            // TestIdColumn
            // 
            this.TestIdColumn.DataPropertyName = "SelftestNumber";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.TopLeft;
            this.TestIdColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.TestIdColumn.HeaderText = "";
            this.TestIdColumn.Name = "TestIdColumn";
            this.TestIdColumn.ReadOnly = true;
            this.TestIdColumn.Visible = false;
            // 
            // TestNameColumn
            // 
            this.TestNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.TestNameColumn.DataPropertyName = "SelftestName";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
            this.TestNameColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.TestNameColumn.HeaderText = "";
            this.TestNameColumn.Name = "TestNameColumn";
            this.TestNameColumn.ReadOnly = true;
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = Color.Transparent;
            this.plugInOverview1.Dock = DockStyle.Top;
            // 
            // SectionHeader
            // 
            this.plugInOverview1.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = Color.Transparent;
            this.plugInOverview1.Header.Dock = DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(500, 35);
            this.plugInOverview1.Header.Style = HeaderSectionStyle.AccordionStyle;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // InternalPanel
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(500, 67);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Margin = new Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "This plugin will run self tests. To execute sequence select and run tests or run" +
    " all.";
            this.plugInOverview1.SectionStyle = HeaderSectionStyle.AccordionStyle;
            this.plugInOverview1.Size = new System.Drawing.Size(500, 102);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // resultTextBox
            // 
            this.resultTextBox.Dock = DockStyle.Fill;
            this.resultTextBox.Location = new System.Drawing.Point(0, 34);
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.Size = new System.Drawing.Size(500, 86);
            this.resultTextBox.TabIndex = 2;
            this.resultTextBox.Text = "After running tests select particular test to see result.";
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 31);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(500, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Dock = DockStyle.Top;
            this.labelResult.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelResult.Location = new System.Drawing.Point(0, 0);
            this.labelResult.Margin = new Padding(0);
            this.labelResult.Name = "labelResult";
            this.labelResult.Padding = new Padding(0, 0, 0, 15);
            this.labelResult.Size = new System.Drawing.Size(61, 31);
            this.labelResult.TabIndex = 0;
            this.labelResult.Text = "Results";
            // 
            // resultImageList
            // 
            this.resultImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("resultImageList.ImageStream")));
            this.resultImageList.TransparentColor = Color.Transparent;
            this.resultImageList.Images.SetKeyName(0, "step-default.png");
            this.resultImageList.Images.SetKeyName(1, "step-ok.png");
            this.resultImageList.Images.SetKeyName(2, "step-nok.png");
            // 
            // BraretixSelftestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BraretixSelftestView";
            this.Size = new System.Drawing.Size(580, 569);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.Windows.Forms.Control)this.plugInOverview1).ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
