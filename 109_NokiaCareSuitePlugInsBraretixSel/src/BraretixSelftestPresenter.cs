/*
 * Connects the selftest view to the model, turning user actions into model calls and model events
 * into view updates. The constructor subscribes to the model's state, error, results and
 * execution-finished events. TestFinished is subscribed only during a run: from RunAllTests or
 * RunSelectedTests until an error or the end of execution. ShowResult renders one item's stored
 * result and description into the details pane.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Nokia.CareSuite.PlugIns.BraretixSelftest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    /// <summary>
    /// Controls the flow and functionality of the graphical self test tool.
    /// </summary>
    public class BraretixSelftestPresenter
    {
        private readonly IBraretixSelftestView view;
        private readonly IBraretixSelftestModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixSelftestPresenter"/> class.
        /// </summary>
        /// <param name="braretixSelftestView">View interface to be controlled.</param>
        /// <param name="model">Model interface for non-user operations.</param>
        public BraretixSelftestPresenter(IBraretixSelftestView braretixSelftestView, IBraretixSelftestModel model)
        {
            view = braretixSelftestView;
            this.model = model;
            // These four subscriptions are not removed here, so the presenter listens for as long
            // as the model raises events.
            this.model.SelfTestsStateChanged += HandleSelftestStateChanged;
            this.model.ErrorOccurred += HandleErrorOccured;
            this.model.ResultsChanged += HandleResultsChanged;
            this.model.ExecutionFinished += HandleExecutionFinished;
        }

        /// <summary>
        /// Activate the plugin.
        /// </summary>
        public void Activate()
        {
            // The warning is hidden before model.Activate, which immediately raises the state
            // event and may show it again for a disconnected product.
            view.SetWarningVisible(false);
            model.Activate();
        }

        /// <summary>
        /// Deactivates the plugin.
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
            view.ClearList();
            view.ClearTestDetails();
        }

        /// <summary>
        /// Handles the RunAllTests button click in the view.
        /// </summary>
        public void RunAllTests()
        {
            view.SetWarningVisible(false);
            view.DisableControls();
            ShowResultControlDescription();
            // Clearing results raises ResultsChanged, so the list is redrawn with default icons
            // before the run starts.
            model.ClearResults();

            // The current-test highlighting is attached only for this run. HandleErrorOccured or
            // HandleExecutionFinished removes it.
            model.TestFinished += TestFinished;

            model.RunAllTests();
        }

        /// <summary>
        /// Runs the selected tests.
        /// </summary>
        /// <param name="selftestItems">SelftestItems that should be run.</param>
        public void RunSelectedTests(IEnumerable<SelftestItem> selftestItems)
        {
            view.SetWarningVisible(false);
            view.DisableControls();
            ShowResultControlDescription();
            model.ClearResults();

            model.TestFinished += TestFinished;

            model.RunSelectedTests(selftestItems);
        }

        /// <summary>
        /// Handles the result show request in the view.
        /// </summary>
        /// <param name="item">The SelftestItem object whose result ia to be shown.</param>
        public void ShowResult(SelftestItem item)
        {
            // One builder is reused for every data array and cleared before each one.
            var stringBuilder = new StringBuilder();

            view.ClearTestDetails();
            // Items that have not been run have no extended result, so for them the details pane
            // is only cleared.
            if (item.ExtendedResult != null)
            {
                view.AddTestDetailsHeader(Resources.TestName);
                view.AddTestDetails(item.Description.FriendlyName, true);
                view.AddTestDetailsHeader(Resources.TestDescription);
                view.AddTestDetails(item.Description.Description, true);
                view.AddTestDetailsHeader(Resources.TestResult);
                view.AddTestDetails(FormatTestResult(item.ExtendedResult.SelfTestResult), true);
                view.AddTestDetailsHeader(Resources.TestResultsDetailed);

                // Without detailed data, one empty line stands in for the detailed section,
                // keeping the headers that follow separated.
                if (item.ExtendedResult.extendedResultData != null && item.ExtendedResult.extendedResultData.Count > 0)
                {
                    foreach (ExtDataItems extendedResult in item.ExtendedResult.extendedResultData)
                    {
                        view.AddTestDetails(extendedResult.detailDataString, false);

                        if (extendedResult.detailedDataValues != null && extendedResult.detailedDataValues.Count > 0)
                        {
                            foreach (Array array in extendedResult.detailedDataValues)
                            {
                                stringBuilder.Clear();
                                for (int value = 0; value < array.Length; value++)
                                {
                                    // Values are joined with single spaces and no trailing space:
                                    // an array of 1, 2 and 3 gives "1 2 3". Invariant culture
                                    // keeps number formatting independent of the user's locale.
                                    string format = value == array.Length - 1 ? "{0}" : "{0} ";
                                    stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, format, array.GetValue(value)));
                                }

                                view.AddTestDetails(stringBuilder.ToString(), false);
                            }
                        }

                        view.AddEmptyLineToTestDetails();
                    }
                }
                else
                {
                    view.AddEmptyLineToTestDetails();
                }

                view.AddTestDetailsHeader(Resources.DataDescription);
                view.AddTestDetails(item.Description.DetailedDataDescription, true);
                view.AddTestDetailsHeader(Resources.MethodDescription);
                view.AddTestDetails(item.Description.MethodDescription, false);
            }
        }

        private static string FormatTestResult(EnumSelfTestResultCode selftestResult)
        {
            // Dropping 19 characters removes the eSelfTestResultCode prefix, so
            // eSelfTestResultCodeOk leaves "Ok". The regex then puts a space at each
            // lower-to-upper case boundary and the text is uppercased: a remainder such as
            // "NotRun" would become "NOT RUN", and "Ok" becomes "OK".
            string testResult = selftestResult.ToString().Substring(19);
            return Regex.Replace(
                testResult,
                "[a-z][A-Z]",
                match => new string(new char[] { match.Value[0], ' ', match.Value[1] }))
                .ToUpperInvariant();
        }

        private void HandleErrorOccured(object sender, ErrorEventArgs e)
        {
            // Per-test highlighting stops with the error. The warning shows the exception message,
            // which for access-denied failures is the ConnectionCouldNotOpen text set by the
            // model.
            model.TestFinished -= TestFinished;
            view.SetWarningVisible(true);
            view.SetWarningText(e.GetException().Message);

            // Controls are re-enabled after a run error while tests are listed, so the user can
            // retry; with no tests nothing can run.
            if (model.SelftestItems.Count == 0)
            {
                view.DisableControls();
            }
            else
            {
                view.EnableControls();
            }

            view.UpdateList();
        }

        private void HandleResultsChanged(object sender, EventArgs e)
        {
            view.UpdateList();
        }

        private void HandleExecutionFinished(object sender, EventArgs e)
        {
            // When the run finishes, per-test highlighting is unsubscribed, controls are
            // re-enabled and the details pane is cleared before the final status is shown.
            model.TestFinished -= TestFinished;

            view.EnableControls();
            view.ClearTestDetails();
            view.ShowFinalStatus();
        }

        private void TestFinished(object sender, TestFinishedEventArgs e)
        {
            view.SetCurrentTest(e.TestId);
        }

        private void HandleSelftestStateChanged(object sender, BraretixIsiStateChangedEventArgs e)
        {
            var newState = e.NewState;
            // Controls are enabled only when the product is both connected and ready, the same
            // condition the model uses to load tests.
            if (newState.IsProductConnected && newState.IsReady)
            {
                view.EnableControls();
                view.SetWarningVisible(false);
            }
            else
            {
                view.DisableControls();
                view.SetWarningVisible(true);
                view.SetWarningText(Resources.ProductDisconnectedMessage);
            }

            // The list is rebuilt from model.SelftestItems, which the model has already replaced
            // before raising this event; for a disconnected product it is empty.
            view.ClearList();
            view.ClearTestDetails();
            view.AddTestDetails(Resources.ResultEmptyText, false);
            view.PopulateList(model.SelftestItems);
        }

        /// <summary>
        /// Adds information about selected result in test details.
        /// </summary>
        private void ShowResultControlDescription()
        {
            view.ClearTestDetails();
            view.AddTestDetails(Resources.ResultEmptyText, false);
        }
    }
}
