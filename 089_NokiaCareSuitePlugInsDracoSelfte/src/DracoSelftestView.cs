/*
 * Hosts the self-test plug-in screen and acts as the view half of a view–presenter pair. The
 * constructor builds a model from the device connection and services, then hands the model and
 * this view to a presenter. The presenter drives the screen through the public methods, and each
 * of them first moves itself onto the UI thread with Invoke. Grids list test names in their first
 * column. Button handlers read the names of the selected rows and pass them back to the presenter.
 * The four result sections share the panel's height according to how many of them are expanded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.PlugIns.DracoSelftest.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.Draco.Connectivity;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    [PlugIn]
    [FeatureImplementation( "Draco" )]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(  "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Suppressed for PlugIn View class." )]
    [Feature( "Selftest",
              typeof( Resources ),
              "Feature_DisplayName",
              "Selftest" )]
    [ExcludeFromCodeCoverage]
    public sealed partial class DracoSelftestView : PlugInArea, IDracoSelftestView, IActivatable
    {
        /// <summary>
        /// Height of a section showing only its header. The designer code also uses it as the
        /// starting size and offset of the sections and of the check box.
        /// </summary>
        private const int CollapsedSectionHeight = 23;
        private readonly DracoSelftestPresenter presenter;
        /// <summary>
        /// Number of result sections currently expanded. HandleSectionExpandedChanged raises and
        /// lowers it, and SetSectionHeight divides by it. Only the four result sections are wired
        /// to that handler, so the available-tests section never changes it.
        /// </summary>
        private int expandedSectionsCount;

        [CLSCompliant( false )]
        public DracoSelftestView( IDeviceEndpoint<IDracoConnection> draco,
                                  IDataPackage dataPackage,
                                  IActionReporting reportSender,
                                  IPreferences preferences )
        {
            // Controls must exist before the adapter is assigned and before the presenter is
            // built, since the presenter receives this view and may call into it.
            this.InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;
            this.AutoReadTestsCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;

            // The model takes all four injected dependencies. The presenter gets the model and
            // this view, so the view itself never talks to the device.
            IDracoSelftestModel model = new DracoSelftestModel( draco, dataPackage, reportSender, preferences );
            this.presenter = new DracoSelftestPresenter( this, model );
        }

        /// <summary>
        /// Nested delegate that hides System.Func inside this class. InvokeIfNeeded casts its
        /// lambda to this type because Control.Invoke needs a concrete Delegate.
        /// </summary>
        internal delegate TResult Func<TResult>();

        public string OverviewWarningText
        {
            get
            {
                // InvokeIfNeeded returns the note text read on the UI thread, so the getter can be
                // called from any thread.
                return InvokeIfNeeded( this, () => this.plugInOverview.NoteText );
            }
            set
            {
                // An assignment is an expression, so this lambda returns the new value and fits
                // Func<T>. The result is discarded.
                InvokeIfNeeded( this, () => this.plugInOverview.NoteText = value );
            }
        }

        public bool OverviewWarningVisible
        {
            get
            {
                return InvokeIfNeeded( this, () => this.plugInOverview.WarningVisible );
            }
            set
            {
                InvokeIfNeeded( this, () => this.plugInOverview.WarningVisible = value );
            }
        }

        /// <summary>
        /// Called off the UI thread, the method re-enters itself through a synchronous Invoke and
        /// returns. The presenter is therefore activated once, and only on the UI thread;
        /// Deactivate follows the same pattern.
        /// </summary>
        void IActivatable.Activate()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => ( (IActivatable)this ).Activate() ) );
                return;
            }

            this.presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => ( (IActivatable)this ).Deactivate() ) );
                return;
            }

            this.presenter.Deactivate();
        }

        public void ClearList()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.ClearList() ) );
                return;
            }

            // All five grids are emptied, including the available-tests list. The headers drop
            // their counts and go back to their plain resource labels.
            this.gridViewNoExecuted.Rows.Clear();
            this.gridViewNotSupported.Rows.Clear();
            this.gridViewPassed.Rows.Clear();
            this.gridViewFailed.Rows.Clear();
            this.gridViewAll.Rows.Clear();
            this.passedSection.Header.Text = Resources.Passed;
            this.failedSection.Header.Text = Resources.Failed;
            this.notExecutedSection.Header.Text = Resources.Not_Executed;
            this.notSupportedSection.Header.Text = Resources.Not_Supported;
        }

        /// <summary>
        /// Fills the four result grids and reveals their sections. The headers become label,
        /// separator and count, so two failed tests give Resources.Failed + Resources.ColonAndSpace
        /// + 2.
        /// </summary>
        public void ShowResults( ICollection<SelftestInfo> passed,
                                 ICollection<SelftestInfo> failed,
                                 ICollection<SelftestInfo> notExecuted,
                                 ICollection<SelftestInfo> notSupported )
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.ShowResults( passed, failed, notExecuted, notSupported ) ) );
                return;
            }

            FillResultGrid( this.gridViewPassed, passed );
            FillResultGrid( this.gridViewFailed, failed );
            FillResultGrid( this.gridViewNoExecuted, notExecuted );
            FillResultGrid( this.gridViewNotSupported, notSupported );

            // The failed section is opened only when it has rows. If there are no failures, its
            // expanded state is left as it was.
            if( this.gridViewFailed.Rows.Count > 0 )
            {
                this.failedSection.IsExpanded = true;
            }

            this.notSupportedSection.Visible = true;
            this.notExecutedSection.Visible = true;
            this.failedSection.Visible = true;
            this.passedSection.Visible = true;

            // Header counts come from the passed-in collections, not from the grids. They match
            // because FillResultGrid adds one row per item.
            this.passedSection.Header.Text = Resources.Passed + Resources.ColonAndSpace + passed.Count;
            this.failedSection.Header.Text = Resources.Failed + Resources.ColonAndSpace + failed.Count;
            this.notExecutedSection.Header.Text = Resources.Not_Executed + Resources.ColonAndSpace + notExecuted.Count;
            this.notSupportedSection.Header.Text = Resources.Not_Supported + Resources.ColonAndSpace + notSupported.Count;
        }

        public void SetAutoReadTestsCheckBox( bool autoRead )
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.SetAutoReadTestsCheckBox( autoRead ) ) );
                return;
            }

            this.AutoReadTestsCheckBox.Checked = autoRead;
        }

        public void HideReadTestsPanel()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.HideReadTestsPanel() ) );
                return;
            }

            this.readTestsPanel.Visible = false;
        }

        public void ShowReadTestsPanel()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.ShowReadTestsPanel() ) );
                return;
            }

            this.readTestsPanel.Visible = true;
        }

        public void ShowAvailableTestsPanel()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.ShowAvailableTestsPanel() ) );
                return;
            }

            // The section is expanded, restyled and docked to fill the panel instead of the top.
            // BringToFront changes its z-order, and for docked controls z-order decides the order
            // in which space is handed out.
            this.availableTestsSection.Visible = true;
            this.availableTestsSection.IsExpanded = true;
            this.availableTestsSection.Dock = DockStyle.Fill;
            this.availableTestsSection.SectionStyle = HeaderSectionStyle.White;
            this.availableTestsSection.BringToFront();
        }

        public void HideAvailableTestsPanel()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.HideAvailableTestsPanel() ) );
                return;
            }

            this.availableTestsSection.Visible = false;
        }

        public void FillAvailableTestsPanel( ICollection<SelftestInfo> selftestInfoCollection )
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.FillAvailableTestsPanel( selftestInfoCollection ) ) );
                return;
            }

            // Clearing first means repeated calls replace the list rather than append duplicates.
            // Each row gets cells from the grid's column template, and the test name goes into the
            // first cell.
            this.gridViewAll.Rows.Clear();
            foreach( SelftestInfo selftestInfo in selftestInfoCollection )
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells( this.gridViewAll );
                dataGridViewRow.Cells[0].Value = selftestInfo.Name;
                this.gridViewAll.Rows.Add( dataGridViewRow );
            }
        }

        public void EnableRunAllButton()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.EnableRunAllButton() ) );
                return;
            }

            // EnableAll leaves Run All untouched, so this method is the only place in this class
            // that turns it on.
            this.button_RunAll.Enabled = true;
        }

        public void HideTestsResultPanels()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.HideTestsResultPanels() ) );
                return;
            }

            this.notSupportedSection.Visible = false;
            this.notExecutedSection.Visible = false;
            this.failedSection.Visible = false;
            this.passedSection.Visible = false;
        }

        public void DisableAll()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.DisableAll() ) );
                return;
            }

            // Disables the top-level buttons and the four result grids. The per-section Run
            // selected and Details buttons stay as they are, unlike in DisableButtons.
            this.button_RunAll.Enabled = false;
            this.button_ReadTests.Enabled = false;
            this.button_Details.Enabled = false;
            this.gridViewPassed.Enabled = false;
            this.gridViewFailed.Enabled = false;
            this.gridViewNoExecuted.Enabled = false;
            this.gridViewNotSupported.Enabled = false;
        }

        public void DisableButtons()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.DisableButtons() ) );
                return;
            }

            // Disables every button on the screen but leaves the grids enabled, so selections can
            // still change while the buttons are off.
            this.button_RunAll.Enabled = false;
            this.button_ReadTests.Enabled = false;
            this.button_Details.Enabled = false;
            this.button_FailedDetails.Enabled = false;
            this.button_NotExecutedDetails.Enabled = false;
            this.button_NotSupportedDetails.Enabled = false;
            this.button_PassedDetails.Enabled = false;
            this.button_RunSelectedFailedTests.Enabled = false;
            this.button_RunSelectedNotExecutedTests.Enabled = false;
            this.button_RunSelectedNotSupportedTests.Enabled = false;
            this.button_RunSelectedPassedTests.Enabled = false;
        }

        public void EnableAll()
        {
            if( this.InvokeRequired )
            {
                this.Invoke( (MethodInvoker)( () => this.EnableAll() ) );
                return;
            }

            // Re-enables every section button and the result grids. Run All is not included and
            // needs EnableRunAllButton.
            this.button_ReadTests.Enabled = true;
            this.button_Details.Enabled = true;
            this.button_FailedDetails.Enabled = true;
            this.button_NotExecutedDetails.Enabled = true;
            this.button_NotSupportedDetails.Enabled = true;
            this.button_PassedDetails.Enabled = true;
            this.button_RunSelectedFailedTests.Enabled = true;
            this.button_RunSelectedNotExecutedTests.Enabled = true;
            this.button_RunSelectedNotSupportedTests.Enabled = true;
            this.button_RunSelectedPassedTests.Enabled = true;
            this.gridViewPassed.Enabled = true;
            this.gridViewFailed.Enabled = true;
            this.gridViewNoExecuted.Enabled = true;
            this.gridViewNotSupported.Enabled = true;
        }

        [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignature", Justification = "It is not reasonable to extract nested generic class" )]
        private static void FillResultGrid( DataGridView gridView,
                                            IEnumerable<SelftestInfo> results )
        {
            // The grid is emptied before refilling, so each call fully replaces its contents. An
            // empty collection leaves the grid with no rows.
            gridView.Rows.Clear();
            foreach( SelftestInfo selftestInfo in results )
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells( gridView );
                dataGridViewRow.Cells[0].Value = selftestInfo.Name;
                gridView.Rows.Add( dataGridViewRow );
            }
        }

        #region private UI events

        private static T InvokeIfNeeded<T>( Control control,
                                            Func<T> method )
        {
            // Off the UI thread, the method invokes a copy of itself on the UI thread. There
            // InvokeRequired is false, so method() runs directly. Invoke returns object, which is
            // cast back to T.
            if( control.InvokeRequired )
            {
                return (T)control.Invoke( (Func<T>)( () => InvokeIfNeeded( control, method ) ) );
            }

            return method();
        }

        private void ButtonStartClick( object sender,
                                       EventArgs e )
        {
            this.presenter.StartAllTests();
        }

        private void ButtonReadTestsClick( object sender,
                                           EventArgs e )
        {
            this.presenter.ReadAndShowAvailableTests();
        }

        private void ButtonDetailsClick( object sender,
                                         EventArgs e )
        {
            // Nothing happens unless exactly one row is selected. gridViewAll is set to
            // MultiSelect false, so that is any selection at all.
            if( this.gridViewAll.SelectedRows.Count == 1 )
            {
                string name = this.gridViewAll.SelectedRows[0].Cells[0].Value.ToString();
                this.presenter.ShowDetailedTestInfo( name );
            }
        }

        private void ButtonPassedDetailsClick( object sender,
                                               EventArgs e )
        {
            // The passed, failed and not-executed grids allow several selected rows. With two or
            // more selected, this Details handler and the matching ones below do nothing.
            if( this.gridViewPassed.SelectedRows.Count == 1 )
            {
                string name = this.gridViewPassed.SelectedRows[0].Cells[0].Value.ToString();
                this.presenter.ShowDetailedTestInfo( name );
            }
        }

        private void ButtonFailedDetailsClick( object sender,
                                               EventArgs e )
        {
            if( this.gridViewFailed.SelectedRows.Count == 1 )
            {
                string name = this.gridViewFailed.SelectedRows[0].Cells[0].Value.ToString();
                this.presenter.ShowDetailedTestInfo( name );
            }
        }

        private void ButtonNotSupportedDetailsClick( object sender,
                                                     EventArgs e )
        {
            if( this.gridViewNotSupported.SelectedRows.Count == 1 )
            {
                string name = this.gridViewNotSupported.SelectedRows[0].Cells[0].Value.ToString();
                this.presenter.ShowDetailedTestInfo( name );
            }
        }

        private void ButtonNotExecutedDetailsClick( object sender,
                                                    EventArgs e )
        {
            if( this.gridViewNoExecuted.SelectedRows.Count == 1 )
            {
                string name = this.gridViewNoExecuted.SelectedRows[0].Cells[0].Value.ToString();
                this.presenter.ShowDetailedTestInfo( name );
            }
        }

        private void HandleAutoReadTestsCheckBoxCheckedChanged( object sender,
                                                                EventArgs e )
        {
            // The new checked state goes to the presenter. When SetAutoReadTestsCheckBox changes
            // Checked, this handler runs as well.
            this.presenter.HandleAutoReadTestsCheckBoxCheckedChanged( this.AutoReadTestsCheckBox.Checked );
        }

        private void ButtonRunSelectedFailedTestsClick( object sender,
                                                        EventArgs e )
        {
            // Names are gathered from every selected row, in the grid's SelectedRows order. With
            // nothing selected, the presenter receives an empty list; the other three Run selected
            // handlers behave the same way.
            List<string> runNameList = new List<string>();
            foreach( DataGridViewRow row in this.gridViewFailed.SelectedRows )
            {
                runNameList.Add( row.Cells[0].Value.ToString() );
            }

            this.presenter.RunSelectedTests( runNameList );
        }

        private void ButtonRunSelectedNotExecutedTestsClick( object sender,
                                                             EventArgs e )
        {
            List<string> runNameList = new List<string>();
            foreach( DataGridViewRow row in this.gridViewNoExecuted.SelectedRows )
            {
                runNameList.Add( row.Cells[0].Value.ToString() );
            }

            this.presenter.RunSelectedTests( runNameList );
        }

        private void ButtonRunSelectedNotSupportedTestsClick( object sender,
                                                              EventArgs e )
        {
            List<string> runNameList = new List<string>();
            foreach( DataGridViewRow row in this.gridViewNotSupported.SelectedRows )
            {
                runNameList.Add( row.Cells[0].Value.ToString() );
            }

            this.presenter.RunSelectedTests( runNameList );
        }

        private void ButtonRunSelectedPassedTestsClick( object sender,
                                                        EventArgs e )
        {
            List<string> runNameList = new List<string>();
            foreach( DataGridViewRow row in this.gridViewPassed.SelectedRows )
            {
                runNameList.Add( row.Cells[0].Value.ToString() );
            }

            this.presenter.RunSelectedTests( runNameList );
        }

        private void HandleSectionExpandedChanged( object sender,
                                                   ExpandedChangedEventArgs e )
        {
            // Expanding or collapsing one section changes the space left for the others, so all
            // four heights are recomputed in both branches after the count is updated.
            if( e.IsExpanded )
            {
                this.expandedSectionsCount++;
                this.SetSectionHeight( this.notExecutedSection );
                this.SetSectionHeight( this.failedSection );
                this.SetSectionHeight( this.passedSection );
                this.SetSectionHeight( this.notSupportedSection );
            }
            else
            {
                this.expandedSectionsCount--;
                this.SetSectionHeight( this.notExecutedSection );
                this.SetSectionHeight( this.failedSection );
                this.SetSectionHeight( this.passedSection );
                this.SetSectionHeight( this.notSupportedSection );
            }
        }

        /// <summary>
        /// Collapsed sections take CollapsedSectionHeight. Expanded ones split the panel height
        /// between themselves, minus the headers of the collapsed ones, with a floor of 150.
        /// </summary>
        private void SetSectionHeight( Section section )
        {
            if( section.IsExpanded )
            {
                // Integer arithmetic. With a panel 400 high and 2 sections expanded: 400/2 − 23×2
                // = 154. With 3 expanded: 133 − 23 = 110, which the floor below raises to 150. The
                // division only runs for an expanded section.
                section.Height = this.careSuitePanelTests.Height / this.expandedSectionsCount - CollapsedSectionHeight * ( 4 - this.expandedSectionsCount );
                if( section.Height < 150 )
                {
                    // Minimum height for an expanded section. When the panel is too short, the
                    // sections overflow it, and careSuitePanelTests is set to AutoScroll.
                    section.Height = 150;
                }
            }
            else
            {
                section.Height = CollapsedSectionHeight;
            }
        }

        private void HandleCareSuitePanelTestsResize( object sender,
                                                      EventArgs e )
        {
            // A change in panel height alters every expanded section's share, so all four are
            // recomputed with the current expanded count.
            this.SetSectionHeight( this.notExecutedSection );
            this.SetSectionHeight( this.failedSection );
            this.SetSectionHeight( this.passedSection );
            this.SetSectionHeight( this.notSupportedSection );
        }

        #endregion
    }
}
