using System;
using System.Collections.Generic;
using System.IO;

using Nokia.Braretix.Logger;
using Nokia.Braretix.Common;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.TestCase;
using Nokia.Fuse;
using Nokia.RD.MessageAPI.Selftest.Tables;
using Nokia.RD.ErrorAnalysisTool.CachedTables.DBTransactionOperations;
using Nokia.Marvin.Utilities;



namespace Nokia.Braretix.Product.Selftest
{
    /// <summary>
    /// Marked serializable so an action value can be carried in serialized requests. The care bit
    /// 0x80 is meant to be ORed with one of the lower codes, e.g. startup care tests are 0x80 |
    /// 0x01 = 0x81, which is not a named member.
    /// </summary>
    [System.Serializable()]

    public enum EnumSelfTestAction
    {
        eSelfTestActionListedTests = 0x00, /**<Run the listed tests */
        eSelfTestActionStartupTests = 0x01, /**<Run tests which should run at startup time */
        eSelfTestActionRuntimeTests = 0x02, /**<Run tests which run at runtime */
        eSelfTestActionAllPossibleTests = 0x03, /**<Run all possible tests */
        eSelfTestActionBackgroundTests = 0x04, /**<Run background tests. These selftest should test resources or parts on the
                                                   HW which are also used by other test. Background test are not supposed to disturb other tests.*/
        eSelfTestActionCareTests = 0x80    /**<Running debug test for the CARE phase. Masked with the selftest action. */
    }

    /** Combined result of the selftest execution.*/
    public enum EnumSelfTestResultCode
    {
        eSelfTestResultCodeOk = 0x00,                   /**Selftest result is okay */
        eSelfTestResultCodeFail = 0x01,                       /**<Standard fail result */
        eSelfTestResultCodeBusy = 0x02,                      /**<Selftest is busy. Can not execute the test. Should be stored until the end of the test execution*/
        eSelfTestResultCodeNotExecuted = 0x03,               /**<Some modules on a HW-product are defined 'not assembled' for the selftest execution.*/
        eSelfTestResultCodeNotSupported = 0x04,              /**<Test case is available, but HW is missing*/
        eSelfTestResultCodeShortCircuit = 0x05,              /**<Failure due to a HW short circuit */
        eSelfTestResultCodeNoSignal = 0x06,                  /**<Failure due to a missing Signal at the interface.*/
        eSelfTestResultCodeNoPower = 0x07,                   /**Failure due to missing power supply*/
        eSelfTestResultCodeWrongOrMissingID = 0x08,          /**<Wrong or missing id detected*/
        eSelfTestResultCodeNoSim = 0x09,                     /**<A test fail of the uicc can occure when the SIM is inserted in the wrong slot */
        eSelfTestResultCodeMinor = 0x0A,                     /**<Minor failure detected*/
        eSelfTestResultCodeSevere = 0x0B,                    /**<Severe failure detected*/
        eSelfTestResultCodeFatal = 0x0C,                       /**<Fatal failure detected*/
        eSelfTestResultCodeTimeout = 0x0D,                   /**<The test result returned with a timeout */
        eSelfTestResultCodeExecuting = 0x0E,                 /**<The test is executing (Only used with non-blocking execution calls)*/
        /// <summary>
        /// 0xFF sits outside the 0x00..0x0E range so a result that could not be read is never
        /// confused with a real test outcome.
        /// </summary>
        eSelfTestResultCodeResultUndef = 0xFF                /**<Undefined or couldn't read result error-code.*/
    }

    #region Selftest Result 

    /// <summary>
    /// Holds the detailed result of one selftest. extendedResultData stays null until it is
    /// assigned.
    /// </summary>
    public class ExtendedResultList
    {
        private int _stID;
        private EnumSelfTestResultCode _stResult;
        private List<ExtDataItems> dataItems;

        public int selftestID
        {
            get
            {
                return _stID;
            }
            set
            {
                _stID = value;
            }
        }
        public EnumSelfTestResultCode SelfTestResult
        {
            get
            {
                return _stResult;
            }
            set
            {
                _stResult = value;
            }
        }
        public List<ExtDataItems> extendedResultData
        {
            get
            {
                return dataItems;
            }
            set
            {
                dataItems = value;
            }
        }
    }

    #endregion

    #region SelftestDescription
    ////////////////////////////////////////////////////////////////////////////
    /// Selftestdescription Class
    ////////////////////////////////////////////////////////////////////////////
    public class SelftestDescription
    {
        private int _id;
        private string _name;
        private string _friendlyname;
        private string _description;
        private string _methoddescription;
        private string _detaileddatadescription;

        public int Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string FriendlyName { get => _friendlyname; set => _friendlyname = value; }
        public string Description { get => _description; set => _description = value; }
        public string MethodDescription { get => _methoddescription; set => _methoddescription = value; }
        public string DetailedDataDescription { get => _detaileddatadescription; set => _detaileddatadescription = value; }

        /// <summary>
        /// Strings start out empty rather than null so the report writer can print them directly.
        /// Passing null to the other constructor still stores null.
        /// </summary>
        public SelftestDescription()
        {
            Name = string.Empty;
            FriendlyName = string.Empty;
            Description = string.Empty;
            MethodDescription = string.Empty;
            DetailedDataDescription = string.Empty;
        }
        /// <summary>
        /// Chains to this() first, so any argument given overwrites the empty defaults.
        /// </summary>
        public SelftestDescription(int id, string name, string friendlyName, string description, string methodDescription, string DetailedDataDescription) : this()
        {
            Id = id;
            Name = name;
            FriendlyName = friendlyName;
            Description = description;
            MethodDescription = methodDescription;
            this.DetailedDataDescription = DetailedDataDescription;
        }
    }
    #endregion

    #region Selftest Item
    ////////////////////////////////////////////////////////////////////////////
    /// SelftestItem Class
    ////////////////////////////////////////////////////////////////////////////
    public class SelftestItem : SelftestDescription
    {
        private bool _execute;
        private EnumSelfTestResultCode _result;
        private List<ExtDataItems> _extendedData;
        private int _executionTime;

        public bool Execute { get => _execute; set => _execute = value; }
        public EnumSelfTestResultCode Result { get => _result; set => _result = value; }
        public List<ExtDataItems> extendedResultData { get => _extendedData; set => _extendedData = value; }
        public int ExecutionTime {get => _executionTime;set => _executionTime = value;}

        public SelftestItem() : base()
        {
            DetailedDataDescription = string.Empty;
        }
        /// <summary>
        /// Id and Name are set through base only for readability; these are the same properties the
        /// derived class sees.
        /// </summary>
        public SelftestItem(int id, string name, bool execute, string description) : this()
        {
            base.Id = id;
            base.Name = name;
            Execute = execute;
            Description = description;
            DetailedDataDescription = string.Empty;
        }
        /// <summary>
        /// Copies every description field. Result, extendedResultData and ExecutionTime keep their
        /// defaults: Ok, null and 0.
        /// </summary>
        public SelftestItem(SelftestDescription item, bool execute) : base()
        {
            base.Id = item.Id;
            base.Name = item.Name;
            base.FriendlyName = item.FriendlyName;
            base.Description = item.Description;
            base.MethodDescription = item.MethodDescription;
            base.DetailedDataDescription = item.DetailedDataDescription;
            Execute = execute;
        }

        /// <summary>
        /// Invariant culture keeps the id free of culture-specific digits, e.g. id 12 and name
        /// "Audio" give "12:Audio".
        /// </summary>
        public override string ToString()
        {
            string resultString = String.Format("{0}:{1}",
                   Id.ToString(System.Globalization.CultureInfo.InvariantCulture), Name);
            return resultString;
        }
    };
    #endregion

    #region Selftest Collection

    ////////////////////////////////////////////////////////////////////////////
    /// SelftestCollection Class
    ////////////////////////////////////////////////////////////////////////////
    public class SelftestCollection : List<SelftestItem>
    {
        /// <summary>
        /// The writer lives in a field so the catch block in SelftestReportDataManager can dispose
        /// whatever was opened.
        /// </summary>
        System.IO.StreamWriter file;
        private enum TestedStatus
        {
            NOT_TESTED = 0,
            PASS = 1,
            FAIL = 2
        }

        /// <summary>
        /// Only builds the item. The caller still has to Add it to the collection.
        /// </summary>
        public SelftestItem SelftestInit(int id, string name, bool execute, string description)
        {
            SelftestItem st = new SelftestItem();
            st.Id = id;
            st.Name = name;            
            st.Execute = execute;
            st.Description = description;
            return st;
        }

        /// <summary>
        /// Returns the first item with this id. It throws KeyNotFoundException instead of returning
        /// null, so callers never have to check for null.
        /// </summary>
        public SelftestItem GetSelftestById(int id)
        {
            SelftestItem match = null;
            foreach (SelftestItem candidate in this)
                if (candidate.Id == id)
                {
                    match = candidate;
                    break;
                }
            if (match == null)
                throw new KeyNotFoundException("The key " + id + " does not exist");
            return match;
        }

        /// <summary>
        /// Gives the zero-based position of the first match, e.g. ids {7, 3, 9} and id 9 give 2. An
        /// id that is not present throws instead of returning -1.
        /// </summary>
        public int GetSelftestCollectionIndexById(int id)
        {
            SelftestItem match = null;
            int index = 0;
            foreach (SelftestItem candidate in this)
            {
                if (candidate.Id == id)
                {
                    match = candidate;
                    break;
                }
                else
                    index++;
            }

            if (match == null)
                throw new KeyNotFoundException("The key " + id + " does not exist");
            return index;
        }

        /// <summary>
        /// No break here, so every item sharing the id is updated and the last one is returned.
        /// </summary>
        public SelftestItem UpdateSelftestById(int id, bool execute)
        {
            SelftestItem match = null;
            foreach (SelftestItem candidate in this)
                if (candidate.Id == id)
                {
                    candidate.Execute = execute;
                    match = candidate;
                }
            if (match == null)
                throw new KeyNotFoundException("The key " + id + " does not exist");
            return match;
        }

        /// <summary>
        /// Like the bool overload, this changes every duplicate and returns the last one.
        /// </summary>
        public SelftestItem UpdateSelftestById(int id, string desription)
        {
            SelftestItem match = null;
            foreach (SelftestItem candidate in this)
                if (candidate.Id == id)
                {
                    candidate.Description = desription;
                    match = candidate;
                }
            if (match == null)
                throw new KeyNotFoundException("The key " + id + " does not exist");
            return match;
        }

        /// <summary>
        /// Stops at the first match, so only one duplicate receives the result. detailedResultText
        /// is not stored anywhere.
        /// </summary>
        public SelftestItem UpdateSelftestById(int id, EnumSelfTestResultCode result, string detailedResultText, List<ExtDataItems> extendedResultData, int executionTime)
        {
            SelftestItem match = null;
            foreach (SelftestItem candidate in this)
            {
                if (candidate.Id == id)
                {
                    candidate.Result = result;
                    candidate.extendedResultData = extendedResultData;
                    candidate.ExecutionTime = executionTime;
                    match = candidate;
                    break;
                }
            }
            if (match == null)
                throw new KeyNotFoundException("The key " + id + " does not exist");
            return match;
        }


        /// <summary>
        /// Writes a semicolon-separated text report. It returns 0 on success and 1 on any
        /// exception, which is printed to the console. A partly written file is left behind when an
        /// exception occurs.
        /// </summary>
        public int SelftestReportDataManager(string productName, string SWVersion, string HwId, string logname, bool summaryOnly)
        {
            try
            {
                // The log name gets ".txt" appended, and an existing file with that name is
                // overwritten.
                file = new System.IO.StreamWriter(logname + ".txt");

                file.WriteLine("Product;{0};", productName);
                SWVersion = SWVersion.Replace("\r\n", String.Empty);
                SWVersion = SWVersion.Replace("\r", String.Empty);
                file.WriteLine("Release; {0};", SWVersion);
                file.WriteLine("HW;{0};", HwId);
                // DateTime.Now is formatted with the current culture, so the report text depends
                // on the machine's settings.
                file.WriteLine("Date;Chi manual test:{0};", DateTime.Now);
                file.WriteLine("Selftest report: total number of selftests: {0}", this.Count);
                // When summaryOnly is true, this loop writes only the SUMMARY line of each test.
                foreach (SelftestItem selftest in this)
                {
                    // Ok maps to PASS. NotSupported and NotExecuted map to NOT_TESTED. Every other
                    // code maps to FAIL, including Busy, Executing, Timeout and ResultUndef.
                    TestedStatus testedStatus = TestedStatus.NOT_TESTED;

                    if (selftest.Result == EnumSelfTestResultCode.eSelfTestResultCodeOk)
                        testedStatus = TestedStatus.PASS;
                    else if ((selftest.Result == EnumSelfTestResultCode.eSelfTestResultCodeNotSupported) ||
                             (selftest.Result == EnumSelfTestResultCode.eSelfTestResultCodeNotExecuted))
                        testedStatus = TestedStatus.NOT_TESTED;
                    else
                        testedStatus = TestedStatus.FAIL;

                    if (!summaryOnly)
                    {
                        file.WriteLine("ST ID:0x{0:X}, Name: {1}, Status: {2}, Execution Time: {3}ms", selftest.Id, selftest.Name, selftest.Result, selftest.ExecutionTime);
                        file.WriteLine("\tSelftest Friendly name:{0}", selftest.FriendlyName);
                        file.WriteLine("\tDescription:{0}", selftest.Description);
                        file.WriteLine("\tMethod:{0}", selftest.MethodDescription);
                        file.WriteLine("\tDetailed data description:{0}", selftest.DetailedDataDescription);
                        // A null extendedResultData is treated as an empty list.
                        foreach (ExtDataItems edv in selftest.extendedResultData ?? new List<ExtDataItems>())
                        {
                            file.WriteLine("\tDetailed text:{0}", edv.detailDataString);
                            file.Write("\tDetailed data:");
                            int index = 0;
                            // Each array becomes one comma-separated line, e.g. {1, 2, 3} gives
                            // "1,2,3" and then a line break. An empty array writes nothing.
                            foreach (System.Array o in edv.detailedDataValues)
                            {
                                for (int i = 0; i < o.Length; i++)
                                {
                                    // GetValue boxes each element, so arrays of any element type
                                    // can be printed.
                                    file.Write("{0}", o.GetValue(i));
                                    if (i < (o.Length - 1))
                                        file.Write(",");
                                    else
                                        file.Write("\r\n");
                                }
                                index++;
                                if (index < edv.detailedDataValues.Count)
                                    file.Write("; ");
                            }
                        }
                        file.Write("\r\n");
                    }
                    // The id is printed in upper-case hex, e.g. id 26 gives "0X1A".
                    file.WriteLine("SUMMARY;{0}(0X{1:X});{2};\r\n", selftest.Name, selftest.Id, (testedStatus).ToString());
                }
                // Disposing flushes the buffered text. Without it the file could stay incomplete
                // and locked.
                file.Dispose();
                return 0;
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception received: " + exc);
                // The field may still be null if the StreamWriter constructor threw before the
                // first assignment.
                if (file != null)
                    file.Dispose();
                return 1;
            }
        }

    }


    #endregion
    ////////////////////////////////////////////////////////////////////////////
    /// _IBraretixSelftest Interface
    ////////////////////////////////////////////////////////////////////////////
    public struct ExtDataItems
    {
        public string detailDataString;
        public List<System.Array> detailedDataValues;
    }

    /// <summary>
    /// A device connection implements this through IInitializable and IReleasable. The selftest
    /// calls are presumably valid only between initialisation and release.
    /// </summary>
    public interface IBraretixSelftest : IInitializable, IReleasable
    {
        /**
         * Gets/sets the device config timeout. Needed for Windows Mobile.
         * Needed for all Symbian based platorms, which are connected via Cable currently!
         * Will set timeout value for all configure operations (Windows Mobile 
         * is the only OS based on .NET technology).
         * On Symbian, for config CmdIds, which are defined with TIMEOUT_CONFIGURE(SADecoding table 4024),
         * this timeout value [in ms] will be used.
         * 
         */
        long ConfigureTimeout { get; set; }

        /**
         * Response timeout is used for st_ct_get_test_names_list (30sec default)
         * and for st_c_start_listed_tests(60sec default) operations
         */
        TimeSpan ResponseTimeout { get; set; }
        /**Reads the names of all available tests for the action specified.
         * 
         * eAction constrains the collection of tests for which the name should be returned.
         * The result of the operation is the collection of the test names (and some metadata) itself and the
         * peResult. Note that if using the operation with other actions the result code is always
         * eSelfTestResultCodeNotSupported and the collection is empty.
         * 
         */
        System.Array ReadListedTestNames(int[] SelftesIDs, out EnumSelfTestResultCode peResult);

        /**Reads the ID's of the listed test, in order to speed up communication when
         * starting listed tests.
         * Further, reads the names of all available tests for the action specified.
         * 
         * SelftesIDs contains the Ids of all those selftest which should be started.
         * The result of the operation is the collection of the test Id's and the
         * peResult. Note that if using the operation with other actions the result code is always
         * eSelfTestResultCodeNotSupported and the collection is empty.
         * 
         */
        System.Array ReadListedTestResult(int[] SelftesIDs, out EnumSelfTestResultCode peResult);

        /**Read the identifiers of the tests corresponding to the action value (specified by eAction)
         * 
         * The result of the operation is the array of test identifiers and the peResult.
         * Note that if an error occurs during the operation the array is empty and the
         * peResult value is set to the error code.
         * 
         */
        System.Array ReadTestIDs(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult);

        /**Reads the names of selftests, corresponding to the action (EnumSelfTestAction)
         * 
         * The result of the operation is the collection of the test names and some further
         * information and the peResult. Note that if using the operation with other
         * actions the result code is always eSelfTestResultCodeNotSupported and the
         * collection is empty.
         * 
         */
        System.Array ReadTestNames(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult);

        /**Reads the test results of the recently executed tests.
         * 
         * eAction constrains the set of test, corresponding to the results read.
         * The result of the operation is the collection of the test results, the
         * peResult shall contain the combined result (numerical). Note that if using
         * the operation with other actions the result code is always eSelfTestResultCodeNotSupported
         * and the collection is empty. Using eSelfTestActionAllPossibleTests as
         * an action makes only sense if the callee caches previously read test
         * results.
         * 
         */
        System.Array ReadTestResults(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult);

        /**This is a blocking call, which runs a test and reads the completed results, with a single operation.
         * It takes about 30+'testduration' seconds to return data.
         * 
         * E.g. AccessoryDetection  0,5-15 sec
         */
        System.Array RunDetailedTest(long lIndex, out EnumSelfTestResultCode peResult);

        /// <summary>
        /// executeTest chooses between running the test before reading and reading an existing
        /// result. Which one applies depends on the implementation.
        /// </summary>
        ExtendedResultList ReadExtDetailedTestResults(int stID, bool executeTest);

        /**Starts the listed tests for execution,
         * The function is done with executving listed tests when the return code is not eSelfTestResultCodeExecuting.
         * The caller should then call ReadTestResults with eAction element of eSelfTestActionListedTests,
         * to receive the result values.
         * 
         * vaIDs include a list of identifiers. All their respective tests are executed. vaIDs
         * is an array, the underlying type of which should be uint8 or unspecified .
         */
        EnumSelfTestResultCode StartListedTests(System.Array vaIDs);

        /**Starts executing the tests corresponding to eAction for execution,
         * The function is done with executving tests when the return code is not eSelfTestResultCodeExecuting.
         * 
         * The caller should then call ReadTestResults with eAction element of 0x3,
         * to receive the result values.
         * 
         * To read the results the call uses the action eSelfTestActionAllPossibleTests,
         * because starting is not constrained to a specific action.
         */
        EnumSelfTestResultCode StartTests(EnumSelfTestAction eAction);

        /** Waits until executing selftests are finished.
         * 
         * The result of the operation is the result of the preceeding selftest execution
         * started with StartTests, or StartListedTests. The result is reported in the
         * peResult parameter.
         * If called without any previous JStartLisedTests/StartTests/RunDetailedTest it returns
         * value() property object with type number and value eSelfTestResultCodeBusy. 
         */
        System.Array WaitTestResults(out EnumSelfTestResultCode peResult);

        /// <summary>
        /// Returns the tests the connection knows in advance, as a collection the report writer
        /// above can use directly.
        /// </summary>
        SelftestCollection ReadPreDefinedSelftestInfo();

        SelftestDescription ReadSelftestDescription(int stID);

        PingStatus st_ping_testdaemon_req();
    }
}
