/*
 * Coordinates the PAPI selftest screen. It reads the product's supported tests from the model,
 * shows them in the view, marks the tests to run and opens a progress dialog whose StartTesting
 * event makes the model run them. The model's state and status events drive the rest: connection
 * changes enable or disable the view and may reread the tests, and status updates move the
 * progress display until a ready update closes the dialog and sorts the results into groups. The
 * list field holds the tests from the latest read and every later step uses it, so tests must be
 * read before any run, detail or result call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DracoSelftest.DetailsDialog;
using Nokia.CareSuite.PlugIns.DracoSelftest.ProgressDialog;
using Nokia.CareSuite.PlugIns.PapiSelftest.ProgressDialog;
using Nokia.CareSuite.PlugIns.PapiSelftest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    /// <summary>
    /// Presenter for the PAPI Selftest plug-in.
    /// </summary>
    internal sealed class PapiSelftestPresenter : IActivatable
    {
        /// <summary>
        /// Modal progress dialog. Its StartTesting event is the only route to the model's RunTests
        /// in this class.
        /// </summary>
        private readonly IPapiSelftestProgressView progressView;

        private readonly IPapiSelftestView view;
        private readonly IPapiSelftestModel model;
        
        /// <summary>
        /// Tests from the latest ReadAndShowAvailableTests call. It is null until the first read,
        /// and the same objects are flagged, run and grouped by result.
        /// </summary>
        private List<SelftestInfo> list;

        public PapiSelftestPresenter(IPapiSelftestView view, IPapiSelftestModel model)
            : this(view, model, new PapiSelftestProgressView())
        {
        }

        /// <summary>
        /// The progress view is a parameter so another implementation can be supplied; the public
        /// constructor passes a new PapiSelftestProgressView. All event subscriptions are made
        /// here, and this class never removes them.
        /// </summary>
        internal PapiSelftestPresenter(IPapiSelftestView view, IPapiSelftestModel model, IPapiSelftestProgressView progressView)
        {
            this.view = view;
            this.model = model;

            this.model.PapiStateChanged += new EventHandler<PapiSelftestStateEventArgs>(ModelPapiStateChanged);
            this.model.TestStatusChanged += new EventHandler<PapiSelftestTestStatusEventArgs>(ModelTestStatusChanged);

            this.progressView = progressView;

            this.progressView.StartTesting += new EventHandler<StartTestingEventArgs>(ProgressViewStartTesting);
        }
        #region IActivatable Members

        public void Activate()
        {
            // The saved preference decides the first layout. With automatic reading, the read
            // panel is hidden and tests are read at once. Otherwise the user must press read, and
            // the empty tests panel stays hidden.
            bool readTestAutomatically = model.ReadTestsAutomatically;
            view.SetAutoReadTestsCheckBox(readTestAutomatically);

            // Results from an earlier run are hidden on every activation.
            view.HideTestsResultPanels();

            if (readTestAutomatically)
            {
                view.HideReadTestsPanel();
                ReadAndShowAvailableTests();
            }
            else
            {
                view.ShowReadTestsPanel();
                view.HideAvailableTestsPanel();
            }

            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();            
        }

        #endregion

        /// <summary>
        /// Method for running all tests and show progress view.
        /// </summary>
        public void StartAllTests()
        {
            // With no tests read, no dialog is shown and nothing is run.
            if (list.Count == 0)
            {
                return;
            }

            // Every read test is flagged. The run starts only when the dialog raises StartTesting.
            foreach (SelftestInfo test in list)
            {
                test.ShouldExecuteNow = true;
            }
            progressView.ShowDialog();
        }

        /// <summary>
        /// Method for reading supported tests and show them in a list.
        /// </summary>
        public void ReadAndShowAvailableTests()
        {
            // The list is replaced on every read. The run-all button is enabled only when at least
            // one test was returned, and the shown tests are cleared when the list is empty.
            list = model.ReadSelfTests();

            if (list.Count > 0)
            {
                view.FillAvailableTestsPanel(list);
                view.EnableRunAllButton();
            }
            else
            {
                view.ClearList();
            }

            // The tests panel is shown even when it is empty, and older results are hidden, so a
            // reread always returns the screen to test selection.
            view.ShowAvailableTestsPanel();   
            view.HideTestsResultPanels();
        }

        /// <summary>
        /// Method for showing detailed information about given test.
        /// </summary>
        /// <param name="selectedName">Test to be shown.</param>
        public void ShowDetailedTestInfo(string selectedName)
        {
            // Matching is by name. Each test whose name equals selectedName opens its own modal
            // dialog, and an unknown name opens none. The id is shown in hex, so an Id of 255 is
            // passed as 0xFF.
            foreach (var test in list)
            {
                if (test.Name == selectedName)
                {
                    var dialog = new SelftestDetailsDialog(
                        test.Name,
                        "0x" + test.Id.ToString("X", System.Globalization.CultureInfo.CurrentCulture),
                        test.Result,
                        test.ResultHelp,
                        test.TestPurpose,
                        test.TestMethod,
                        test.Recommended);
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Method for saving value of read tests automatically.
        /// </summary>
        /// <param name="readTestAutomatically">Saving value.</param>
        public void HandleAutoReadTestsCheckBoxCheckedChanged(bool readTestAutomatically)
        {
            // Only the saved preference changes. The layout follows it at the next activation or
            // state change.
            model.SetReadTestsAutomaticallyPreferences(readTestAutomatically);
        }

        /// <summary>
        /// Method for running selected tests.
        /// </summary>
        /// <param name="selectedTests">List of selected tests.</param>
        public void RunSelectedTests(List<string> selectedTests)
        {
            if (selectedTests.Count == 0)
            {
                return;
            }
            
            // Each selected name flags every test with that name, and names with no match are
            // skipped. Flags already set on other tests are not cleared here.
            foreach (string testName in selectedTests)
            {
                foreach (SelftestInfo test in list)
                {
                    if (test.Name == testName)
                    {
                        test.ShouldExecuteNow = true;
                    }
                }
            }
            progressView.ShowDialog();
        }

        internal void ProgressViewStartTesting(object sender, StartTestingEventArgs e)
        {
            // The whole list goes to the model, carrying the ShouldExecuteNow flags set before the
            // dialog opened.
            model.RunTests(list);
        }

        internal void ModelPapiStateChanged(object sender, PapiSelftestStateEventArgs e)
        {
            bool readTestsAutomatically = model.ReadTestsAutomatically;
                
            // The warning text is set on each state change, while its visibility depends on the
            // connection.
            view.OverviewWarningText = Resources.ChangeProductCodeMessage;

            if (e.ProductConnected)
            {
                // When the product is connected, the warning shows only if the model reports that
                // the product is not in local mode.
                view.OverviewWarningVisible = !model.IsProductInLocalMode();
                view.EnableAll();
                if (readTestsAutomatically)
                {
                    view.HideReadTestsPanel();
                    ReadAndShowAvailableTests();
                }
                else
                {
                    view.ShowReadTestsPanel();
                    view.HideAvailableTestsPanel();
                }
            }
            else
            {
                // When disconnected, the warning always shows, tests are cleared and the view is
                // disabled. With automatic reading the read panel stays hidden, because the
                // connected branch reads tests without it.
                view.OverviewWarningVisible = true;
                view.ClearList();
                view.DisableAll();
                if (readTestsAutomatically)
                {
                    view.HideReadTestsPanel();
                }
                else
                {
                    view.ShowReadTestsPanel();
                    view.HideAvailableTestsPanel();
                }
            }   
        }

        private void ModelTestStatusChanged(object sender, PapiSelftestTestStatusEventArgs e)
        {
            // Progress is updated before the ready check, so the final count reaches the dialog
            // before it closes.
            progressView.UpdateProgress(e.Current, e.Max);

            if (e.IsReady)
            {
                progressView.Close();
                // Groups are built from the Result strings of the tests in list.
                ShowTestResults();
            }
        }

        private void ShowTestResults()
        {
            var passedTests = new List<SelftestInfo>();
            var failedTests = new List<SelftestInfo>();
            var notSupportedTests = new List<SelftestInfo>();
            var notExecutedTests = new List<SelftestInfo>();

            foreach (SelftestInfo test in list)
            {
                // Order matters here. Passed must match exactly, while the other outcomes match by
                // substring, and Failed is checked first. For example, "Passed with warnings" is
                // not an exact match and contains none of the phrases, so it ends in the failed
                // group. A result containing both Failed and Not executed also counts as failed.
                if (test.Result == "Passed")
                {
                    passedTests.Add(test);
                }
                else if (test.Result.Contains("Failed"))
                {
                    failedTests.Add(test);
                }
                else if (test.Result.Contains("Not executed"))
                {
                    notExecutedTests.Add(test);
                }
                else if (test.Result.Contains("Not supported"))
                {
                    notSupportedTests.Add(test);
                }
                else
                {
                    failedTests.Add(test); // Something has gone wrong.
                }
            }

            // The tests panel is hidden so that the four result groups replace it.
            view.HideAvailableTestsPanel();
            view.ShowResults(passedTests, failedTests, notExecutedTests, notSupportedTests);
        }
    }
}
