/*
 * Stand-in for the self tests of the Draco (Quasar) libraries: the tests that the phone runs on
 * itself. The simulated phone lists its tests in draco.selftests as comma separated
 * id:name:result entries (result a SelfTestResultCode name, e.g. "3:Display:Passed").
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FuseLib;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;

namespace Nokia.Draco.Quasar.DeviceTests.SelfTests
{
    /// <summary>
    /// Results of a self test, in the order of the phone's result codes.
    /// </summary>
    public enum SelfTestResultCode
    {
        Passed,
        Failed,
        DeviceBusy,
        NotExecuted,
        NotSupported,
        ShortCircuit,
        NoSignal,
        NoPower,
        WrongOrMissingMmcId,
        NoSimCard,
        MinorFailure,
        SevereFailure,
        FatalFailure,
        Timeout,
    }

    /// <summary>
    /// The result of a self test with its sub results.
    /// </summary>
    public class SelfTestDetailedResult
    {
        public SelfTestDetailedResult(SelfTestResultCode selfTestResultCode, IEnumerable<int> subResultList)
        {
            this.SelfTestResultCode = selfTestResultCode;
            this.SubResultList = new ReadOnlyCollection<int>(subResultList.ToList());
        }

        public SelfTestResultCode SelfTestResultCode { get; private set; }

        public ReadOnlyCollection<int> SubResultList { get; private set; }
    }

    /// <summary>
    /// Self tests of the phone.
    /// </summary>
    public interface ISelfTest : IInitializable, IReleasable
    {
        ReadOnlyCollection<int> ReadAllPossibleTestIds();

        Dictionary<int, string> ReadAllPossibleTestNames();

        Dictionary<int, string> ReadListedTestNames(ReadOnlyCollection<int> testIds);

        SelfTestDetailedResult RunDetailedTest(int testId);
    }

    /// <summary>
    /// Self tests of a Draco phone.
    /// </summary>
    public class SelfTest : DeviceTest, ISelfTest
    {
        private SelfTest(IDracoConnection connection)
            : base(connection)
        {
        }

        public static ISelfTest CreateInstance(IDracoConnection connection)
        {
            return new SelfTest(connection);
        }

        public ReadOnlyCollection<int> ReadAllPossibleTestIds()
        {
            return this.Tests().Select(test => int.Parse(test[0])).ToList().AsReadOnly();
        }

        public Dictionary<int, string> ReadAllPossibleTestNames()
        {
            return this.Tests().ToDictionary(test => int.Parse(test[0]), test => test[1]);
        }

        public Dictionary<int, string> ReadListedTestNames(ReadOnlyCollection<int> testIds)
        {
            return this.ReadAllPossibleTestNames().Where(test => testIds.Contains(test.Key)).ToDictionary(test => test.Key, test => test.Value);
        }

        public SelfTestDetailedResult RunDetailedTest(int testId)
        {
            string[] test = this.Tests().FirstOrDefault(entry => int.Parse(entry[0]) == testId);
            if (test == null)
            {
                throw new InvalidResponseParametersException("The phone has no self test " + testId + ".");
            }

            var result = (SelfTestResultCode)Enum.Parse(typeof(SelfTestResultCode), test[2], true);
            return new SelfTestDetailedResult(result, result == SelfTestResultCode.Passed ? new int[0] : new[] { (int)result });
        }

        private IEnumerable<string[]> Tests()
        {
            this.EnsureConnected();
            return StandInPhone.Get("draco.selftests", string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split(':').Select(part => part.Trim()).ToArray())
                .ToList();
        }
    }
}
