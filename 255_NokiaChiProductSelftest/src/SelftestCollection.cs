using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.Chi.Connectivity.Messaging.Payloads;
using System.IO;

namespace Nokia.Chi.Product.Selftest
{
    /// <summary>
    /// This is a simple container for SelftestItems
    /// </summary>
    public class SelftestCollection : List<SelftestItem>
    {
        enum TestedStatus { NOT_TESTED, PASS, FAIL };

        private StreamWriter file;

        /// <summary>
        /// Initializes a specific self-test instance. 
        /// </summary>
        /// <param name="id">Self-test id</param>
        /// <param name="name">Self-test name</param>
        /// <param name="execute">Flag indicating whether the test should be executed or not.
        /// When initializing the collection: if <code>true</code>, the test will be executed when running the SelfTest python.
        /// When receiving the collection: if <code>true</code>, the test should be executed when sending <code>ExecuteSelfTest</code> payload.</param>
        /// <param name="description">Self-test description</param>
        /// <returns>Initialized self-test</returns>
        public SelftestItem SelftestInit(int id, string name, bool execute, string description)
        {
            SelftestItem selftest = new SelftestItem();

            selftest.Id = id;
            selftest.Name = name;
            selftest.Execute = execute;
            selftest.Description = description;

            return selftest;
        }

        /// <summary>
        /// Gets the selftest item containing the given id.
        /// </summary>
        /// <param name="id">Self-test id</param>
        /// <returns>Self-test item</returns>
        public SelftestItem GetSelftestById(int id)
        {
            SelftestItem item = null;
            foreach (SelftestItem value in this)
            {
                if (value.Id.Equals(id))
                {
                    item = value;
                    break;
                }
            }

            if (item == null)
            {
                throw new KeyNotFoundException("The key " + id + " does not exist");
            }

            return item;
        }

        /// <summary>
        /// Gets the index in selftest collection of the selftest item containing the given id. For example, if given ID 
        /// was 0x50 and first test item would be that, this would return 0. 
        /// </summary>
        /// <param name="id">Self-test id</param>
        /// <returns>Index of self-test item in the selftest collection</returns>
        public int GetSelftestCollectionIndexById(int id)
        {
            SelftestItem item = null;
            int index = 0;
            foreach (SelftestItem value in this)
            {
                if (value.Id.Equals(id))
                {
                    item = value;
                    break;
                }
                index++;
            }

            if (item == null)
            {
                throw new KeyNotFoundException("The key " + id + " does not exist");
            }

            return index;
        }

        /// <summary>
        /// Updates the execute field for the selftest item containing a specific id.
        /// </summary>
        /// <param name="id">Self-test id</param>
        /// <param name="execute">Flag indicating whether the test should be executed or not</param>
        /// <returns>Updated self-test item</returns>
        public SelftestItem UpdateSelftestById(int id, bool execute)
        {
            SelftestItem item = null;

            foreach (SelftestItem value in this)
            {
                if (value.Id.Equals(id))
                {
                    value.Execute = execute;
                    item = value;
                }
            }

            if (item == null)
            {
                throw new KeyNotFoundException("The key " + id + " does not exist");
            }

            return item;
        }

        /// <summary>
        /// Updates the description field for the selftest item containing a specific id.
        /// </summary>
        /// <param name="id">Self-test id</param>
        /// <param name="desription">Self-test description</param>
        /// <returns>Updated self-test item</returns>
        public SelftestItem UpdateSelftestById(int id, string desription)
        {
            SelftestItem item = null;

            foreach (SelftestItem value in this)
            {
                if (value.Id.Equals(id))
                {
                    value.Description = desription;
                    item = value;
                }
            }

            if (item == null)
            {
                throw new KeyNotFoundException("The key " + id + " does not exist");
            }

            return item;
        }

        /// <summary>
        /// Updates self-test result fields for the selftest item containing a specific id.
        /// </summary>
        /// <param name="id">Self-test id</param>
        /// <param name="result">Result code of the test</param>
        /// <param name="detailedResultText">Detailed self-test result text</param>
        /// <param name="extendedResultData">Extended self-test result data</param>
        /// <param name="executionTime">Self-test execution time in milliseconds</param>
        /// <returns>Updated self-test item</returns>
        public SelftestItem UpdateSelftestById(int id,
            EnumSelfTestResultCode result,
            string detailedResultText,
            List<ExtDataItems> extendedResultData,
            int executionTime)
        {
            SelftestItem item = null;

            foreach (SelftestItem value in this)
            {
                if (value.Id.Equals(id))
                {
                    value.Result = result; /*This is the return result, PASS, FAIL, NOT_SUPPORTED etc.*/
                    value.extendedResultData = extendedResultData; /*This is optional data */
                    value.ExecutionTime = executionTime; /*The time in milliseconds that the selftest took*/
                    item = value;
                    break;
                }
            }
            if (item == null)
            {
                throw new KeyNotFoundException("The key " + id + " does not exist");
            }
            return item;
        }

        public int SelftestReportDataManager(string productName, string SWVersion, string HwId, string logname, bool summaryOnly)
        {
            try
            {
                TestedStatus isTested;
                file = new StreamWriter(logname + ".txt");
                file.WriteLine("Product;{0};", productName);
                SWVersion = SWVersion.Replace("\r", String.Empty);
                SWVersion = SWVersion.Replace("\n", String.Empty);
                file.WriteLine("Release; {0};", SWVersion);
                file.WriteLine("HW;{0};", HwId);
                file.WriteLine("Date;Chi manual test:{0};", DateTime.Now);
                file.WriteLine("Selftest report: total number of selftests: {0}", this.Count);
                foreach (SelftestItem item in this)
                {
                    /* Default value */
                    isTested = TestedStatus.NOT_TESTED;

                    if (item.Result == EnumSelfTestResultCode.eSelfTestResultCodeOk)
                    {
                        isTested = TestedStatus.PASS;
                    }
                    /* Not executed data to report */
                    else if (item.Result == EnumSelfTestResultCode.eSelfTestResultCodeNotSupported ||
                        item.Result == EnumSelfTestResultCode.eSelfTestResultCodeNotExecuted)
                    {
                        isTested = TestedStatus.NOT_TESTED;
                    }
                    else /* Everything else is a failure */
                    {
                        isTested = TestedStatus.FAIL;
                    }

                    if (!summaryOnly)
                    {
                        file.WriteLine("ST ID:0x{0:X}, Name: {1}, Status: {2}, Execution Time: {3}ms",
                                        item.Id, item.Name, item.Result, item.ExecutionTime);

                        file.WriteLine("\tSelftest Friendly name:{0}", item.FriendlyName);
                        file.WriteLine("\tDescription:{0}", item.Description);
                        file.WriteLine("\tMethod:{0}", item.MethodDescription);
                        file.WriteLine("\tDetailed data description:{0}", item.DetailedDataDescription);

                        foreach (ExtDataItems data in item.extendedResultData ?? new List<ExtDataItems>())
                        {
                            file.WriteLine("\tDetailed text:{0}", data.detailDataString);
                            file.Write("\tDetailed data:");

                            int detailedDataSetCount = 0;
                            foreach (Array detailedData in data.detailedDataValues)
                            {
                                for (int index = 0; index < detailedData.Length; ++index)
                                {
                                    file.Write("{0}", detailedData.GetValue(index));
                                    if (index < detailedData.Length - 1)
                                    {
                                        file.Write(",");
                                    }
                                    else
                                    {
                                        file.Write("\r\n");
                                    }
                                }
                                detailedDataSetCount++;
                                if (detailedDataSetCount < data.detailedDataValues.Count)
                                {
                                    file.Write("; ");
                                }
                            }
                        }
                        file.Write("\r\n");
                    }
                    file.WriteLine("SUMMARY;{0}(0X{1:X});{2};\r\n", item.Name, item.Id, isTested.ToString());
                }
                // Close off the file handle
                file.Dispose();
                return 0;

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception received: " + e);
                if (file != null)
                {
                    file.Dispose();
                }
                return 1;
            }
        }
    }
}
