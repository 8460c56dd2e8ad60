/*
 * Holds one self-test's ID, result code and extended data list as settable properties with no
 * checks; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace Nokia.Chi.Product.Selftest
{
    public class ExtendedResultList
    {
        private int _stID;
        private EnumSelfTestResultCode _stResult;
        private List<ExtDataItems> dataItems;

        public int selftestID { get { return _stID; } set { _stID = value; } }
        public EnumSelfTestResultCode SelfTestResult { get { return _stResult; } set { _stResult = value; } }
        /// <summary>
        /// Returns and stores the list reference itself, so changes made through it show up here.
        /// </summary>
        public List<ExtDataItems> extendedResultData { get { return dataItems; } set { dataItems = value; } }
    }
}
