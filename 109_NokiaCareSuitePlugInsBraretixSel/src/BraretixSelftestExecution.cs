/*
 * Reads the list of care selftests from a connected device and runs single tests, writing each
 * test's result back onto its SelftestItem. ReadTests and RunTest each open their own ISI
 * connection through BraretixIsi, then create and initialize a selftest instance on it. In a
 * finally block they release the instance and dispose the connection. BraretixIsi must be set
 * before either call, and nothing else is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Nokia.CareSuite.PlugIns.BraretixSelftest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix;
using Nokia.Braretix.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    /// <summary>
    /// Encapsulates test execution and result reading.
    /// </summary>
    public class BraretixSelftestExecution
    {
        /// <summary>
        /// Gets or sets the BraretixIsi interface for this product plug-in.
        /// </summary>
        /// <value>The BraretixIsi interface.</value>
        public IBraretixIsi BraretixIsi { get; set; }

        /// <summary>
        /// Reads the tests from the device.
        /// </summary>
        /// <returns>List containing the tests.</returns>
        public ReadOnlyCollection<SelftestItem> ReadTests()
        {
            EnumSelfTestResultCode selfTestResult = default(EnumSelfTestResultCode);
            ConnectivityProvider connectivityProvider = null;
            IBraretixSelftest selftest = null;
            try
            {
                connectivityProvider = BraretixIsi.GetIsiConnectivity();

                selftest = Nokia.Braretix.Product.Selftest.BraretixSelftest.CreateInstance(connectivityProvider.Connection);
                selftest.Initialize();

                // IDs and names come back as two parallel arrays read with the same action, and
                // the loop below pairs them by position: the nth name goes with the nth ID.
                Array testIDs = selftest.ReadTestIDs(EnumSelfTestAction.eSelfTestActionCareTests, out selfTestResult);
                Array testNames = selftest.ReadTestNames(EnumSelfTestAction.eSelfTestActionCareTests, out selfTestResult);

                // The ID enumerator is advanced once per name, before any skip, so both sequences
                // stay in step. Casting Current to int unboxes each ID, so the elements must be
                // boxed ints.
                IEnumerator idEnumerator = testIDs.GetEnumerator();
                var selftestResultItems = new List<SelftestItem>(testNames.Length);
                foreach (string testName in testNames)
                {
                    idEnumerator.MoveNext();

                    // Either condition alone excludes the test, so a matching ID drops the item
                    // whatever its name is.
                    if (testName.Equals("ST_CAMERA_FLASH_GSM_TX_POWER_TEST") ||
                        (int)idEnumerator.Current == 112)
                    {
                        // Selftest for the camera flash is not called from here but from "Prerequisite checks"
                        continue;
                    }

                    var selftestResultItem = new SelftestItem();
                    selftestResultItem.ResultIcon = Resources.step_default;
                    selftestResultItem.SelftestName = testName;
                    selftestResultItem.SelftestNumber = (int)idEnumerator.Current;
                    selftestResultItems.Add(selftestResultItem);
                }

                return selftestResultItems.AsReadOnly();
            }
            finally
            {
                // The selftest instance is released before its connection is disposed. Both are
                // null-checked because either creation step may have thrown.
                if (selftest != null)
                {
                    selftest.Release();
                }

                if (connectivityProvider != null)
                {
                    // An InvalidOperationException from Dispose is replaced by one carrying the
                    // ConnectionCouldNotOpen text. Because it is thrown from finally, it also
                    // takes the place of any exception already leaving the try block.
                    try
                    {
                        connectivityProvider.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        throw new InvalidOperationException(Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the specified test.
        /// </summary>
        /// <param name="selftestItem">Item to call when getting results for a test.</param>
        public void RunTest(SelftestItem selftestItem)
        {
            ConnectivityProvider connectivityProvider = null;
            IBraretixSelftest selftest = null;
            try
            {
                // Each test opens and closes its own connection, so a run over several items
                // connects once per item.
                connectivityProvider = BraretixIsi.GetIsiConnectivity();
                selftest = Nokia.Braretix.Product.Selftest.BraretixSelftest.CreateInstance(connectivityProvider.Connection);
                selftest.Initialize();

                // The result is stored on the caller's item itself, so the same object in the
                // model's SelftestItems shows it when the view refreshes.
                selftestItem.ExtendedResult = selftest.ReadExtDetailedTestResults(
                    selftestItem.SelftestNumber,
                    true);

                selftestItem.Description = selftest.ReadSelftestDescription(selftestItem.SelftestNumber);

                // Only eSelfTestResultCodeOk gives the ok icon; every other code shows the nok
                // icon.
                if (selftestItem.ExtendedResult.SelfTestResult == EnumSelfTestResultCode.eSelfTestResultCodeOk)
                {
                    selftestItem.ResultIcon = Resources.step_ok;
                }
                else
                {
                    selftestItem.ResultIcon = Resources.step_nok;
                }
            }
            finally
            {
                if (selftest != null)
                {
                    selftest.Release();
                }

                if (connectivityProvider != null)
                {
                    try
                    {
                        connectivityProvider.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        throw new InvalidOperationException(Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }
    }
}
