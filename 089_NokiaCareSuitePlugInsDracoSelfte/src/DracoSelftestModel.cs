/*
 * Drives device self-tests over a Draco connection and feeds the results to a view and to action
 * reporting. ReadSelfTests builds the test list from the current data package's configuration XML
 * and falls back to asking the device when that yields nothing. RunTests hands the chosen list to
 * RunTestsWorkItem, which sends one ISI request per selected test, writes each result string back
 * into its SelftestInfo and raises TestStatusChanged after each test and once more when done.
 * Activate and Deactivate attach and detach the connection and data-package handlers, which raise
 * DracoStateChanged. The testsRunning flag links the two paths: the worker sets it, and losing the
 * endpoint clears it so that an in-flight failure is recorded as not executed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DracoSelftest.Properties;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Draco;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Mode;
using Nokia.Draco.Quasar.DeviceTests.SelfTests;
using Nokia.Draco.SelfTests;
using Nokia.Draco.VariantPackage;
using Nokia.Fuse.Messages;

using ActionStatus = Nokia.CareSuite.Reporting.ActionReporting.ActionStatus;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    /// <summary>
    /// Draco Self test view-model
    /// </summary>
    [DefaultPreferences(
        "Nokia.CareSuite.PlugIns.DracoSelftest.Properties.Resources",
        "SelfTestPreferences")]
    internal sealed class DracoSelftestModel : IDracoSelftestModel, IActivatable
    {
        // Current Draco connection instance.
        private readonly IDeviceEndpoint<IDracoConnection> draco;
        /// <summary>
        /// Receives one ActionReport per completed run from ReportResult.
        /// </summary>
        private readonly IActionReporting reportSender;
        /// <summary>
        /// Assigned ActionStatus.None in the constructor and never reassigned, so every report
        /// carries that status.
        /// </summary>
        private readonly ActionStatus status;
        /// <summary>
        /// Source of the current data package; ReadDataPackage returns null when it has none
        /// loaded.
        /// </summary>
        private readonly IDataPackage dataPackage;
        /// <summary>
        /// Reads and writes the auto-read flag under the Resources.Preference_AutoReadTests key.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;
        /// <summary>
        /// Set by RunTestsWorkItem and cleared in its finally block, and also cleared by
        /// HandleDracoStateChanged when the endpoint goes away; the worker's catch block reads it
        /// to tell a device failure from a lost connection.
        /// </summary>
        private bool testsRunning;

        /// <summary>
        /// Initializes a new instance of the DracoSelftestModel class.
        /// </summary>
        /// <param name="draco">The draco.</param>
        /// <param name="dataPackage">The Data Package.</param>
        /// <param name="reportSender">The report sender.</param>
        /// <param name="preferences">The preferences.</param>
        public DracoSelftestModel(IDeviceEndpoint<IDracoConnection> draco, IDataPackage dataPackage, IActionReporting reportSender, IPreferences preferences)
        {
            this.draco = draco;
            this.dataPackage = dataPackage;
            this.reportSender = reportSender;
            // The accessor is obtained once, with this model's type as its key, and reused by both
            // the getter and the setter of the auto-read preference.
            this.preferencesAccessor = preferences.GetPreferenceAccessor(typeof(DracoSelftestModel));
            this.status = ActionStatus.None;
        }

        /// <summary>
        /// Notifies state change
        /// </summary>
        public event EventHandler<DracoSelftestStateEventArgs> DracoStateChanged;

        /// <summary>
        /// Immediate test status notification
        /// </summary>
        public event EventHandler<DracoSelftestTestStatusEventArgs> TestStatusChanged;

        /// <summary>
        /// Gets a value indicating whether to read tests automatically.
        /// </summary>
        /// <returns>Automatic read tests flag state</returns>
        public bool ReadTestsAutomatically
        {
            get
            {
                // Reads the stored value on every get, so a change made through
                // SetReadTestsAutomaticallyPreferences shows up at the next read.
                return this.preferencesAccessor.Read<bool>(Resources.Preference_AutoReadTests);
            }
        }

        /// <summary>
        /// Activate.
        /// </summary>
        public void Activate()
        {
            // Activate and Deactivate must be called in pairs; calling Activate twice subscribes
            // each handler twice, and every change would then raise DracoStateChanged twice.
            this.draco.Changed += this.HandleDracoStateChanged;
            this.dataPackage.CurrentDataPackageChanged += this.HandleDataPackageCurrentDataPackageChanged;

            // Raises an initial state right away so a newly shown view learns the connection and
            // running state without waiting for the first change.
            this.OnDracoStateChanged(new DracoSelftestStateEventArgs() { ProductConnected = this.draco.IsEndpointReady, TestRunning = this.testsRunning });
        }

        /// <summary>
        /// Deactivate.
        /// </summary>
        public void Deactivate()
        {
            this.draco.Changed -= this.HandleDracoStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= this.HandleDataPackageCurrentDataPackageChanged;
        }

        /// <summary>
        /// Read self test from datapackage or device
        /// </summary>
        /// <returns>
        /// List of self tests
        /// </returns>
        public List<SelftestInfo> ReadSelfTests()
        {
            // When App is opened, populate test IDs and names from DataPackage; if it has been uploaded
            List<SelftestInfo> tests = this.ReadSelfTestsFromDataPackage();
            // An empty data-package result covers both a missing package and a package without
            // self-test nodes; in either case the device itself is asked for its list.
            if (tests.Count == 0)
            {
                tests = this.ReadSelfTestsFromDevice();
            }

            return tests;
        }

        /// <summary>
        /// Check if Draco connection is still valid and check if the Productis in the local mode.
        /// </summary>
        /// <returns>Returns true if product is in the local mode and connection is still valid, otherwise false</returns>
        public bool IsProductInLocalMode()
        {
            // Exceptions thrown while getting the endpoint or creating the mode service are
            // outside the try and reach the caller.
            IDracoConnection dracoConnection = this.draco.GetEndpoint();
            Nokia.Draco.Mode.Mode modeQueryService = Nokia.Draco.Mode.Mode.CreateInstance(dracoConnection);
            try
            {
                modeQueryService.Initialize();
                State deviceStateQuery = modeQueryService.DeviceStateQuery();

                // Only the Local state gives true; every other device state gives false.
                return deviceStateQuery.CurrentState == Nokia.Draco.Mode.Mode.DeviceState.Local;
            }
            catch (ModeException)
            {
            }
            catch (InvalidIsiMessageFormatException)
            {
            }

            // Reached only when a ModeException or InvalidIsiMessageFormatException was caught;
            // any other exception type propagates to the caller.
            return false;
        }

        /// <summary>
        /// Run selected tests.
        /// </summary>
        /// <param name="tests">
        /// selected tests to run.
        /// </param>
        public void RunTests(List<SelftestInfo> tests)
        {
            // Queue work item for running tests
            new ThreadingWrapper().QueueAsyncJob(this.RunTestsWorkItem, tests);
        }

        /// <summary>
        /// Set read tests automatically preferences
        /// </summary>
        /// <param name="readTestAutomatically">
        /// The read test automatically.
        /// </param>
        public void SetReadTestsAutomaticallyPreferences(bool readTestAutomatically)
        {
            // Persists the flag that the ReadTestsAutomatically getter reads back.
            this.preferencesAccessor.Write(Resources.Preference_AutoReadTests, readTestAutomatically);
        }

        /// <summary>
        /// Read detailed result for <paramref name="testId"/>.
        /// </summary>
        /// <param name="testId">Selftest id</param>
        /// <returns>Result</returns>
        public string ReadDetailedResult(int testId)
        {
            // Stays empty when anything below throws, so callers receive "" rather than an
            // exception.
            string message = string.Empty;
            try
            {
                List<int> detailedResult;
                // RunDetailedTest wraps its failures in DracoException, which the catch-all below
                // turns into the empty result.
                SelfTestResultCode resultCode = this.RunDetailedTest(testId, out detailedResult);
                message = GetErrorStringFromEnum(resultCode);

                if (detailedResult != null && detailedResult.Count > 0)
                {
                    message += ", detailed: ";
                    // The cast keeps only the low 8 bits of each sub-result; for example,
                    // sub-results 1, 255 and 16 become bytes 01, FF and 10.
                    byte[] byteResult = Array.ConvertAll(detailedResult.ToArray(), b => (byte)b);

                    // BitConverter gives "01-FF-10", and removing the dashes turns it into
                    // "01FF10", so a passed test reads "Passed, detailed: 01FF10".
                    message += BitConverter.ToString(byteResult).Replace("-", string.Empty);
                }
            }
            catch (Exception)
            {
            }

            return message;
        }

        /// <summary>
        /// Read Extended Selftest info for <paramref name="testId"/> if available.
        /// </summary>
        /// <param name="testId">Selftest id</param>
        /// <returns>Extended Selftest information</returns>
        public SelftestInfo ReadExtendedSelfTestInfo(int testId)
        {
            // Any failure from the ISI exchange, including a malformed or rejected response,
            // yields null instead of an exception.
            try
            {
                return this.ReadExtendedNames(testId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A descriptive text corresponding to the single self test results.
        /// </summary>
        /// <param name="result">Self-test result as enum value.</param>
        /// <returns>Self-test result as a string.</returns>
        internal static string GetErrorStringFromEnum(SelfTestResultCode result)
        {
            // ReportResult compares against "Passed" and looks for "Not supported" and "Not
            // executed" inside these texts, so editing the strings changes the overall verdict it
            // reports.
            switch (result)
            {
                case SelfTestResultCode.Passed:
                    return "Passed";
                case SelfTestResultCode.Failed:
                    return "Test failed.";
                case SelfTestResultCode.DeviceBusy:
                    return "Test failed: The device is busy.";
                case SelfTestResultCode.NotExecuted:
                    return "Not executed.";
                case SelfTestResultCode.NotSupported:
                    return "Not supported.";
                case SelfTestResultCode.ShortCircuit:
                    return "Test failed: Short circuit error.";
                case SelfTestResultCode.NoSignal:
                    return "Test failed: No signal.";
                case SelfTestResultCode.NoPower:
                    return "Test failed: No power.";
                case SelfTestResultCode.WrongOrMissingMmcId:
                    return "Test failed: Wrong or missing ID.";
                case SelfTestResultCode.NoSimCard:
                    return "No SIM card.";
                case SelfTestResultCode.MinorFailure:
                    return "Test failed: Minor error.";
                case SelfTestResultCode.SevereFailure:
                    return "Test failed: Severe error.";
                case SelfTestResultCode.FatalFailure:
                    return "Test failed: Fatal error.";
                case SelfTestResultCode.Timeout:
                    return "Test failed: Timeout.";
            }

            // Any code without its own case, such as a raw byte value from the device that matches
            // no named member, lands here.
            return "Test failed: Unknown error.";
        }

        /// <summary>
        /// Fills a test-id-to-text map from configuration nodes. Each node must hold a SelfTestID
        /// element written in hex; if that element is missing, Trim throws on null, and a non-hex
        /// id makes Convert throw FormatException. A missing itemName element stores null for that
        /// id.
        /// </summary>
        internal static void GetItemsFromNodes(string itemName, List<XElement> nodes, Dictionary<int, string> testList)
        {
            if (nodes != null)
            {
                // id and name ( hex id and string name )
                for (int i = 0; i < nodes.Count(); ++i)
                {
                    // Surrounding whitespace is removed, so an id written as " 1A " converts to
                    // 26.
                    string idValue = ((string)nodes[i].Element("SelfTestID")).Trim();
                    // Unlike the overload below, the text value is not trimmed, so spacing inside
                    // the XML element is kept.
                    string itemValue = (string)nodes[i].Element(itemName);

                    // first convert id to i
                    int testId = Convert.ToInt32(idValue, 16);

                    // if there is already testId with this id overwrite it.
                    testList[testId] = itemValue;
                }
            }
        }

        /// <summary>
        /// Builds a map from execution position to test id, the reverse orientation of the overload
        /// above. For example, RunningNumber "3" with SelfTestID "0A" stores [3] = 10. A missing or
        /// non-numeric RunningNumber throws.
        /// </summary>
        internal static void GetItemsFromNodes(string itemName, List<XElement> nodes, Dictionary<int, int> testList)
        {
            if (nodes != null)
            {
                // <int exec_running_number order, int id> 
                for (int i = 0; i < nodes.Count; ++i)
                {
                    string stringId = ((string)nodes[i].Element("SelfTestID")).Trim();
                    string itemValue = ((string)nodes[i].Element(itemName)).Trim();

                    // first convert id to i
                    int id = Convert.ToInt32(stringId, 16);
                    // The running number is read as decimal with the current culture, while the id
                    // beside it is read as hex.
                    int order = int.Parse(itemValue, CultureInfo.CurrentCulture);

                    // if there is already test with this execution order overwrite it. We need to
                    // return execution order as a key, so it's okay if it is overwritten
                    testList[order] = id;
                }
            }
        }

        /// <summary>
        /// Reports "Failed" as soon as one test's text is neither exactly "Passed" nor contains
        /// "Not supported" or "Not executed". For example, results "Passed", "Not supported." and
        /// "Test failed: Timeout." give Failed, and "No SIM card." on its own also gives Failed.
        /// </summary>
        internal void ReportResult(List<SelftestInfo> list)
        {
            string result = "Passed";

            foreach(SelftestInfo test in list)
            {
                // The exact comparison with "Passed" relies on GetErrorStringFromEnum returning
                // that text with no period, unlike the other outcomes.
                if (test.Result != "Passed" && test.Result.Contains("Not supported") == false && test.Result.Contains("Not executed") == false)
                {
                    result = "Failed";
                    break;
                }
            }

            // The action name and the verdict are plain strings built here; status is the field
            // fixed at None.
            var actionReport = new ActionReport("Selftest", "Run Selftests", status, result);
            reportSender.Send(actionReport);
        }

        /// <summary>
        /// Merges two optional XML sections of the current data package into SelftestInfo objects:
        /// an order list (RunningNumber per SelfTestID) and an information list (name, explanation,
        /// purpose, method and recommended action per SelfTestID). Without information nodes it
        /// returns an empty list, which makes ReadSelfTests ask the device instead.
        /// </summary>
        internal List<SelftestInfo> ReadSelfTestsFromDataPackage()
        {
            List<SelftestInfo> results = new List<SelftestInfo>();

            // The order section is optional; when it is absent, the branch further down lists
            // tests in name-map order.
            IEnumerable<XElement> testExecNumbers = this.ReadDataPackage("/ProductConfiguration/SelfTestConfiguration/SelfTestsOrder/SelfTest");
            var execNumbers = testExecNumbers != null ? testExecNumbers.ToList() : null;

            IEnumerable<XElement> nodes = this.ReadDataPackage("/ProductConfiguration/SelfTestConfiguration/SelfTestsInformation/SelfTest");
            var nodesList = nodes != null ? nodes.ToList() : null;

            if (nodesList == null)
            {
                Tracer<DracoSelftestModel>.WriteWarning("Getting selftests list from datapackage failed.");
                return new List<SelftestInfo>();
            }

            Dictionary<int, int> execNumbersLists = new Dictionary<int, int>();
            if (execNumbers != null)
            {
                // Each order node needs a matching information node only for its texts; an id with
                // no information still appears below, with a name taken from the device.
                GetItemsFromNodes("RunningNumber", execNumbers, execNumbersLists);
            }

            // <int id, string name>
            Dictionary<int, string> nameList = new Dictionary<int, string>();
            // All five maps are built from the same node list, so an id appears in every map, with
            // a null value where its element is missing.
            GetItemsFromNodes("Name", nodesList, nameList);

            // <int id, string result>
            Dictionary<int, string> resultList = new Dictionary<int, string>();
            GetItemsFromNodes("ExplainResults", nodesList, resultList);

            // <int id, string purpose>
            Dictionary<int, string> purposeList = new Dictionary<int, string>();
            GetItemsFromNodes("TestPurpose", nodesList, purposeList);

            // <int id, string methods>
            Dictionary<int, string> testMethodList = new Dictionary<int, string>();
            GetItemsFromNodes("TestMethod", nodesList, testMethodList);

            // <int id, string actions>
            Dictionary<int, string> recommendedActionsList = new Dictionary<int, string>();
            GetItemsFromNodes("RecommendedAction", nodesList, recommendedActionsList);

            // Open local connection
            ISelfTest ttiSelfTest = null;

            try
            {
                // A self-test session is opened before the loops so that it can fill in blank
                // names; exceptions from creating or initializing it are not caught here and reach
                // the caller of ReadSelfTests.
                ttiSelfTest = SelfTest.CreateInstance(this.draco.GetEndpoint());
                ttiSelfTest.Initialize();

                // If this test contains the exec numbers, then use number lists to get the
                // boot order of the tests.
                if (execNumbersLists.Count > 0)
                {
                    // Go to every item in the execution priority list
                    foreach (KeyValuePair<int, int> item in execNumbersLists)
                    {
                        // item.Value = id
                        string testName = nameList.ContainsKey(item.Value) ? nameList[item.Value] : string.Empty;
                        if (string.IsNullOrEmpty(testName))
                        {
                            // Asks the device only when the package gives no name;
                            // GetSelftestNameFromProduct never throws and falls back to the
                            // decimal id.
                            testName = this.GetSelftestNameFromProduct(ttiSelfTest, item.Value);
                        }

                        string explain = resultList.ContainsKey(item.Value) ? resultList[item.Value] : string.Empty;
                        string purpose = purposeList.ContainsKey(item.Value) ? purposeList[item.Value] : string.Empty;
                        string method = testMethodList.ContainsKey(item.Value) ? testMethodList[item.Value] : string.Empty;
                        string action = recommendedActionsList.ContainsKey(item.Value) ? recommendedActionsList[item.Value] : string.Empty;

                        // The name fills both name slots of SelftestInfo, and the second slot is
                        // the one ReadExtendedNames fills with the device's friendly name.
                        var testInfo = new SelftestInfo(item.Value, testName, testName, explain, action, method, purpose);
                        results.Add(testInfo);
                    }
                }
                else
                {
                    // The execution number list is empty, so go through all tests in the name list.
                    foreach (KeyValuePair<int, string> item in nameList)
                    {
                        // A null value here comes from an information node without a Name element,
                        // and it goes to the device lookup the same way an empty name does.
                        string testName = item.Value;
                        if (string.IsNullOrEmpty(testName))
                        {
                            testName = this.GetSelftestNameFromProduct(ttiSelfTest, item.Key);
                        }

                        string explain = resultList.ContainsKey(item.Key) ? resultList[item.Key] : string.Empty;
                        string purpose = purposeList.ContainsKey(item.Key) ? purposeList[item.Key] : string.Empty;
                        string method = testMethodList.ContainsKey(item.Key) ? testMethodList[item.Key] : string.Empty;
                        string action = recommendedActionsList.ContainsKey(item.Key) ? recommendedActionsList[item.Key] : string.Empty;
                        var testInfo = new SelftestInfo(item.Key, testName, testName, explain, action, method, purpose);
                        results.Add(testInfo);
                    }
                }
            }
            finally
            {
                if (ttiSelfTest != null)
                {
                    // The session is released even when a name lookup or a constructor throws.
                    ttiSelfTest.Release();
                }
            }

            return results;
        }

        /// <summary>
        /// Asks the device for every test id and its name, and returns an empty list rather than
        /// throwing on any failure, after tracing a warning.
        /// </summary>
        internal List<SelftestInfo> ReadSelfTestsFromDevice()
        {
            ISelfTest ttiSelfTest = null;
            try
            {
                ttiSelfTest = SelfTest.CreateInstance(this.draco.GetEndpoint());
                ttiSelfTest.Initialize();

                // <id,isRunnable>
                ReadOnlyCollection<int> testIds = ttiSelfTest.ReadAllPossibleTestIds();

                // <id,testName>
                Dictionary<int, string> testNames = ttiSelfTest.ReadAllPossibleTestNames();

                // The id list and the name map must be the same size before they can be paired; a
                // mismatch counts as a failed read.
                if (testIds.Count != testNames.Count)
                {
                    Tracer<DracoSelftestModel>.WriteWarning("Selftests reading failed");
                    return new List<SelftestInfo>();
                }

                var results = new List<SelftestInfo>();
                for (var i = 0; i < testIds.Count; i++)
                {
                    // Each id is looked up in the name map; an id with no name throws
                    // KeyNotFoundException, which the catch below turns into an empty list.
                    results.Add(new SelftestInfo(testIds[i], testNames[testIds[i]]));
                }

                return results;
            }
            catch (Exception ex)
            {
                Tracer<DracoSelftestModel>.WriteWarning(ex);
                return new List<SelftestInfo>();
            }
            finally
            {
                if (ttiSelfTest != null)
                {
                    // Release runs on every path, including the early returns above.
                    ttiSelfTest.Release();
                }
            }
        }

        /// <summary>
        /// Returns the device's name for one test, or the id as decimal text (id 26 gives "26")
        /// when the device has no name, an empty name or the read throws.
        /// </summary>
        internal string GetSelftestNameFromProduct(ISelfTest selfTest, int testId)
        {
            try
            {
                // Only the single requested id is sent, so the result map holds at most that
                // entry.
                Dictionary<int, string> names = selfTest.ReadListedTestNames(new List<int> { testId }.AsReadOnly());
                if (names == null || names.Count < 1 || !names.ContainsKey(testId) || string.IsNullOrEmpty(names[testId]))
                {
                    return testId.ToString(CultureInfo.CurrentCulture);
                }

                return names[testId];
            }
            catch (Exception)
            {
                return testId.ToString(CultureInfo.CurrentCulture);
            }
        }

        internal IEnumerable<XElement> ReadDataPackage(string nodeToRead)
        {
            // No loaded package means there is nothing to query; callers treat null as "section
            // absent".
            if (dataPackage.CurrentDataPackage == null)
            {
                return null;
            }

            // Parsing sits outside the try, so a package file that cannot be parsed throws to the
            // caller.
            VplParser parser = VplParser.ParseVpl(dataPackage.CurrentDataPackage.VplPath);

            try
            {
                // The cast gives null when the query returns anything other than List<object>, and
                // that counts the same as no matches.
                List<object> results = parser.Query(nodeToRead, false, true) as List<object>;

                if (results != null && results.Count > 0)
                {
                    // Items that are not XElement become null entries in the list instead of being
                    // removed.
                    return results.Select(o => o as XElement).ToList();
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Runs one test with a raw ISI request and returns its main result code, putting any
        /// extended code in extendedResult. Every failure, including a null messaging instance, a
        /// wrong reply or an exception from SendAndReceive, surfaces as DracoException with the
        /// inner message, which RunTestsWorkItem records as the test's help text.
        /// </summary>
        internal SelfTestResultCode RunSelfTest(IDracoIsiMessaging dracoMessaging, int testId, out SelfTestResultCode extendedResult)
        {
            if (dracoMessaging == null)
            {
                throw new DracoException("Draco messaging has not been initilized!");
            }

            try
            {
                /// 1. Build message
                var msg = new IsiMessage();
                msg.Resource = 53;
                msg.MessageId = 0;
                // A fresh array is built on every call, so writing the test id into it does not
                // carry over to the next test.
                byte[] data = new byte[] { 0x00, 0x01, 0x00, 0x08, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00 };
                // Only the low byte of the id is sent; for example, id 0x1FF is sent as 0xFF.
                data[6] = (byte)testId;
                msg.IsiData = data;

                /// 2. Send message
                extendedResult = SelfTestResultCode.Passed;
                // Waits at most five seconds for the reply.
                IsiMessage resp = dracoMessaging.SendAndReceive(msg, TimeSpan.FromSeconds(5));
                // The reply is accepted only when its message id byte equals 1; a null reply or
                // any other id goes to the exception branch.
                if (resp != null && resp[IsiMessage.MessageIdIndex] == 0b00000001)
                {
                    // A non-zero value in the second data byte means an extended code is present
                    // at data offset 5.
                    if (resp[IsiMessage.FirstDataByteIndex + 1] > 0)
                    {
                        extendedResult = (SelfTestResultCode)resp[IsiMessage.FirstDataByteIndex + 5];
                    }

                    // The first data byte is cast straight to the enum, so a byte with no named
                    // member later maps to "Unknown error".
                    return (SelfTestResultCode)resp[IsiMessage.FirstDataByteIndex];
                }
                else
                {
                    // This DracoException is itself caught by the general handler below and
                    // rethrown as a new DracoException with the same message.
                    throw new DracoException(string.Format("Failed to read response, selftest ID: {0}", testId));
                }
            }
            catch (InvalidIsiMessageFormatException ex)
            {
                throw new DracoException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new DracoException(ex.Message);
            }
        }

        /// <summary>
        /// Requests the extended texts of one test and parses the sub-blocks of the reply into a
        /// SelftestInfo. The reply must have message id byte 0xa3, a zero first data byte and at
        /// least one sub-block, or a DracoException is thrown. The messaging session is opened and
        /// released within this call.
        /// </summary>
        internal SelftestInfo ReadExtendedNames(int testId)
        {
            IDracoIsiMessaging dracoMessaging = null;
            try
            {
                /// 1. Build message
                dracoMessaging = DracoIsiMessaging.CreateInstance(this.draco.GetEndpoint());
                dracoMessaging.Initialize();

                var msg = new IsiMessage();
                // The resource number matches the one RunSelfTest uses; only the message id
                // differs.
                msg.Resource = 53;
                msg.MessageId = 0xA2;
                // As in RunSelfTest, only the low byte of the test id is sent.
                byte[] data = new byte[] { (byte)testId };
                msg.IsiData = data;

                /// 2. Send message
                IsiMessage resp = dracoMessaging.SendAndReceive(msg, TimeSpan.FromSeconds(5));
                if (resp != null && resp[IsiMessage.MessageIdIndex] == 0xa3 && resp[IsiMessage.FirstDataByteIndex] == 0 && resp[IsiMessage.FirstDataByteIndex + 1] > 0)
                {
                    var subBlocks = new Dictionary<SelfestExtendedNamesSubblockId, string>();

                    // The second data byte of the reply gives the number of sub-blocks to walk.
                    int numberOfSubblocks = resp[IsiMessage.FirstDataByteIndex + 1];
                    // Sub-block offsets index IsiData directly, starting at 3, while the checks
                    // above go through the message's own indexer.
                    int currentSubBlockPos = 0x03;

                    for (int i = 0; i < numberOfSubblocks; i++)
                    {
                        // Byte 0 of each sub-block is its id; bytes 1 and 2 hold the sub-block's
                        // total length in big-endian order.
                        SelfestExtendedNamesSubblockId id = (SelfestExtendedNamesSubblockId)resp.IsiData[currentSubBlockPos];
                        string subBlockString;

                        if (id == SelfestExtendedNamesSubblockId.FriendlyName)
                        {
                            // FriendlyName
                            subBlockString = Encoding.ASCII.GetString(resp.IsiData, currentSubBlockPos + 0x05, resp.IsiData[currentSubBlockPos + 4]);
                        }
                        else
                        {
                            // The other sub-block kinds have a two-byte big-endian length at
                            // offset 5, with the text starting at offset 7.
                            ushort strLength = GetUInt16FromByteTable(resp.IsiData, currentSubBlockPos + 0x05);
                            subBlockString = Encoding.ASCII.GetString(resp.IsiData, currentSubBlockPos + 0x07, strLength);
                        }

                        // NUL padding is removed from the text. Add throws on a repeated sub-block
                        // id, and the catch below turns that into a DracoException.
                        subBlocks.Add(id, subBlockString.Replace("\0", string.Empty));

                        ushort subBlockLength = GetUInt16FromByteTable(resp.IsiData, currentSubBlockPos + 0x01);
                        // Advances by the sub-block's own length field; for example, a sub-block
                        // at 3 with length 0x0010 puts the next one at 19. A length that runs past
                        // the array makes the next read throw.
                        currentSubBlockPos = currentSubBlockPos + subBlockLength;
                    }

                    // Sub-block kinds that the reply does not contain become empty strings, and
                    // slots with no matching sub-block are always empty.
                    return new SelftestInfo(
                        testId,
                        string.Empty,
                        subBlocks.ContainsKey(SelfestExtendedNamesSubblockId.FriendlyName) ? subBlocks[SelfestExtendedNamesSubblockId.FriendlyName] : string.Empty,
                        subBlocks.ContainsKey(SelfestExtendedNamesSubblockId.DetailedResponseDescription) ? subBlocks[SelfestExtendedNamesSubblockId.DetailedResponseDescription] : string.Empty,
                        string.Empty,
                        subBlocks.ContainsKey(SelfestExtendedNamesSubblockId.MethodDescription) ? subBlocks[SelfestExtendedNamesSubblockId.MethodDescription] : string.Empty,
                        subBlocks.ContainsKey(SelfestExtendedNamesSubblockId.DefinitionDescription) ? subBlocks[SelfestExtendedNamesSubblockId.DefinitionDescription] : string.Empty);
                }
                else
                {
                    throw new DracoException(string.Format("Failed to read sub-blocks from response, selftest ID: {0}", testId));
                }
            }
            catch (Exception e)
            {
                throw new DracoException(e.Message);
            }
            finally
            {
                if (dracoMessaging != null)
                {
                    dracoMessaging.Release();
                }
            }
        }

        /// <summary>
        /// Reads two bytes as a big-endian unsigned value whatever the host byte order: bytes 0x01,
        /// 0x02 give 258 on any machine. Array.Copy throws when fewer than two bytes remain after
        /// position.
        /// </summary>
        private static ushort GetUInt16FromByteTable(byte[] byteData, int position)
        {
            var extTwoBytes = new byte[2];
            Array.Copy(byteData, position, extTwoBytes, 0, 2);

            if (BitConverter.IsLittleEndian)
            {
                // On little-endian hosts the pair is reversed so that BitConverter reads the first
                // byte as the high byte.
                Array.Reverse(extTwoBytes);
            }

            return BitConverter.ToUInt16(extTwoBytes, 0);
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // Package changes are not reported while tests run, so the view is not re-enabled in
            // the middle of a run.
            if (!this.testsRunning)
            {
                // TestRunning keeps its default of false, which matches the check just above.
                var eventArgs = new DracoSelftestStateEventArgs() { ProductConnected = this.draco.IsEndpointReady };

                this.OnDracoStateChanged(eventArgs);
            }
        }

        private void HandleDracoStateChanged(object sender, DeviceEndpointEventArgs<IDracoConnection> e)
        {
            // The event carries the running flag as it was before the reset below.
            var eventArgs = new DracoSelftestStateEventArgs() { ProductConnected = e.IsEndpointReady, TestRunning = this.testsRunning };

            this.OnDracoStateChanged(eventArgs);

            if (!e.IsEndpointReady)
            {
                // Clearing the flag on endpoint loss is what lets the worker's catch block mark
                // the interrupted test as not executed instead of failed.
                this.testsRunning = false;
            }
        }

        /// <summary>
        /// Argument packaging and calling of the test handler
        /// </summary>
        /// <param name="e">Event argument</param>
        private void OnTestStatusChanged(DracoSelftestTestStatusEventArgs e)
        {
            // The handler fires on whichever thread calls this, which during a run is the thread
            // executing RunTestsWorkItem.
            if (this.TestStatusChanged != null)
            {
                this.TestStatusChanged(this, e);
            }
        }

        private void OnDracoStateChanged(DracoSelftestStateEventArgs e)
        {
            if (this.DracoStateChanged != null)
            {
                this.DracoStateChanged(this, e);
            }
        }

        /// <summary>
        /// Worker thread method for running selected selftests
        /// </summary>
        /// <param name="testList">
        /// The list.
        /// </param>
        private void RunTestsWorkItem(object testList)
        {
            // The flag is set only once this method begins, not when RunTests queues it.
            this.testsRunning = true;
            IDracoIsiMessaging ttiMessagingInstance = null;
            try
            {
                // Get the list
                var tests = (List<SelftestInfo>)testList;

                // An empty list ends here; the finally still clears the flag, but no IsReady event
                // is raised.
                if (tests.Count == 0)
                {
                    return;
                }

                // Calculate maximum value
                int maximum = 0;
                int current = 0;

                foreach (SelftestInfo info in tests)
                {
                    if (info.ShouldExecuteNow)
                    {
                        maximum++;
                    }
                }

                // Exceptions from opening the messaging session are not caught in this method, but
                // the finally still clears the flag.
                ttiMessagingInstance = DracoIsiMessaging.CreateInstance(this.draco.GetEndpoint());
                ttiMessagingInstance.Initialize();

                // One args object is reused and changed for each notification, so a listener that
                // keeps the reference sees later values.
                var eventArgs = new DracoSelftestTestStatusEventArgs() { Max = maximum, IsReady = false };

                // Run all tests
                for (int i = 0; i < tests.Count; ++i)
                {
                    if (tests[i].ShouldExecuteNow)
                    {
                        current++;
                        SelftestInfo selectedTest = tests[i];
                        eventArgs.Current = current;

                        try
                        {
                            SelfTestResultCode extResult;
                            SelfTestResultCode result = this.RunSelfTest(ttiMessagingInstance, selectedTest.Id, out extResult);

                            // The extended code wins only when it differs from the main code and
                            // is not Passed. For example, Failed with extended NoSignal gives
                            // "Test failed: No signal.", and Failed with extended Passed gives
                            // "Test failed.".
                            if (extResult != result && extResult != SelfTestResultCode.Passed)
                            {
                                selectedTest.Result = GetErrorStringFromEnum(extResult);
                            }
                            else
                            {
                                selectedTest.Result = GetErrorStringFromEnum(result);
                            }

                            // test has been executed, does not need to be executed now
                            selectedTest.ShouldExecuteNow = false;
                            // Waits 200 ms before the next test, but only after a test that did
                            // not throw.
                            Thread.Sleep(200);
                        }
                        catch (DracoException ex)
                        {
                            // A flag still true means the device answered badly or not in time; a
                            // flag cleared by HandleDracoStateChanged means the connection went
                            // away in the middle of the test.
                            if (this.testsRunning)
                            {
                                selectedTest.Result = GetErrorStringFromEnum(SelfTestResultCode.Failed);
                                selectedTest.ResultHelp = ex.Message;
                            }
                            else
                            {
                                selectedTest.Result = GetErrorStringFromEnum(SelfTestResultCode.NotExecuted);
                                selectedTest.ResultHelp = string.Empty;
                            }
                        }

                        // Send event to ui when the test is done
                        this.OnTestStatusChanged(eventArgs);
                    }
                }

                // Every test in the list is reported, including ones not run in this pass, using
                // whatever Result text each already holds.
                this.ReportResult(tests);

                // The final event reuses the last Current value and marks the run as finished.
                eventArgs.IsReady = true;
                this.OnTestStatusChanged(eventArgs);
            }
            finally
            {
                // Clearing the flag here lets HandleDataPackageCurrentDataPackageChanged report
                // package changes again.
                this.testsRunning = false;
                if (ttiMessagingInstance != null)
                {
                    ttiMessagingInstance.Release();
                }
            }
        }

        /// <summary>
        /// Runs one test through the SelfTest library and returns its main code along with its
        /// sub-results. A null result, InvalidResponseParametersException and SelfTestException all
        /// become DracoException; other exception types pass through unchanged. The session is
        /// released on every path.
        /// </summary>
        private SelfTestResultCode RunDetailedTest(int testId, out List<int> extendedResult)
        {
            ISelfTest selfTest = null;

            try
            {
                selfTest = SelfTest.CreateInstance(this.draco.GetEndpoint());
                selfTest.Initialize();

                SelfTestDetailedResult detailedResult = selfTest.RunDetailedTest(testId);

                if (detailedResult != null)
                {
                    // The sub-results are copied into a new list, which ReadDetailedResult turns
                    // into hex bytes.
                    extendedResult = new List<int>(detailedResult.SubResultList);
                    return detailedResult.SelfTestResultCode;
                }
                else
                {
                    throw new DracoException(string.Format("Failed to read detailed selftest ID: {0}", testId));
                }
            }
            catch (InvalidResponseParametersException ex)
            {
                throw new DracoException(ex.Message);
            }
            catch (SelfTestException ex)
            {
                throw new DracoException(ex.Message);
            }
            finally
            {
                if (selfTest != null)
                {
                    selfTest.Release();
                }
            }
        }
    }
}
