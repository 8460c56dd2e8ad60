/*
 * Acts as the presenter between a selftest view, a model and a progress dialog. Activate
 * subscribes to the model's state and test-status events and to the dialog's StartTesting event.
 * Depending on the stored preference, it then either reads the tests at once or shows the read
 * panel. Deactivate detaches those handlers again. A run marks cached tests with ShouldExecuteNow
 * and opens the dialog, whose StartTesting event hands the list to the model. Status events then
 * update the progress bar and, once ready, sort the results into four groups for the view.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
internal sealed class DracoSelftestPresenter : IActivatable
{
    /// <summary>
    /// Its StartTesting event is what actually starts model.RunTests.
    /// </summary>
    private readonly ProgressDialog.IDracoSelftestProgressView progressView;

    private readonly IDracoSelftestView view;

    private readonly IDracoSelftestModel model;

    /// <summary>
    /// Tests last read from the model. This is null until ReadAndShowAvailableTests has run, and
    /// running, showing details and showing results all iterate it.
    /// </summary>
    private List<SelftestInfo> list;

    /// <summary>
    /// Uses the default progress dialog; the internal constructor lets a different progress view be
    /// supplied.
    /// </summary>
    public DracoSelftestPresenter(IDracoSelftestView view, IDracoSelftestModel model)
        : this(view, model, new ProgressDialog.DracoSelftestProgressView())
    {
    }

    internal DracoSelftestPresenter(
        IDracoSelftestView view, IDracoSelftestModel model, ProgressDialog.IDracoSelftestProgressView progressView)
    {
        this.view = view;
        this.model = model;
        this.progressView = progressView;
    }

    public void Activate()
    {
        // Handlers are attached before model.Activate is called, so state and status events raised
        // from then on are handled.
        model.DracoStateChanged += ModelDracoStateChanged;
        model.TestStatusChanged += ModelTestStatusChanged;
        progressView.StartTesting += ProgressViewStartTesting;

        bool readTestAutomatically = model.ReadTestsAutomatically;

        view.SetAutoReadTestsCheckBox(readTestAutomatically);
        view.HideTestsResultPanels();

        // When auto-reading is on, tests are read immediately and the manual read panel is hidden.
        // Otherwise the user must trigger the read.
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
        // The model is deactivated before its handlers are detached.
        model.Deactivate();
        model.DracoStateChanged -= ModelDracoStateChanged;
        model.TestStatusChanged -= ModelTestStatusChanged;
        progressView.StartTesting -= ProgressViewStartTesting;
    }

    public void StartAllTests()
    {
        // State changes are ignored while the progress dialog is showing, so they cannot reset the
        // panels mid-run. The handler is reattached once ShowDialog returns.
        model.DracoStateChanged -= ModelDracoStateChanged;
        foreach (SelftestInfo i in list)
        {
            // Flags are only set here, never cleared; the whole list is later passed to RunTests.
            i.ShouldExecuteNow = true;
        }

        progressView.ShowDialog();
        model.DracoStateChanged += ModelDracoStateChanged;
    }

    public void ReadAndShowAvailableTests()
    {
        list = model.ReadSelfTests();
        // The Run All button is enabled only when at least one test was read. The panel is still
        // shown for an empty list.
        if (list.Count > 0)
        {
            view.FillAvailableTestsPanel(list);
            view.EnableRunAllButton();
        }

        view.ShowAvailableTestsPanel();
        view.HideTestsResultPanels();
    }

    public void ShowDetailedTestInfo(string selectedName)
    {
        foreach (SelftestInfo i in list)
        {
            // Names are matched exactly, and every match opens its own dialog, so duplicate names
            // open several dialogs in turn.
            if (i.Name == selectedName)
            {
                SelftestInfo item = model.ReadExtendedSelfTestInfo(i.Id);

                // Extended info is merged into the cached item; if none comes back, the earlier
                // values are kept.
                if (item != null)
                {
                    i.ResultHelp = item.ResultHelp;
                    i.FriendlyName = item.FriendlyName;
                    i.TestMethod = item.TestMethod;
                    i.TestPurpose = item.TestPurpose;
                }

                // The title falls back to Name when no friendly name exists, and the id is shown
                // in hex, e.g. Id 255 gives "0xFF".
                DetailsDialog.SelftestDetailsDialog details =
                    new DetailsDialog.SelftestDetailsDialog(
                        string.IsNullOrEmpty(i.FriendlyName) ? i.Name : i.FriendlyName,
                        "0x" + i.Id.ToString("X", CultureInfo.CurrentCulture),
                        i.Result,
                        i.ResultHelp,
                        i.TestPurpose,
                        i.TestMethod,
                        i.Recommended);

                details.ShowDialog();
            }
        }
    }

    public void HandleAutoReadTestsCheckBoxCheckedChanged(bool readTestAutomatically)
    {
        model.SetReadTestsAutomaticallyPreferences(readTestAutomatically);
    }

    public void RunSelectedTests(List<string> selectedTests)
    {
        // An empty selection returns without opening the progress dialog.
        if (selectedTests.Count == 0)
        {
            return;
        }

        // Selected names that match no cached test are ignored.
        foreach (string testName in selectedTests)
        {
            foreach (SelftestInfo i in list)
            {
                if (i.Name == testName)
                {
                    i.ShouldExecuteNow = true;
                }
            }
        }

        model.DracoStateChanged -= ModelDracoStateChanged;
        progressView.ShowDialog();
        model.DracoStateChanged += ModelDracoStateChanged;
    }

    internal void ProgressViewStartTesting(object sender, ProgressDialog.StartTestingEventArgs e)
    {
        model.RunTests(list);
    }

    internal void ModelDracoStateChanged(object sender, DracoSelftestStateEventArgs e)
    {
        bool readAuto = model.ReadTestsAutomatically;

        view.OverviewWarningText = Properties.Resources.ChangeProductCodeMessage;
        // When connected and idle, the warning shows only if the product is not in local mode. The
        // UI is re-enabled and the tests are re-read if auto-reading is on.
        if (e.ProductConnected && !e.TestRunning)
        {
            view.OverviewWarningVisible = !model.IsProductInLocalMode();

            view.EnableAll();
            if (readAuto)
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
            // In every other case the warning stays visible. While a test runs only the buttons
            // are disabled; without a product, the list is cleared and everything is disabled.
            view.OverviewWarningVisible = true;

            if (e.TestRunning)
            {
                view.DisableButtons();
            }
            else
            {
                // everything is disabled.
                view.ClearList();
                view.DisableAll();

                if (readAuto)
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
    }

    private void ModelTestStatusChanged(object sender, DracoSelftestTestStatusEventArgs e)
    {
        progressView.UpdateProgress(e.Current, e.Max);

        // When the model reports ready, the dialog closes before the results are shown.
        if (e.IsReady)
        {
            progressView.Close();
            ShowTestResults();
        }
    }

    private void ShowTestResults()
    {
        List<SelftestInfo> okay = new List<SelftestInfo>();
        List<SelftestInfo> fail = new List<SelftestInfo>();
        List<SelftestInfo> notSupported = new List<SelftestInfo>();
        List<SelftestInfo> notExecuted = new List<SelftestInfo>();
        foreach (SelftestInfo i in list)
        {
            // Only "Passed" must match exactly; the others are substring checks in this order. So
            // a result containing both "Failed" and "Not executed" counts as failed, and
            // unrecognised text also lands in fail.
            if (i.Result == "Passed")
            {
                okay.Add(i);
            }
            else if (i.Result.Contains("Failed"))
            {
                fail.Add(i);
            }
            else if (i.Result.Contains("Not executed"))
            {
                notExecuted.Add(i);
            }
            else if (i.Result.Contains("Not supported"))
            {
                notSupported.Add(i);
            }
            else
            {
                // This should never happen. If it does, count failed
                fail.Add(i);
            }
        }

        view.HideAvailableTestsPanel();
        // The not-executed group is passed before the not-supported group.
        view.ShowResults(okay, fail, notExecuted, notSupported);
    }
}
}
