using System;
using System.ComponentModel;
using System.Windows.Forms;

using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.Plugin;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    public sealed partial class DracoSelftestView : PlugInArea
    {
        private System.ComponentModel.IContainer components;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_RunAll;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_ReadTests;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_Details;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanelTests;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel careSuitePanelButtons;
        private System.Windows.Forms.DataGridView gridViewNoExecuted;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridView gridViewFailed;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridView gridViewNotSupported;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridView gridViewPassed;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridView gridViewAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Nokia.CareSuite.UI.Controls.CareSuiteCheckBox AutoReadTestsCheckBox;
        private Nokia.CareSuite.UI.Controls.CareSuitePanel readTestsPanel;
        private Nokia.CareSuite.UI.Controls.Plugin.Section availableTestsSection;
        private Nokia.CareSuite.UI.Controls.Plugin.Section failedSection;
        private Nokia.CareSuite.UI.Controls.Plugin.Section notExecutedSection;
        private Nokia.CareSuite.UI.Controls.Plugin.Section notSupportedSection;
        private Nokia.CareSuite.UI.Controls.Plugin.Section passedSection;
        private System.Windows.Forms.Panel passedTestButtonPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_RunSelectedPassedTests;
        private System.Windows.Forms.Panel notExecutedButtonPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_RunSelectedNotExecutedTests;
        private System.Windows.Forms.Panel notSupportedTestsButtonPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_RunSelectedNotSupportedTests;
        private System.Windows.Forms.Panel failedTestsButtonPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_RunSelectedFailedTests;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_PassedDetails;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_FailedDetails;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_NotSupportedDetails;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton button_NotExecutedDetails;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button_Details = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.button_ReadTests = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.button_RunAll = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.gridViewPassed = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.careSuitePanelTests = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.notExecutedSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.gridViewNoExecuted = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notExecutedButtonPanel = new System.Windows.Forms.Panel();
            this.button_NotExecutedDetails = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.button_RunSelectedNotExecutedTests = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.notSupportedSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.gridViewNotSupported = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notSupportedTestsButtonPanel = new System.Windows.Forms.Panel();
            this.button_NotSupportedDetails = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.button_RunSelectedNotSupportedTests = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.failedSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.gridViewFailed = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.failedTestsButtonPanel = new System.Windows.Forms.Panel();
            this.button_FailedDetails = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.button_RunSelectedFailedTests = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.passedSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.passedTestButtonPanel = new System.Windows.Forms.Panel();
            this.button_PassedDetails = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.button_RunSelectedPassedTests = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.availableTestsSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.gridViewAll = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.careSuitePanelButtons = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.AutoReadTestsCheckBox = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.readTestsPanel = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewPassed ) ).BeginInit();
            this.careSuitePanelTests.SuspendLayout();
            this.notExecutedSection.InternalPanel.SuspendLayout();
            this.notExecutedSection.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewNoExecuted ) ).BeginInit();
            this.notExecutedButtonPanel.SuspendLayout();
            this.notSupportedSection.InternalPanel.SuspendLayout();
            this.notSupportedSection.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewNotSupported ) ).BeginInit();
            this.notSupportedTestsButtonPanel.SuspendLayout();
            this.failedSection.InternalPanel.SuspendLayout();
            this.failedSection.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewFailed ) ).BeginInit();
            this.failedTestsButtonPanel.SuspendLayout();
            this.passedSection.InternalPanel.SuspendLayout();
            this.passedSection.SuspendLayout();
            this.passedTestButtonPanel.SuspendLayout();
            this.availableTestsSection.InternalPanel.SuspendLayout();
            this.availableTestsSection.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewAll ) ).BeginInit();
            this.careSuitePanelButtons.SuspendLayout();
            this.readTestsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add( this.careSuitePanelTests );
            this.panel1.Controls.Add( this.readTestsPanel );
            this.panel1.Controls.Add( this.plugInOverview );
            this.panel1.Size = new System.Drawing.Size( 624, 448 );
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add( this.AutoReadTestsCheckBox );
            this.careSuiteButtonPanel.Controls.Add( this.button_RunAll );
            this.careSuiteButtonPanel.Location = new System.Drawing.Point( 0, 476 );
            this.careSuiteButtonPanel.Size = new System.Drawing.Size( 624, 58 );
            // 
            // button_Details
            // 
            this.button_Details.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.button_Details.BackColor = System.Drawing.Color.Transparent;
            this.button_Details.Enabled = false;
            this.button_Details.Location = new System.Drawing.Point( 450, 10 );
            this.button_Details.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_Details.Name = "button_Details";
            this.button_Details.Size = new System.Drawing.Size( 94, 35 );
            this.button_Details.TabIndex = 5;
            this.button_Details.Text = "Details";
            this.button_Details.UseVisualStyleBackColor = false;
            this.button_Details.Click += new System.EventHandler( this.ButtonDetailsClick );
            // 
            // button_ReadTests
            // 
            this.button_ReadTests.BackColor = System.Drawing.Color.Transparent;
            this.button_ReadTests.Location = new System.Drawing.Point( 6, 5 );
            this.button_ReadTests.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_ReadTests.Name = "button_ReadTests";
            this.button_ReadTests.Size = new System.Drawing.Size( 94, 35 );
            this.button_ReadTests.TabIndex = 3;
            this.button_ReadTests.Text = "Read tests";
            this.button_ReadTests.UseVisualStyleBackColor = false;
            this.button_ReadTests.Click += new System.EventHandler( this.ButtonReadTestsClick );
            // 
            // button_RunAll
            // 
            this.button_RunAll.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.button_RunAll.BackColor = System.Drawing.Color.Transparent;
            this.button_RunAll.Enabled = false;
            this.button_RunAll.Location = new System.Drawing.Point( 517, 13 );
            this.button_RunAll.Name = "button_RunAll";
            this.button_RunAll.Size = new System.Drawing.Size( 94, 35 );
            this.button_RunAll.TabIndex = 1;
            this.button_RunAll.Text = "Run All";
            this.button_RunAll.UseVisualStyleBackColor = false;
            this.button_RunAll.Click += new System.EventHandler( this.ButtonStartClick );
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font( "Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.plugInOverview.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point( 0, 0 );
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size( 544, 35 );
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Bluewhite;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = false;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point( 40, 30 );
            this.plugInOverview.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 5 );
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Additional tests may be available in Local mode.";
            this.plugInOverview.OverviewText = "This plug-in is needed for running self test from the device";
            this.plugInOverview.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 10 );
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Bluewhite;
            this.plugInOverview.Size = new System.Drawing.Size( 544, 100 );
            this.plugInOverview.TabIndex = 4;
            this.plugInOverview.WarningVisible = true;
            // 
            // gridViewPassed
            // 
            this.gridViewPassed.AllowUserToAddRows = false;
            this.gridViewPassed.AllowUserToDeleteRows = false;
            this.gridViewPassed.AllowUserToOrderColumns = true;
            this.gridViewPassed.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridViewPassed.BackgroundColor = System.Drawing.Color.White;
            this.gridViewPassed.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridViewPassed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewPassed.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[]
            {
            this.dataGridViewTextBoxColumn2} );
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewPassed.DefaultCellStyle = dataGridViewCellStyle13;
            this.gridViewPassed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewPassed.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridViewPassed.GridColor = System.Drawing.Color.White;
            this.gridViewPassed.Location = new System.Drawing.Point( 0, 0 );
            this.gridViewPassed.Name = "gridViewPassed";
            this.gridViewPassed.ReadOnly = true;
            this.gridViewPassed.RowHeadersVisible = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewPassed.RowsDefaultCellStyle = dataGridViewCellStyle14;
            this.gridViewPassed.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewPassed.Size = new System.Drawing.Size( 544, 0 );
            this.gridViewPassed.TabIndex = 18;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn2.HeaderText = "Test name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // careSuitePanelTests
            // 
            this.careSuitePanelTests.AutoScroll = true;
            this.careSuitePanelTests.BackColor = System.Drawing.Color.Transparent;
            this.careSuitePanelTests.Controls.Add( this.notExecutedSection );
            this.careSuitePanelTests.Controls.Add( this.notSupportedSection );
            this.careSuitePanelTests.Controls.Add( this.failedSection );
            this.careSuitePanelTests.Controls.Add( this.passedSection );
            this.careSuitePanelTests.Controls.Add( this.availableTestsSection );
            this.careSuitePanelTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.careSuitePanelTests.Location = new System.Drawing.Point( 40, 175 );
            this.careSuitePanelTests.Name = "careSuitePanelTests";
            this.careSuitePanelTests.Size = new System.Drawing.Size( 544, 243 );
            this.careSuitePanelTests.TabIndex = 7;
            this.careSuitePanelTests.Resize += new System.EventHandler( this.HandleCareSuitePanelTestsResize );
            // 
            // notExecutedSection
            // 
            this.notExecutedSection.BackColor = System.Drawing.Color.Transparent;
            this.notExecutedSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.notExecutedSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.notExecutedSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.notExecutedSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.notExecutedSection.Header.Enabled = true;
            this.notExecutedSection.Header.Font = new System.Drawing.Font( "Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.notExecutedSection.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.notExecutedSection.Header.Height = 26;
            this.notExecutedSection.Header.Image = null;
            this.notExecutedSection.Header.IsExpanded = false;
            this.notExecutedSection.Header.LineColor = System.Drawing.Color.Black;
            this.notExecutedSection.Header.Location = new System.Drawing.Point( 0, 0 );
            this.notExecutedSection.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.notExecutedSection.Header.Name = "SectionHeader";
            this.notExecutedSection.Header.Size = new System.Drawing.Size( 544, 26 );
            this.notExecutedSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.notExecutedSection.Header.TabIndex = 0;
            this.notExecutedSection.Header.Text = "Not executed";
            this.notExecutedSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.notExecutedSection.Header.UseVisualStyleBackColor = false;
            this.notExecutedSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.notExecutedSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.notExecutedSection.InternalPanel.Controls.Add( this.gridViewNoExecuted );
            this.notExecutedSection.InternalPanel.Controls.Add( this.notExecutedButtonPanel );
            this.notExecutedSection.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.notExecutedSection.InternalPanel.Name = "InternalPanel";
            this.notExecutedSection.IsBusy = false;
            this.notExecutedSection.IsExpanded = false;
            this.notExecutedSection.Location = new System.Drawing.Point( 0, 92 );
            this.notExecutedSection.Name = "notExecutedSection";
            this.notExecutedSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.notExecutedSection.Size = new System.Drawing.Size( 544, CollapsedSectionHeight );
            this.notExecutedSection.TabIndex = 14;
            this.notExecutedSection.ExpandedChanged += new System.EventHandler<Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs>( this.HandleSectionExpandedChanged );
            // 
            // gridViewNoExecuted
            // 
            this.gridViewNoExecuted.AllowUserToAddRows = false;
            this.gridViewNoExecuted.AllowUserToDeleteRows = false;
            this.gridViewNoExecuted.AllowUserToOrderColumns = true;
            this.gridViewNoExecuted.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridViewNoExecuted.BackgroundColor = System.Drawing.Color.White;
            this.gridViewNoExecuted.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridViewNoExecuted.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewNoExecuted.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[]
            {
            this.NameColumn} );
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewNoExecuted.DefaultCellStyle = dataGridViewCellStyle16;
            this.gridViewNoExecuted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewNoExecuted.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridViewNoExecuted.GridColor = System.Drawing.Color.White;
            this.gridViewNoExecuted.Location = new System.Drawing.Point( 0, 0 );
            this.gridViewNoExecuted.Name = "gridViewNoExecuted";
            this.gridViewNoExecuted.ReadOnly = true;
            this.gridViewNoExecuted.RowHeadersVisible = false;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewNoExecuted.RowsDefaultCellStyle = dataGridViewCellStyle17;
            this.gridViewNoExecuted.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewNoExecuted.Size = new System.Drawing.Size( 544, 0 );
            this.gridViewNoExecuted.TabIndex = 16;
            // 
            // NameColumn
            // 
            this.NameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NameColumn.DefaultCellStyle = dataGridViewCellStyle18;
            this.NameColumn.HeaderText = "Test name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // notExecutedButtonPanel
            // 
            this.notExecutedButtonPanel.Controls.Add( this.button_NotExecutedDetails );
            this.notExecutedButtonPanel.Controls.Add( this.button_RunSelectedNotExecutedTests );
            this.notExecutedButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.notExecutedButtonPanel.Location = new System.Drawing.Point( 0, -45 );
            this.notExecutedButtonPanel.Name = "notExecutedButtonPanel";
            this.notExecutedButtonPanel.Size = new System.Drawing.Size( 544, 45 );
            this.notExecutedButtonPanel.TabIndex = 22;
            // 
            // button_NotExecutedDetails
            // 
            this.button_NotExecutedDetails.BackColor = System.Drawing.Color.Transparent;
            this.button_NotExecutedDetails.Location = new System.Drawing.Point( 89, 5 );
            this.button_NotExecutedDetails.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_NotExecutedDetails.Name = "button_NotExecutedDetails";
            this.button_NotExecutedDetails.Size = new System.Drawing.Size( 94, 35 );
            this.button_NotExecutedDetails.TabIndex = 9;
            this.button_NotExecutedDetails.Text = "Details";
            this.button_NotExecutedDetails.UseVisualStyleBackColor = false;
            this.button_NotExecutedDetails.Click += new System.EventHandler( this.ButtonNotExecutedDetailsClick );
            // 
            // button_RunSelectedNotExecutedTests
            // 
            this.button_RunSelectedNotExecutedTests.BackColor = System.Drawing.Color.Transparent;
            this.button_RunSelectedNotExecutedTests.Location = new System.Drawing.Point( -5, 5 );
            this.button_RunSelectedNotExecutedTests.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_RunSelectedNotExecutedTests.Name = "button_RunSelectedNotExecutedTests";
            this.button_RunSelectedNotExecutedTests.Size = new System.Drawing.Size( 94, 35 );
            this.button_RunSelectedNotExecutedTests.TabIndex = 0;
            this.button_RunSelectedNotExecutedTests.Text = "Run selected";
            this.button_RunSelectedNotExecutedTests.UseVisualStyleBackColor = false;
            this.button_RunSelectedNotExecutedTests.Click += new System.EventHandler( this.ButtonRunSelectedNotExecutedTestsClick );
            // 
            // notSupportedSection
            // 
            this.notSupportedSection.BackColor = System.Drawing.Color.Transparent;
            this.notSupportedSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.notSupportedSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.notSupportedSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.notSupportedSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.notSupportedSection.Header.Enabled = true;
            this.notSupportedSection.Header.Font = new System.Drawing.Font( "Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.notSupportedSection.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.notSupportedSection.Header.Height = 26;
            this.notSupportedSection.Header.Image = null;
            this.notSupportedSection.Header.IsExpanded = false;
            this.notSupportedSection.Header.LineColor = System.Drawing.Color.Black;
            this.notSupportedSection.Header.Location = new System.Drawing.Point( 0, 0 );
            this.notSupportedSection.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.notSupportedSection.Header.Name = "SectionHeader";
            this.notSupportedSection.Header.Size = new System.Drawing.Size( 544, 26 );
            this.notSupportedSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.notSupportedSection.Header.TabIndex = 0;
            this.notSupportedSection.Header.Text = "Not supported";
            this.notSupportedSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.notSupportedSection.Header.UseVisualStyleBackColor = false;
            this.notSupportedSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.notSupportedSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.notSupportedSection.InternalPanel.Controls.Add( this.gridViewNotSupported );
            this.notSupportedSection.InternalPanel.Controls.Add( this.notSupportedTestsButtonPanel );
            this.notSupportedSection.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.notSupportedSection.InternalPanel.Name = "InternalPanel";
            this.notSupportedSection.IsBusy = false;
            this.notSupportedSection.IsExpanded = false;
            this.notSupportedSection.Location = new System.Drawing.Point( 0, 69 );
            this.notSupportedSection.Name = "notSupportedSection";
            this.notSupportedSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.notSupportedSection.Size = new System.Drawing.Size( 544, CollapsedSectionHeight );
            this.notSupportedSection.TabIndex = 13;
            this.notSupportedSection.ExpandedChanged += new System.EventHandler<Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs>( this.HandleSectionExpandedChanged );
            // 
            // gridViewNotSupported
            // 
            this.gridViewNotSupported.AllowUserToAddRows = false;
            this.gridViewNotSupported.AllowUserToDeleteRows = false;
            this.gridViewNotSupported.AllowUserToOrderColumns = true;
            this.gridViewNotSupported.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridViewNotSupported.BackgroundColor = System.Drawing.Color.White;
            this.gridViewNotSupported.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridViewNotSupported.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewNotSupported.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[]
            {
            this.dataGridViewTextBoxColumn3} );
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewNotSupported.DefaultCellStyle = dataGridViewCellStyle19;
            this.gridViewNotSupported.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewNotSupported.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridViewNotSupported.GridColor = System.Drawing.Color.White;
            this.gridViewNotSupported.Location = new System.Drawing.Point( 0, 0 );
            this.gridViewNotSupported.MultiSelect = false;
            this.gridViewNotSupported.Name = "gridViewNotSupported";
            this.gridViewNotSupported.ReadOnly = true;
            this.gridViewNotSupported.RowHeadersVisible = false;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewNotSupported.RowsDefaultCellStyle = dataGridViewCellStyle20;
            this.gridViewNotSupported.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewNotSupported.Size = new System.Drawing.Size( 544, 0 );
            this.gridViewNotSupported.TabIndex = 16;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn3.HeaderText = "Test name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // notSupportedTestsButtonPanel
            // 
            this.notSupportedTestsButtonPanel.Controls.Add( this.button_NotSupportedDetails );
            this.notSupportedTestsButtonPanel.Controls.Add( this.button_RunSelectedNotSupportedTests );
            this.notSupportedTestsButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.notSupportedTestsButtonPanel.Location = new System.Drawing.Point( 0, -45 );
            this.notSupportedTestsButtonPanel.Name = "notSupportedTestsButtonPanel";
            this.notSupportedTestsButtonPanel.Size = new System.Drawing.Size( 544, 45 );
            this.notSupportedTestsButtonPanel.TabIndex = 21;
            // 
            // button_NotSupportedDetails
            // 
            this.button_NotSupportedDetails.BackColor = System.Drawing.Color.Transparent;
            this.button_NotSupportedDetails.Location = new System.Drawing.Point( 89, 5 );
            this.button_NotSupportedDetails.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_NotSupportedDetails.Name = "button_NotSupportedDetails";
            this.button_NotSupportedDetails.Size = new System.Drawing.Size( 94, 35 );
            this.button_NotSupportedDetails.TabIndex = 8;
            this.button_NotSupportedDetails.Text = "Details";
            this.button_NotSupportedDetails.UseVisualStyleBackColor = false;
            this.button_NotSupportedDetails.Click += new System.EventHandler( this.ButtonNotSupportedDetailsClick );
            // 
            // button_RunSelectedNotSupportedTests
            // 
            this.button_RunSelectedNotSupportedTests.BackColor = System.Drawing.Color.Transparent;
            this.button_RunSelectedNotSupportedTests.Location = new System.Drawing.Point( -5, 5 );
            this.button_RunSelectedNotSupportedTests.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_RunSelectedNotSupportedTests.Name = "button_RunSelectedNotSupportedTests";
            this.button_RunSelectedNotSupportedTests.Size = new System.Drawing.Size( 94, 35 );
            this.button_RunSelectedNotSupportedTests.TabIndex = 0;
            this.button_RunSelectedNotSupportedTests.Text = "Run selected";
            this.button_RunSelectedNotSupportedTests.UseVisualStyleBackColor = false;
            this.button_RunSelectedNotSupportedTests.Click += new System.EventHandler( this.ButtonRunSelectedNotSupportedTestsClick );
            // 
            // failedSection
            // 
            this.failedSection.BackColor = System.Drawing.Color.Transparent;
            this.failedSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.failedSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.failedSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.failedSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.failedSection.Header.Enabled = true;
            this.failedSection.Header.Font = new System.Drawing.Font( "Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.failedSection.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.failedSection.Header.Height = 26;
            this.failedSection.Header.Image = null;
            this.failedSection.Header.IsExpanded = false;
            this.failedSection.Header.LineColor = System.Drawing.Color.Black;
            this.failedSection.Header.Location = new System.Drawing.Point( 0, 0 );
            this.failedSection.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.failedSection.Header.Name = "SectionHeader";
            this.failedSection.Header.Size = new System.Drawing.Size( 544, 26 );
            this.failedSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.failedSection.Header.TabIndex = 0;
            this.failedSection.Header.Text = "Failed";
            this.failedSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.failedSection.Header.UseVisualStyleBackColor = false;
            this.failedSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.failedSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.failedSection.InternalPanel.Controls.Add( this.gridViewFailed );
            this.failedSection.InternalPanel.Controls.Add( this.failedTestsButtonPanel );
            this.failedSection.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.failedSection.InternalPanel.Name = "InternalPanel";
            this.failedSection.IsBusy = false;
            this.failedSection.IsExpanded = false;
            this.failedSection.Location = new System.Drawing.Point( 0, 46 );
            this.failedSection.Name = "failedSection";
            this.failedSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.failedSection.Size = new System.Drawing.Size( 544, CollapsedSectionHeight );
            this.failedSection.TabIndex = 15;
            this.failedSection.ExpandedChanged += new System.EventHandler<Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs>( this.HandleSectionExpandedChanged );
            // 
            // gridViewFailed
            // 
            this.gridViewFailed.AllowUserToAddRows = false;
            this.gridViewFailed.AllowUserToDeleteRows = false;
            this.gridViewFailed.AllowUserToOrderColumns = true;
            this.gridViewFailed.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridViewFailed.BackgroundColor = System.Drawing.Color.White;
            this.gridViewFailed.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridViewFailed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewFailed.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[]
            {
            this.dataGridViewTextBoxColumn1} );
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewFailed.DefaultCellStyle = dataGridViewCellStyle22;
            this.gridViewFailed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewFailed.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridViewFailed.GridColor = System.Drawing.Color.White;
            this.gridViewFailed.Location = new System.Drawing.Point( 0, 0 );
            this.gridViewFailed.Name = "gridViewFailed";
            this.gridViewFailed.ReadOnly = true;
            this.gridViewFailed.RowHeadersVisible = false;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewFailed.RowsDefaultCellStyle = dataGridViewCellStyle23;
            this.gridViewFailed.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewFailed.Size = new System.Drawing.Size( 544, 0 );
            this.gridViewFailed.TabIndex = 17;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn1.HeaderText = "Test name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // failedTestsButtonPanel
            // 
            this.failedTestsButtonPanel.Controls.Add( this.button_FailedDetails );
            this.failedTestsButtonPanel.Controls.Add( this.button_RunSelectedFailedTests );
            this.failedTestsButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.failedTestsButtonPanel.Location = new System.Drawing.Point( 0, -45 );
            this.failedTestsButtonPanel.Name = "failedTestsButtonPanel";
            this.failedTestsButtonPanel.Size = new System.Drawing.Size( 544, 45 );
            this.failedTestsButtonPanel.TabIndex = 20;
            // 
            // button_FailedDetails
            // 
            this.button_FailedDetails.BackColor = System.Drawing.Color.Transparent;
            this.button_FailedDetails.Location = new System.Drawing.Point( 89, 5 );
            this.button_FailedDetails.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_FailedDetails.Name = "button_FailedDetails";
            this.button_FailedDetails.Size = new System.Drawing.Size( 94, 35 );
            this.button_FailedDetails.TabIndex = 7;
            this.button_FailedDetails.Text = "Details";
            this.button_FailedDetails.UseVisualStyleBackColor = false;
            this.button_FailedDetails.Click += new System.EventHandler( this.ButtonFailedDetailsClick );
            // 
            // button_RunSelectedFailedTests
            // 
            this.button_RunSelectedFailedTests.BackColor = System.Drawing.Color.Transparent;
            this.button_RunSelectedFailedTests.Location = new System.Drawing.Point( -5, 5 );
            this.button_RunSelectedFailedTests.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_RunSelectedFailedTests.Name = "button_RunSelectedFailedTests";
            this.button_RunSelectedFailedTests.Size = new System.Drawing.Size( 94, 35 );
            this.button_RunSelectedFailedTests.TabIndex = 0;
            this.button_RunSelectedFailedTests.Text = "Run selected";
            this.button_RunSelectedFailedTests.UseVisualStyleBackColor = false;
            this.button_RunSelectedFailedTests.Click += new System.EventHandler( this.ButtonRunSelectedFailedTestsClick );
            // 
            // passedSection
            // 
            this.passedSection.BackColor = System.Drawing.Color.Transparent;
            this.passedSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.passedSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.passedSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.passedSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.passedSection.Header.Enabled = true;
            this.passedSection.Header.Font = new System.Drawing.Font( "Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.passedSection.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.passedSection.Header.Height = 26;
            this.passedSection.Header.Image = null;
            this.passedSection.Header.IsExpanded = false;
            this.passedSection.Header.LineColor = System.Drawing.Color.Black;
            this.passedSection.Header.Location = new System.Drawing.Point( 0, 0 );
            this.passedSection.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.passedSection.Header.Name = "SectionHeader";
            this.passedSection.Header.Size = new System.Drawing.Size( 544, 26 );
            this.passedSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.passedSection.Header.TabIndex = 0;
            this.passedSection.Header.Text = "Passed";
            this.passedSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.passedSection.Header.UseVisualStyleBackColor = false;
            this.passedSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.passedSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.passedSection.InternalPanel.Controls.Add( this.gridViewPassed );
            this.passedSection.InternalPanel.Controls.Add( this.passedTestButtonPanel );
            this.passedSection.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.passedSection.InternalPanel.Name = "InternalPanel";
            this.passedSection.IsBusy = false;
            this.passedSection.IsExpanded = false;
            this.passedSection.Location = new System.Drawing.Point( 0, CollapsedSectionHeight );
            this.passedSection.Margin = new System.Windows.Forms.Padding( 3, 10, 3, 10 );
            this.passedSection.Name = "passedSection";
            this.passedSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.passedSection.Size = new System.Drawing.Size( 544, CollapsedSectionHeight );
            this.passedSection.TabIndex = 16;
            this.passedSection.ExpandedChanged += new System.EventHandler<Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs>( this.HandleSectionExpandedChanged );
            // 
            // passedTestButtonPanel
            // 
            this.passedTestButtonPanel.Controls.Add( this.button_PassedDetails );
            this.passedTestButtonPanel.Controls.Add( this.button_RunSelectedPassedTests );
            this.passedTestButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.passedTestButtonPanel.Location = new System.Drawing.Point( 0, -45 );
            this.passedTestButtonPanel.Name = "passedTestButtonPanel";
            this.passedTestButtonPanel.Size = new System.Drawing.Size( 544, 45 );
            this.passedTestButtonPanel.TabIndex = 19;
            // 
            // button_PassedDetails
            // 
            this.button_PassedDetails.BackColor = System.Drawing.Color.Transparent;
            this.button_PassedDetails.Location = new System.Drawing.Point( 89, 5 );
            this.button_PassedDetails.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_PassedDetails.Name = "button_PassedDetails";
            this.button_PassedDetails.Size = new System.Drawing.Size( 94, 35 );
            this.button_PassedDetails.TabIndex = 6;
            this.button_PassedDetails.Text = "Details";
            this.button_PassedDetails.UseVisualStyleBackColor = false;
            this.button_PassedDetails.Click += new System.EventHandler( this.ButtonPassedDetailsClick );
            // 
            // button_RunSelectedPassedTests
            // 
            this.button_RunSelectedPassedTests.BackColor = System.Drawing.Color.Transparent;
            this.button_RunSelectedPassedTests.Location = new System.Drawing.Point( -5, 5 );
            this.button_RunSelectedPassedTests.Margin = new System.Windows.Forms.Padding( 0 );
            this.button_RunSelectedPassedTests.Name = "button_RunSelectedPassedTests";
            this.button_RunSelectedPassedTests.Size = new System.Drawing.Size( 94, 35 );
            this.button_RunSelectedPassedTests.TabIndex = 0;
            this.button_RunSelectedPassedTests.Text = "Run selected";
            this.button_RunSelectedPassedTests.UseVisualStyleBackColor = false;
            this.button_RunSelectedPassedTests.Click += new System.EventHandler( this.ButtonRunSelectedPassedTestsClick );
            // 
            // availableTestsSection
            // 
            this.availableTestsSection.BackColor = System.Drawing.Color.Transparent;
            this.availableTestsSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.availableTestsSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.availableTestsSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.availableTestsSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.availableTestsSection.Header.Enabled = true;
            this.availableTestsSection.Header.Font = new System.Drawing.Font( "Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.availableTestsSection.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.availableTestsSection.Header.Height = 26;
            this.availableTestsSection.Header.Image = null;
            this.availableTestsSection.Header.IsExpanded = false;
            this.availableTestsSection.Header.LineColor = System.Drawing.Color.Black;
            this.availableTestsSection.Header.Location = new System.Drawing.Point( 0, 0 );
            this.availableTestsSection.Header.Margin = new System.Windows.Forms.Padding( 0 );
            this.availableTestsSection.Header.Name = "SectionHeader";
            this.availableTestsSection.Header.Size = new System.Drawing.Size( 544, 26 );
            this.availableTestsSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.availableTestsSection.Header.TabIndex = 0;
            this.availableTestsSection.Header.Text = "Available tests";
            this.availableTestsSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.availableTestsSection.Header.UseVisualStyleBackColor = false;
            this.availableTestsSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.availableTestsSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.availableTestsSection.InternalPanel.Controls.Add( this.gridViewAll );
            this.availableTestsSection.InternalPanel.Controls.Add( this.careSuitePanelButtons );
            this.availableTestsSection.InternalPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.availableTestsSection.InternalPanel.Name = "InternalPanel";
            this.availableTestsSection.IsBusy = false;
            this.availableTestsSection.IsExpanded = false;
            this.availableTestsSection.Location = new System.Drawing.Point( 0, 0 );
            this.availableTestsSection.Margin = new System.Windows.Forms.Padding( 3, 10, 3, 3 );
            this.availableTestsSection.Name = "availableTestsSection";
            this.availableTestsSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Blue;
            this.availableTestsSection.Size = new System.Drawing.Size( 544, CollapsedSectionHeight );
            this.availableTestsSection.TabIndex = 12;
            // 
            // gridViewAll
            // 
            this.gridViewAll.AllowUserToAddRows = false;
            this.gridViewAll.AllowUserToDeleteRows = false;
            this.gridViewAll.AllowUserToOrderColumns = true;
            this.gridViewAll.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridViewAll.BackgroundColor = System.Drawing.Color.White;
            this.gridViewAll.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridViewAll.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewAll.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[]
            {
            this.dataGridViewTextBoxColumn4} );
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewAll.DefaultCellStyle = dataGridViewCellStyle25;
            this.gridViewAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewAll.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridViewAll.GridColor = System.Drawing.Color.White;
            this.gridViewAll.Location = new System.Drawing.Point( 0, 0 );
            this.gridViewAll.MultiSelect = false;
            this.gridViewAll.Name = "gridViewAll";
            this.gridViewAll.ReadOnly = true;
            this.gridViewAll.RowHeadersVisible = false;
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.Color.Black;
            this.gridViewAll.RowsDefaultCellStyle = dataGridViewCellStyle26;
            this.gridViewAll.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewAll.Size = new System.Drawing.Size( 544, 0 );
            this.gridViewAll.TabIndex = 18;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle27.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 189 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 244 ) ) ) ) );
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn4.HeaderText = "Test name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // careSuitePanelButtons
            // 
            this.careSuitePanelButtons.Controls.Add( this.button_Details );
            this.careSuitePanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuitePanelButtons.Location = new System.Drawing.Point( 0, -52 );
            this.careSuitePanelButtons.Name = "careSuitePanelButtons";
            this.careSuitePanelButtons.Size = new System.Drawing.Size( 544, 52 );
            this.careSuitePanelButtons.TabIndex = 9;
            // 
            // AutoReadTestsCheckBox
            // 
            this.AutoReadTestsCheckBox.AutoSize = true;
            this.AutoReadTestsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AutoReadTestsCheckBox.Location = new System.Drawing.Point( 22, CollapsedSectionHeight );
            this.AutoReadTestsCheckBox.Margin = new System.Windows.Forms.Padding( 3, 5, 3, 3 );
            this.AutoReadTestsCheckBox.Name = "AutoReadTestsCheckBox";
            this.AutoReadTestsCheckBox.Size = new System.Drawing.Size( 141, 17 );
            this.AutoReadTestsCheckBox.TabIndex = 2;
            this.AutoReadTestsCheckBox.Text = "Read tests automatically";
            this.AutoReadTestsCheckBox.UseVisualStyleBackColor = false;
            this.AutoReadTestsCheckBox.CheckedChanged += new System.EventHandler( this.HandleAutoReadTestsCheckBoxCheckedChanged );
            // 
            // readTestsPanel
            // 
            this.readTestsPanel.Controls.Add( this.button_ReadTests );
            this.readTestsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.readTestsPanel.Location = new System.Drawing.Point( 40, 130 );
            this.readTestsPanel.Name = "readTestsPanel";
            this.readTestsPanel.Size = new System.Drawing.Size( 544, 45 );
            this.readTestsPanel.TabIndex = 8;
            // 
            // DracoSelftestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Name = "DracoSelftestView";
            this.Size = new System.Drawing.Size( 624, 534 );
            this.panel1.ResumeLayout( false );
            this.careSuiteButtonPanel.ResumeLayout( false );
            this.careSuiteButtonPanel.PerformLayout();
            this.plugInOverview.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewPassed ) ).EndInit();
            this.careSuitePanelTests.ResumeLayout( false );
            this.notExecutedSection.InternalPanel.ResumeLayout( false );
            this.notExecutedSection.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewNoExecuted ) ).EndInit();
            this.notExecutedButtonPanel.ResumeLayout( false );
            this.notSupportedSection.InternalPanel.ResumeLayout( false );
            this.notSupportedSection.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewNotSupported ) ).EndInit();
            this.notSupportedTestsButtonPanel.ResumeLayout( false );
            this.failedSection.InternalPanel.ResumeLayout( false );
            this.failedSection.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewFailed ) ).EndInit();
            this.failedTestsButtonPanel.ResumeLayout( false );
            this.passedSection.InternalPanel.ResumeLayout( false );
            this.passedSection.ResumeLayout( false );
            this.passedTestButtonPanel.ResumeLayout( false );
            this.availableTestsSection.InternalPanel.ResumeLayout( false );
            this.availableTestsSection.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.gridViewAll ) ).EndInit();
            this.careSuitePanelButtons.ResumeLayout( false );
            this.readTestsPanel.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

    }
}
