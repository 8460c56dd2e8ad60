/*
 * Supplies the selftest plug-in with its test list, runs chosen tests on the connected product and
 * reports the outcome. ReadSelfTests first builds the list from the current data package's
 * configuration nodes and falls back to the product's own test list when that yields nothing.
 * RunTests hands the list to a queued job that runs each marked test one at a time, raising
 * TestStatusChanged after each test and once more when done, then sends one action report. While
 * that job runs, the testsRunning flag suppresses PapiStateChanged from both the product and
 * data-package handlers. Activate subscribes those handlers and raises one state event at once;
 * Deactivate unsubscribes them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.PlugIns.DracoSelftest;
using Nokia.CareSuite.PlugIns.PapiSelftest.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.Framework;
using Nokia.ProductApi.HardwareTest;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    /// <summary>
    /// Default preference values come from the named resource set, and the accessor built in the
    /// constructor is keyed by this type.
    /// </summary>
    [DefaultPreferences(
        "Nokia.CareSuite.PlugIns.PapiSelftest.Properties.Resources",
        "SelfTestPreferences")]
    internal sealed class PapiSelftestModel : IPapiSelftestModel
    {
        private readonly IPapi papi;
        private readonly IActionReporting reportSender;
        private readonly ActionStatus status;
        private readonly IDataPackage dataPackage;
        private readonly IPreferencesAccessor preferencesAccessor;
        private readonly IPapiProductModeManager productModeManager;

        /// <summary>
        /// Set for the whole of RunTestsWorkItem, including its early return, and read by both
        /// state handlers.
        /// </summary>
        private bool testsRunning;

        /// <summary>
        /// The preference accessor is fetched once here and the other dependencies are only stored;
        /// no events are subscribed until Activate.
        /// </summary>
        public PapiSelftestModel(IPapi papi, IDataPackage dataPackage, IActionReporting reportSender, IPreferences preferences, IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.reportSender = reportSender;
            // Preferences are looked up per type, so ReadTestsAutomatically and
            // SetReadTestsAutomaticallyPreferences share this accessor and the same key.
            this.preferencesAccessor = preferences.GetPreferenceAccessor(typeof(PapiSelftestModel));
            this.productModeManager = productModeManager;
            status = ActionStatus.Succeeded;
        }

        public event EventHandler<PapiSelftestStateEventArgs> PapiStateChanged;

        public event EventHandler<PapiSelftestTestStatusEventArgs> TestStatusChanged;

        /// <summary>
        /// Read from preferences on each access rather than cached, so a value written through
        /// SetReadTestsAutomaticallyPreferences shows on the next read.
        /// </summary>
        public bool ReadTestsAutomatically { get { return preferencesAccessor.Read<bool>(Resources.Preference_AutoReadTests); } }

        #region IPapiSelftestModel implementation

        public void Activate()
        {
            this.papi.StateChanged += HandlePapiStateChanged;
            this.dataPackage.CurrentDataPackageChanged += HandleDataPackageCurrentDataPackageChanged;

            // generate initial PapiStateChanged event
            PapiState initialState = papi.GetState();
            // Old and new state are the same, so subscribers learn the current readiness at once;
            // the handler only looks at NewState.IsReady.
            PapiStateChangedEventArgs args = new PapiStateChangedEventArgs(initialState, initialState);
            HandlePapiStateChanged(papi, args);
        }

        /// <summary>
        /// Each Activate adds another subscription to both events, and each Deactivate removes one.
        /// </summary>
        public void Deactivate()
        {
            this.papi.StateChanged -= HandlePapiStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= HandleDataPackageCurrentDataPackageChanged;
        }

        public List<SelftestInfo> ReadSelfTests()
        {
            // Data package entries take priority, and the device is queried only when the package
            // gives an empty list, which also happens when no package is loaded or its order nodes
            // are missing. Both sources return an empty list rather than null when they fail.
            List<SelftestInfo> testList = ReadSelfTestsFromDataPackage();
            if (testList.Count == 0)
            {
                testList = ReadSelfTestsFromDevice();
            }
            return testList;
        }

        public bool IsProductInLocalMode()
        {
            // Stays Unknown if the query throws, so the method then returns false.
            PapiProductMode mode = PapiProductMode.Unknown;
            try
            {
                mode = productModeManager.GetProductMode();
            }
            catch (System.InvalidOperationException)
            {
                //ProductMode queried before device guard was read. Possible bug in ProductModeManager.
            }

            return PapiProductMode.Local == mode;
        }

        public void RunTests(List<SelftestInfo> tests)
        {
            // Returns at once. Results arrive through TestStatusChanged and the action report, and
            // the job updates each SelftestInfo in the list in place.
            ThreadingWrapper tw = new ThreadingWrapper();
            tw.QueueAsyncJob(RunTestsWorkItem, tests);
        }

        public void SetReadTestsAutomaticallyPreferences(bool readTestAutomatically)
        {
            preferencesAccessor.Write(Resources.Preference_AutoReadTests, readTestAutomatically);
        }

        #endregion

        #region Internal static methods

        /// <summary>
        /// The texts for passed, not executed and not supported must stay in step with the texts
        /// ReportResult checks, or those outcomes would be counted as failures. Any code not listed
        /// maps to the unknown-error text.
        /// </summary>
        internal static string GetErrorStringFromEnum(EnumSelfTestResultCode result)
        {
            switch (result)
            {
                case EnumSelfTestResultCode.TA_SELFTEST_PASSED:
                    return "Passed";

                case EnumSelfTestResultCode.TA_SELFTEST_FAILED:
                    return "Test failed.";

                case EnumSelfTestResultCode.TA_TEST_BUSY:
                    return "Test failed: The device is busy.";

                case EnumSelfTestResultCode.TA_TEST_NOTRUNNED:
                    return "Not executed.";

                case EnumSelfTestResultCode.TA_TEST_NOTSUPPORTED:
                    return "Not supported.";

                case EnumSelfTestResultCode.TA_TEST_SHORTCIRCUIT:
                    return "Test failed: Short circuit error.";

                case EnumSelfTestResultCode.TA_TEST_NOSIGNAL:
                    return "Test failed: No signal.";

                case EnumSelfTestResultCode.TA_TEST_NOPOWEN:
                    return "Test failed: No power.";

                case EnumSelfTestResultCode.TA_TEST_WRONGID:
                    return "Test failed: Wrong or missing ID.";

                // Has no "Test failed" prefix, but ReportResult still counts it as a failure
                // because it is none of the three accepted texts.
                case EnumSelfTestResultCode.TA_TEST_NOSIM:
                    return "No SIM card.";

                case EnumSelfTestResultCode.TA_TEST_MINORERROR:
                    return "Test failed: Minor error.";

                case EnumSelfTestResultCode.TA_TEST_SEVERERROR:
                    return "Test failed: Severe error.";

                case EnumSelfTestResultCode.TA_TEST_FATALERROR:
                    return "Test failed: Fatal error.";

                case EnumSelfTestResultCode.TA_TEST_TIMEOUT:
                    return "Test failed: Timeout.";

                default:
                    return "Test failed: Unknown error.";
            }
        }

        /// <summary>
        /// Fills testList with each SelfTestID, read as hex, mapped to the node's itemName text.
        /// For example, SelfTestID "1A" with Name "Camera" gives testList[26] = "Camera". A later
        /// node with the same ID overwrites the earlier one, and null nodes leave the dictionary
        /// unchanged.
        /// </summary>
        internal static void GetItemsFromNodes(string itemName, TaConfigurationNodes nodes, Dictionary<int, string> testList)
        {
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    string testIdString = nodes.Item(i).GetString("SelfTestID");
                    string value = nodes.Item(i).GetString(itemName);
                    int testId = Convert.ToInt32(testIdString, 16);
                    testList[testId] = value;
                }
            }
        }

        /// <summary>
        /// Reverses the mapping of the overload above: keys are running numbers parsed as decimal
        /// in the current culture, and values are hex-parsed test IDs. For SelfTestID "1A" and
        /// RunningNumber "2", testList[2] = 26. If two nodes share a running number, only the last
        /// one's ID is kept.
        /// </summary>
        internal static void GetItemsFromNodes(string itemName, TaConfigurationNodes nodes, Dictionary<int, int> testList)
        {
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    string testIdString = nodes.Item(i).GetString("SelfTestID");
                    string value = nodes.Item(i).GetString(itemName);
                    int testId = Convert.ToInt32(testIdString, 16);
                    int runOrder = int.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
                    testList[runOrder] = testId;
                }
            }
        }

        #endregion

        #region internal instance methods

        /// <summary>
        /// The overall result is "Passed" unless some test's Result is neither exactly "Passed" nor
        /// contains "Not supported" or "Not executed". For the results "Passed", "Not supported."
        /// and "Test failed: Timeout.", the loop stops at the third and reports "Failed". An empty
        /// Result also yields "Failed".
        /// </summary>
        internal void ReportResult(List<SelftestInfo> list)
        {
            string result = "Passed";

            foreach (SelftestInfo test in list)
            {
                if (test.Result != "Passed" && !test.Result.Contains("Not supported") && !test.Result.Contains("Not executed"))
                {
                    result = "Failed";
                    break;
                }
            }

            // status is always Succeeded; only the result string carries the outcome.
            ActionReport report = new ActionReport("Selftest", "Run Selftests", this.status, result);
            reportSender.Send(report);
        }

        /// <summary>
        /// Builds the list in running-number order from two node sets. SelfTestsOrder decides which
        /// tests appear and in what order, and SelfTestsInformation supplies their texts. Missing
        /// order nodes give an empty list, so ReadSelfTests falls back to the device; missing
        /// information nodes only leave the text dictionaries empty.
        /// </summary>
        internal List<SelftestInfo> ReadSelfTestsFromDataPackage()
        {
            List<SelftestInfo> returnList = new List<SelftestInfo>();

            TaConfigurationNodes orderNodes = ReadDataPackage("/ProductConfiguration/SelfTestConfiguration/SelfTestsOrder/SelfTest");
            TaConfigurationNodes infoNodes = ReadDataPackage("/ProductConfiguration/SelfTestConfiguration/SelfTestsInformation/SelfTest");

            if (orderNodes == null || orderNodes.Count < 1)
            {
                Tracer<PapiSelftestModel>.WriteWarning("Getting selftests list from datapackage failed.");
                return new List<SelftestInfo>();
            }

            Dictionary<int, int> testRunOrderDict = new Dictionary<int, int>();
            GetItemsFromNodes("RunningNumber", orderNodes, testRunOrderDict);

            Dictionary<int, string> testNameDictionary = new Dictionary<int, string>();
            GetItemsFromNodes("Name", infoNodes, testNameDictionary);

            Dictionary<int, string> testHelpTextDictionary = new Dictionary<int, string>();
            GetItemsFromNodes("ExplainResults", infoNodes, testHelpTextDictionary);

            Dictionary<int, string> testPurposeTextDictionary = new Dictionary<int, string>();
            GetItemsFromNodes("TestPurpose", infoNodes, testPurposeTextDictionary);

            Dictionary<int, string> testMethodTextDictionary = new Dictionary<int, string>();
            GetItemsFromNodes("TestMethod", infoNodes, testMethodTextDictionary);

            Dictionary<int, string> recommendedTextDictionary = new Dictionary<int, string>();
            GetItemsFromNodes("RecommendedAction", infoNodes, recommendedTextDictionary);

            // Dictionary enumeration order is not guaranteed to follow the keys, so the entries
            // are sorted by running number before listing.
            foreach (KeyValuePair<int, int> order in new SortedDictionary<int, int>(testRunOrderDict))
            {
                // A missing or empty name falls back to the product's name for the test, and from
                // there to the ID as a decimal string.
                string name = testNameDictionary.ContainsKey(order.Value) ? testNameDictionary[order.Value] : string.Empty;

                if (string.IsNullOrEmpty(name))
                {
                    name = GetSelftestNameFromProduct(order.Value);
                }
                string help = testHelpTextDictionary.ContainsKey(order.Value) ? testHelpTextDictionary[order.Value] : string.Empty;
                string purpose = testPurposeTextDictionary.ContainsKey(order.Value) ? testPurposeTextDictionary[order.Value] : string.Empty;
                string method = testMethodTextDictionary.ContainsKey(order.Value) ? testMethodTextDictionary[order.Value] : string.Empty;
                string recommend = recommendedTextDictionary.ContainsKey(order.Value) ? recommendedTextDictionary[order.Value] : string.Empty;
                // When ExplainResults is empty the short constructor is used, so any purpose,
                // method and recommendation text for that test is dropped.
                SelftestInfo testInfo = string.IsNullOrEmpty(help) ? new SelftestInfo(order.Value, name) : new SelftestInfo(order.Value, name, help, recommend, method, purpose);
                returnList.Add(testInfo);
            }

            return returnList;
        }

        /// <summary>
        /// IDs and names are paired by position. Arrays of different length, or a COMException,
        /// give an empty list instead of a partial one.
        /// </summary>
        internal List<SelftestInfo> ReadSelfTestsFromDevice()
        {
            try
            {
                int[] indexList = (int[])papi.GetProduct().HardwareTest.SelfTest.ReadTestIDs(EnumSelfTestAction.ALLLISTED_TEST);
                string[] testList = (string[])papi.GetProduct().HardwareTest.SelfTest.ReadTestNames(EnumSelfTestAction.ALLLISTED_TEST);
                if (indexList.Length != testList.Length)
                {
                    Tracer<PapiSelftestModel>.WriteWarning("Selftests reading failed");
                    return new List<SelftestInfo>();
                }

                List<SelftestInfo> list = new List<SelftestInfo>();

                for (int i = 0; i < indexList.Length; i++)
                {
                    list.Add(new SelftestInfo(indexList[i], testList[i]));
                }

                return list;
            }
            catch (COMException e)
            {
                Tracer<PapiSelftestModel>.WriteWarning(e);
                return new List<SelftestInfo>();
            }
        }

        /// <summary>
        /// Asks the product for one test's name. A null, empty or failing answer returns the ID in
        /// decimal, so 26 becomes "26".
        /// </summary>
        internal string GetSelftestNameFromProduct(int testId)
        {
            try
            {
                int[] cmdIndex = new int[1] { testId };
                string[] names = (string[])papi.GetProduct().HardwareTest.SelfTest.ReadListedTestNames(cmdIndex);

                if( names == null || names.Length < 1 || string.IsNullOrEmpty(names[0]))
                {
                    return testId.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                return names[0];
            }
            catch (COMException)
            {
                return testId.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Returns null when no data package is current, when loading its VPL path fails, or when
        /// none of the three configuration sections can be queried for the path.
        /// </summary>
        internal TaConfigurationNodes ReadDataPackage(string nodeToRead)
        {
            if (dataPackage.CurrentDataPackage == null)
            {
                return null;
            }

            TaConfigurationNodes nodes;

            ITaFramework8 taFramework = (ITaFramework8)papi.GetProduct().TaFramework;
            ITaDataPackageControl2 taDataPackageControl = taFramework.TaDataPackageControl;
            ITaDataPackageAccess taDataPackageAccess = taFramework.TaDataPackageAccess;

            // Automatic selection is switched off before the current package's VPL path is loaded,
            // and it is not switched back on here.
            taDataPackageControl.AutomaticSelection = false;
            try
            {
                taDataPackageControl.LoadVariantConfiguration(dataPackage.CurrentDataPackage.VplPath);
            }
            catch (COMException)
            {
                return null;
            }

            TaDataPackage datapackage = taDataPackageAccess.CurrentDataPackage;

            try
            {
                // Sections are tried in order: product configuration, then the variant packing
                // list, then the variant configuration. The first one that does not throw wins,
                // even if it returns no nodes.
                nodes = datapackage.ProductConfiguration.GetNodes(nodeToRead);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                try
                {
                    nodes = datapackage.VariantConfiguration.PackingList.GetNodes(nodeToRead);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    try
                    {
                        nodes = datapackage.VariantConfiguration.Configuration.GetNodes(nodeToRead);
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        return null;
                    }
                }
            }
            return nodes;
        }

        #endregion

        #region private instance event handling methods

        /// <summary>
        /// Reports the connection through papi.IsProductConnected, since this event carries no
        /// product state.
        /// </summary>
        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            if (testsRunning) return;

            PapiSelftestStateEventArgs felp = new PapiSelftestStateEventArgs()
                {
                    ProductConnected = papi.IsProductConnected
                };
            OnPapiStateChanged(felp);
        }

        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            // State changes during a test run are discarded, not deferred, so no PapiStateChanged
            // is raised for them even after the run ends.
            if (testsRunning) return;

            PapiSelftestStateEventArgs felp = new PapiSelftestStateEventArgs()
                {
                    ProductConnected = e.NewState.IsReady
                };
            OnPapiStateChanged(felp);
        }

        #endregion

        #region private instance methods

        private void OnTestStatusChanged(PapiSelftestTestStatusEventArgs e)
        {
            // Copying the delegate first means the null check and the call use the same handler
            // list, even if a subscriber detaches in between.
            EventHandler<PapiSelftestTestStatusEventArgs> handler = this.TestStatusChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnPapiStateChanged(PapiSelftestStateEventArgs e)
        {
            EventHandler<PapiSelftestStateEventArgs> handler = this.PapiStateChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Runs as the queued job. Only tests with ShouldExecuteNow set are run, one ID per
        /// RunListedTests call, in list order. With five tests of which three are marked, Max is 3
        /// and Current goes 1, 2, 3, each step raising TestStatusChanged with IsReady false. After
        /// the report, the same args object is raised once more with IsReady true. An empty list
        /// returns with no events, and the finally block clears testsRunning on every exit.
        /// </summary>
        private void RunTestsWorkItem(object testList)
        {
            testsRunning = true;
            try
            {
                List<SelftestInfo> tests = (List<SelftestInfo>)testList;

                if (tests.Count == 0)
                {
                    return;
                }

                int max = 0;
                int current = 0;

                for (int run = 0; run < tests.Count; run++)
                {
                    if (tests[run].ShouldExecuteNow)
                    {
                        max++;
                    }
                }

                PapiSelftestTestStatusEventArgs args = new PapiSelftestTestStatusEventArgs
                {
                    Max = max,
                    IsReady = false,
                };

                // The product's first timeout value is saved, set to 15000 for the run and written
                // back once the loop finishes.
                int selfTestTimeout = papi.GetProduct().HardwareTest.SelfTest.Timeout[0];
                papi.GetProduct().HardwareTest.SelfTest.Timeout[0] = 15000;

                for (int run = 0; run < tests.Count; run++)
                {
                    if (tests[run].ShouldExecuteNow)
                    {
                        ++current;
                        SelftestInfo test = tests[run];
                        args.Current = current;
                        try
                        {
                            Array results =
                                (Array)
                                papi.GetProduct()
                                    .HardwareTest.SelfTest.RunListedTests(new int[] {test.Id});

                            EnumSelfTestResultCode result;

                            // An empty result array counts as a pass; otherwise the result code is
                            // read from the element at index [0, 1].
                            if (results.GetLength(0) == 0)
                            {
                                result = EnumSelfTestResultCode.TA_SELFTEST_PASSED;
                            }
                            else
                            {
                                long[] input = new long[results.Rank];
                                input[0] = 0;
                                input[1] = 1;
                                result = (EnumSelfTestResultCode)results.GetValue(input);
                            }

                            test.Result = GetErrorStringFromEnum(result);
                            // Cleared only on success. A test whose run throws a COMException
                            // keeps ShouldExecuteNow set, and its Result holds the exception
                            // message.
                            test.ShouldExecuteNow = false;
                        }
                        catch (COMException e)
                        {
                            test.Result = e.Message;
                        }
                        OnTestStatusChanged(args);
                    }
                }
                papi.GetProduct().HardwareTest.SelfTest.Timeout[0] = selfTestTimeout;

                // The report is sent before the final event with IsReady true.
                ReportResult(tests);

                args.IsReady = true;
                OnTestStatusChanged(args);
            }
            finally
            {
                testsRunning = false;
            }
        }

        #endregion
    }
}
