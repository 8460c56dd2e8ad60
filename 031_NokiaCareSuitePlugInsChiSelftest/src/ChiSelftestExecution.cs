/*
 * Turns the self-test interface into a list of SelftestItem entries and runs single entries
 * against it. ReadTests builds the list once from the interface's test ids and names. RunTest then
 * fills each entry with its extended result, its description and a pass or fail icon. Selftest
 * must be assigned before either method is called; only ReadTests checks for this.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.Chi.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public class ChiSelftestExecution
    {
        [CLSCompliant(false)]
        public IChiSelftest Selftest { get; set; }

        public ReadOnlyCollection<SelftestItem> ReadTests()
        {
            if (Selftest == null)
            {
                throw new InvalidOperationException("Cannot read self tests because Selftest reference is not initialized");
            }

            var resultCode = new EnumSelfTestResultCode();
            var selftestIds = Selftest.ReadTestIDs(EnumSelfTestAction.eSelfTestActionAllPossibleTests, out resultCode);
            var selftestNames = Selftest.ReadTestNames(EnumSelfTestAction.eSelfTestActionAllPossibleTests, out resultCode);

            // Names drive the loop and the id enumerator is advanced in step with them, so the nth
            // name is paired with the nth id. The two reads must therefore return the same order
            // and at least as many ids as names.
            System.Collections.IEnumerator selftestIdsEnumerator = selftestIds.GetEnumerator();
            var selftestItems = new List<SelftestItem>(selftestNames.Length);
            foreach (string selftestName in selftestNames)
            {
                selftestIdsEnumerator.MoveNext();

                // An entry is dropped if either its name matches this string or its id is 112; one
                // condition alone is enough. The id is still consumed, so the pairing stays
                // aligned.
                if (selftestName.Equals("ST_CAMERA_FLASH_GSM_TX_POWER_TEST") || (int) selftestIdsEnumerator.Current == 112)
                {
                    continue;
                }

                var selftestItem = new SelftestItem();
                // New entries start with the default icon, the same one ClearResults restores.
                selftestItem.ResultIcon = Properties.Resources.step_default;
                selftestItem.SelftestName = selftestName;
                selftestItem.SelftestNumber = (int) selftestIdsEnumerator.Current;
                selftestItems.Add(selftestItem);
            }
            
            return selftestItems.AsReadOnly();
        }

        public void RunTest(SelftestItem selftestItem)
        {
            selftestItem.ExtendedResult = Selftest.ReadExtDetailedTestResults(selftestItem.SelftestNumber, true);
            selftestItem.Description = Selftest.ReadSelftestDescription(selftestItem.SelftestNumber);
            // Every result code other than Ok, including any unknown value, gets the not-ok icon.
            if (selftestItem.ExtendedResult.SelfTestResult == EnumSelfTestResultCode.eSelfTestResultCodeOk)
            {
                selftestItem.ResultIcon = Properties.Resources.step_ok;
            }
            else
            {
                selftestItem.ResultIcon = Properties.Resources.step_nok;
            }
        }        
    }
}
