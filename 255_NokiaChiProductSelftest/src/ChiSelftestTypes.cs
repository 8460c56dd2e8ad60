using System;
using System.Globalization;

namespace Nokia.Chi.Product.Selftest
{
    /// <summary>
    /// Created from device (id, name)(eg data:320, Co.energy.level)
    /// Adds presently friendly name, verbose description and methodDescription
    /// at PC side
    /// </summary>
    public class SelftestDescription
    {
        /// <summary>
        /// id of the test from device
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// name of the test from device
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// name of the test at PC side
        /// </summary>
        public string FriendlyName { get; set; }
        /// <summary>
        /// verbose description at pc side
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// method description at pc side
        /// </summary>
        public string MethodDescription { get; set; }
        /// <summary>
        /// Name for the extended data of selftest
        /// </summary>
        public string DetailedDataDescription { get; set; }

        /// <summary>
        /// Constructor for serializer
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
        /// constructs object from parameters
        /// </summary>
        public SelftestDescription(int id, string name, string friendlyName, string description, string methodDescription, string DetailedDataDescription)
            : this()
        {
            this.Id = id;
            this.Name = name;
            FriendlyName = friendlyName;
            Description = description;
            this.MethodDescription = methodDescription;
            this.DetailedDataDescription = DetailedDataDescription;
        }
    }

    /// <summary>
    /// selftest item with execution info (pass/fail and result description)
    /// and runtime object information
    /// </summary>
    public class SelftestItem : SelftestDescription
    {
        ///<summary> Can executed </summary>
        public bool Execute { get; set; }
        /// <summary> executed result</summary>
        public EnumSelfTestResultCode Result { get; set; }

        /// <summary> Extended data from selftest. Formatted as collection of data arrays.</summary>
        public System.Collections.Generic.List<ExtDataItems> extendedResultData { get; set; }

        /// <summary> Execution timestamp </summary>
        public int ExecutionTime { get; set; }

        /// <summary>
        /// Empty constructor
        /// </summary>
        public SelftestItem()
        {
            DetailedDataDescription = string.Empty;
        }

        /// <summary>
        /// Constructor for secondary usage
        /// </summary>
        public SelftestItem(int id,
            string name,
            bool execute,
            string description)
            : this()
        {
            this.Id = id;
            this.Name = name;
            this.Execute = execute;
            this.Description = description;
            this.DetailedDataDescription = string.Empty;
        }

        /// <summary>
        /// constructor from another item
        /// </summary>
        public SelftestItem(SelftestDescription item, bool execute)
        {
            Id = item.Id;
            Name = item.Name;
            FriendlyName = item.FriendlyName;
            Description = item.Description;
            MethodDescription = item.MethodDescription;
            DetailedDataDescription = item.DetailedDataDescription;
            Execute = execute;
        }

        /// <summary>
        /// Override the default ToString method for use in list boxes
        /// </summary>
        public override System.String ToString()
        {
            return string.Format("{0}:{1}", Id.ToString(CultureInfo.InvariantCulture), Name);
        }
    }

    /// <summary>
    /// This enum type defines test execution options, this is plateform independent.
    /// </summary>
    [Serializable()] public enum EnumSelfTestAction
    {
        /// <summary>
        /// User Runnable test - Listed tests
        /// </summary>
        eSelfTestActionListedTests = 0,
        /// <summary>
        /// Field Service Test - Startup Tests
        /// </summary>
        eSelfTestActionStartupTests = 1,
        /// <summary>
        /// User Runnable Tests - All tests run on background
        /// </summary>
        eSelfTestActionRuntimeTests = 2,
        /// <summary>
        /// MES Test - All possible tests
        /// </summary>
        eSelfTestActionAllPossibleTests = 3,
        /// <summary>
        /// UsedOnlyInConformanceTesting.used for ready only and to test the system resilience   
        /// </summary>
        eSelfTestActionBackgroundTests = 4,
        /// <summary>
        /// FST test action type
        /// Used by rapu only 
        /// </summary>
        eSelfTestActionCareTests = 0x80,
        /// <summary>
        /// No action chosen: the readers return an empty list without asking the phone.
        /// </summary>
        eSelfTestActionNotDefined = 0xFF
    };

    /// <summary>
    /// This enum type defines test result codes, this is plateform independent.
    /// </summary>
    public enum EnumSelfTestResultCode
    {
        //keep eSelfTestResultCodeOk and ePST_ResultCode_Executing values,
        //these codes are values of response byte sent by AFM tests act. At 
        //present ePST_ResultCode_Ok and ePST_ResultCode_Executing are used in
        //code blocks.

        /// <summary>
        /// Test passed.
        /// </summary>
        eSelfTestResultCodeOk = 0x00,
        /// <summary>
        /// Test failed, but number of failures not exceeded.
        /// </summary>
        eSelfTestResultCodeFail = 0x01,
        /// <summary>
        /// Test executing.
        /// </summary>
        eSelfTestResultCodeBusy = 0x02,
        /// <summary>
        /// Test not executed, i.e. blocked.
        /// </summary>
        eSelfTestResultCodeNotExecuted = 0x03,
        /// <summary>
        /// Test not supported, i.e. testing not possible due to other test failure or warning.
        /// </summary>
        eSelfTestResultCodeNotSupported = 0x04,
        /// <summary>
        /// Test failed: Short circuit.
        /// </summary>
        eSelfTestResultCodeShortCircuit = 0x05,
        /// <summary>
        /// Test failed: No signal.
        /// </summary>
        eSelfTestResultCodeNoSignal = 0x06,
        /// <summary>
        /// Test failed: No power.
        /// </summary>
        eSelfTestResultCodeNoPower = 0x07,
        /// <summary>
		/// Test blocked: ID missing or wrong.
        /// </summary>
		eSelfTestResultCodeWrongOrMissingID = 0x08,
		/// <summary>
		/// Test blocked: SIM missing.
		/// </summary>
		eSelfTestResultCodeNoSim = 0x09,
		/// <summary>
		/// Test failed: Minor.
		/// </summary>
		eSelfTestResultCodeMinor = 0x0A,
        /// <summary>
		/// Test failed: Severe.
		/// </summary>
		eSelfTestResultCodeSevere = 0x0B,
		/// <summary>
        /// Test failed: Fatal.
        /// </summary>
        eSelfTestResultCodeFatal = 0x0C,
        ///<summary>
        ///Test command have been timeout in terms of current resolution.
        /// </summary>
        eSelfTestResultCodeTimeout = 0x0d,
        /// <summary>
        /// Test executing
        /// These values are used in service aspect.
        /// </summary>
        eSelfTestResultCodeExecuting = 0x0E,
        /// <summary>
        /// Result undefined
        /// These values are used in service aspect.
        /// </summary>
        eSelfTestResultCodeResultUndef = 0xFF,
    };

    /// <summary>
    /// Bundle for selftest detail data
    /// </summary>
    public struct ExtDataItems
    {
        public string detailDataString;
        public System.Collections.Generic.List<System.Array> detailedDataValues;
    }

    /// <summary>
    /// This plateform independent interface offers methods to accessing
    /// service aspect selftest
    /// </summary>
    public interface IChiSelftest :  IInitializable, IReleasable
    {
        /// <summary>
        /// The operation may take very long time and
        /// hence the timeout must be configurable.
        /// </summary>
        long ConfigureTimeout { get; set; }

        /// <summary>
        ///  Spesific Response timeout for Selftest command, when using dubug mode, which might take longer than normally. 
        /// This timeout property is eg. for small size projects, needed for 46 seconds of WiFi-selftest which may come back at SBI layer
        /// to single failure. When the root-cause of timeout is found out, the rootcause is eliminated and default 
        /// for this selftest timeout is extended.
        /// </summary>
        System.TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// Self test name reader - listed
        /// </summary>
        System.Array ReadListedTestNames(int[] SelftesIDs, out EnumSelfTestResultCode peResult);
        /// <summary>
        /// Self test result reader - listed
        /// </summary>
        System.Array ReadListedTestResult(int[] SelftesIDs, out EnumSelfTestResultCode peResult);
        /// <summary>
        /// self test id reader
        /// </summary>
        System.Array ReadTestIDs(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult);
        /// <summary>
        /// self test name reader
        /// </summary>
        System.Array ReadTestNames(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult);
        /// <summary>
        /// self test result reader
        /// </summary>
        System.Array ReadTestResults(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult);
        /// <summary>
        /// self test execution
        /// </summary>
        System.Array RunDetailedTest(long lIndex, out EnumSelfTestResultCode peResult);
        
        /// <summary>
        /// Reads the detailed test result for fst related test item.
        /// </summary>
        ExtendedResultList ReadExtDetailedTestResults(int stID, bool executeTest);
        /// <summary>
        /// self test execution - listed
        /// </summary>
        EnumSelfTestResultCode StartListedTests(System.Array vaIDs);
        /// <summary>
        /// Self test execution
        /// </summary>
        EnumSelfTestResultCode StartTests(EnumSelfTestAction eAction);
        /// <summary>
        /// Self test waiting
        /// </summary>
        System.Array WaitTestResults(out EnumSelfTestResultCode peResult);

        SelftestCollection ReadPreDefinedSelftestInfo();
        SelftestDescription ReadSelftestDescription(int stID);
    }
}
