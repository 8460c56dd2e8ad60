/*
 * Stand-in for the self tests of the Product API (PAPI) of the Papi phones: the tests that the phone
 * lists, their names and results, answered from the simulated phone of STANDIN_PHONE (papi.selftests,
 * comma separated id:name:result entries with the result an EnumSelfTestResultCode name, e.g.
 * 1:Display:TA_SELFTEST_PASSED). Only the members that the code calls.
 */
namespace Nokia.ProductApi.HardwareTest
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    public enum EnumSelfTestAction
    {
        ALLLISTED_TEST = 0,
    }

    public enum EnumSelfTestResultCode
    {
        TA_SELFTEST_PASSED = 0,
        TA_SELFTEST_FAILED = 1,
        TA_TEST_BUSY = 2,
        TA_TEST_NOTRUNNED = 3,
        TA_TEST_NOTSUPPORTED = 4,
        TA_TEST_SHORTCIRCUIT = 5,
        TA_TEST_NOSIGNAL = 6,
        TA_TEST_NOPOWEN = 7,
        TA_TEST_WRONGID = 8,
        TA_TEST_NOSIM = 9,
        TA_TEST_MINORERROR = 10,
        TA_TEST_SEVERERROR = 11,
        TA_TEST_FATALERROR = 12,
        TA_TEST_TIMEOUT = 13,
    }

    public interface ISelfTest
    {
        /// <summary>Gets the timeout of a test run in milliseconds (index 0), which the caller may change.</summary>
        int[] Timeout { get; }

        object ReadTestIDs(EnumSelfTestAction action);

        object ReadTestNames(EnumSelfTestAction action);

        object ReadListedTestNames(int[] testIds);

        /// <summary>Runs the tests; one row per test: its id and its EnumSelfTestResultCode.</summary>
        object RunListedTests(int[] testIds);
    }

    public interface SelfTest : ISelfTest
    {
    }

    internal sealed partial class HardwareTestClass : SelfTest
    {
        /// <summary>HRESULT of the real library for a test id that the product doesn't list.</summary>
        private const int TestNotListed = unchecked((int)0x80070057);

        private readonly int[] selfTestTimeout = { 5000 };

        public SelfTest SelfTest
        {
            get { return this; }
        }

        public int[] Timeout
        {
            get { return this.selfTestTimeout; }
        }

        public object ReadTestIDs(EnumSelfTestAction action)
        {
            return this.SelfTests().Select(test => int.Parse(test[0], CultureInfo.InvariantCulture)).ToArray();
        }

        public object ReadTestNames(EnumSelfTestAction action)
        {
            return this.SelfTests().Select(test => test[1]).ToArray();
        }

        public object ReadListedTestNames(int[] testIds)
        {
            var tests = this.SelfTests();
            return testIds.Select(id => tests.Where(test => test[0] == id.ToString(CultureInfo.InvariantCulture)).Select(test => test[1]).FirstOrDefault() ?? string.Empty).ToArray();
        }

        public object RunListedTests(int[] testIds)
        {
            var tests = this.SelfTests();
            var results = new int[testIds.Length, 2];
            for (var i = 0; i < testIds.Length; i++)
            {
                var test = tests.FirstOrDefault(entry => entry[0] == testIds[i].ToString(CultureInfo.InvariantCulture));
                if (test == null)
                {
                    throw new COMException("The product has no self test " + testIds[i], TestNotListed);
                }

                results[i, 0] = testIds[i];
                results[i, 1] = (int)(EnumSelfTestResultCode)Enum.Parse(typeof(EnumSelfTestResultCode), test[2], true);
            }

            return results;
        }

        /// <summary>The phone's self tests as id, name and result.</summary>
        private string[][] SelfTests()
        {
            return (this.phone.Read("papi.selftests") ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split(':').Select(part => part.Trim()).ToArray())
                .ToArray();
        }
    }
}
