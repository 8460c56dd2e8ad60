/*
 * Queries and runs built-in self tests on a connected unit through ISI request/response pairs on
 * one resource. CreateInstance builds the object, and Initialize fetches the messaging object that
 * every request needs, so it must be called before any query. GetSupportedSelfTests asks for the
 * test ids of one category and returns them as bytes. RunSelfTests sends one run request per id
 * and collects the result codes. Each reply is checked for response id, status byte and sub-block
 * layout; mismatches throw SelfTestException, and each public step and each single test run writes
 * its method name to the trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.SelfTests
{
    /// <summary>
    /// Provides access to ISI SELFTEST resource functions for UUT
    /// </summary>
    public class SelfTests
    {

        #region Subtypes

        /// <summary>
        /// The member's numeric value, from Listed = 0 up to BackGround = 4, is sent as the first
        /// byte of the list request.
        /// </summary>
        public enum SelfTest : byte
        {
            Listed,
            StartUp,
            Runtime,
            AllPossible,
            BackGround            
        }

        /// <summary>
        /// Result bytes from the unit are cast straight to this enum, so Ok = 0 through Executing =
        /// 14. A byte above 14 becomes an unnamed value, because the cast is not checked.
        /// </summary>
        public enum SelfTestResult : byte
        {
            Ok,
            Fail,
            Busy,
            NotExecuted,
            NotSupported,
            ShortCircuit,
            NoSignal,
            NoPower,
            WrongOrMissingId,
            NoSim,
            Minor,
            Severe,
            Fatal,
            Timeout,
            Executing
        }

        /// <summary>
        /// Message IDs for PP
        /// </summary>
        internal enum MessageId : byte
        {
            /// <summary>
            /// Both the list request and the run request expect a response id one higher than the
            /// request id.
            /// </summary>
            SelfTestListReq = 0x04,
            SelfTestListResp = 0x05,

            SelfTestRunReq = 0x00,
            SelfTestRunResp = 0x01,            
        }

        // Device resource types
        internal enum DeviceResource : byte
        {
            /// <summary>
            /// Every self-test request goes to this resource.
            /// </summary>
            Selftest = 0x35,
        }


        #endregion // Subtypes

        /// <summary>
        /// ISI messaging instance
        /// </summary>        
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// ISI connection instance
        /// </summary>
        private IDracoConnection connection;

        /// <summary>
        /// Default data service data transfer timeout.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Constructor
        /// </summary>
        private SelfTests(IDracoConnection connection)
        {
            // The messaging field stays null until Initialize is called.
            this.connection = connection;
        }

        /// <summary>
        /// Creates SelfTests instance
        /// </summary>
        public static SelfTests CreateInstance(IDracoConnection connection)
        {
            // The current method name is found through reflection and written to the trace.
            Tracer<SelfTests>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            return new SelfTests(connection);
        }

        /// <summary>
        /// Initializes instance.
        /// </summary>        
        public void Initialize()
        {
            Tracer<SelfTests>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            // This is an as cast: if the connection's messaging object is not an
            // IDracoIsiMessaging, messaging is null and later sends throw NullReferenceException.
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
        }

        //SELFTEST_LIST_REQ
        //SELFTEST_LIST_RESP

        /// <summary>
        /// Get list of supported self tests
        /// </summary>
        /// <param name="selfTest">Self test type</param>
        /// <returns>List of self test ids as byte stream</returns>
        public IEnumerable<byte> GetSupportedSelfTests(SelfTest selfTest)
        {
            Tracer<SelfTests>.WriteInformation(MethodInfo.GetCurrentMethod().Name);

            // The payload is the category byte followed by 0x00.
            var requestMessage = new IsiMessage
            {
                Resource = (byte)DeviceResource.Selftest,
                MessageId = (byte)MessageId.SelfTestListReq,
                IsiData = (new byte[]
                {
                    (byte)selfTest, 
                    0x00
                }).ToArray()
            };
            var responseMessage = this.messaging.SendAndReceive(requestMessage, this.defaultWaitTimeout);

            // Check message ID
            if (responseMessage[IsiMessage.MessageIdIndex] != (byte)MessageId.SelfTestListResp)
            {
                throw new SelfTestException("Unable to get self test list, wrong message id: got {0}, expected {1}",
                    responseMessage[IsiMessage.MessageIdIndex], (byte)MessageId.SelfTestListResp);
            }

            // The status byte and the sub-block count must both be present before they are read.
            if (responseMessage.IsiData.Count<byte>() < 2)
            {
                throw new SelfTestException("Unable to get self test list: not enough data returned: got {0}, expected more than {1}",
                    responseMessage.IsiData.Count<byte>(), 2);
            }

            // Check error code
            if (responseMessage.IsiData[0] != 0x00)
            {
                // A nonzero status byte fails the query without reporting its value.
                throw new SelfTestException("Unable to get self test list");
            }

            // Check number of sub blocks returned
            if (responseMessage.IsiData[1] != 0x01)
            {
                // A sub-block count other than one, whether zero or several, is treated as no
                // tests: a warning is traced and an empty array is returned instead of an
                // exception.
                Tracer<SelfTests>.WriteWarning("No self test subblocks returned");
                return new byte[0];
            }

            // Check sub block ID
            if (responseMessage.IsiData[2] != 0x00)
            {
                throw new SelfTestException("Unable to get self test list, wrong subblock id: got {0}, expected {1}",
                    responseMessage.IsiData[2], 0x00);
            }

            // Skipping the status and count bytes lets the parser see the sub-block from its id
            // byte onward.
            return ParseSelfTestList(responseMessage.IsiData.Skip<byte>(2));
        }

        private static IEnumerable<byte> ParseSelfTestList(IEnumerable<byte> selfTestList)
        {
            if (selfTestList.Count<byte>() < 2)
            {
                throw new SelfTestException("Unable to parse self test list, not enough data returned: got {0}, expected more than {1}",
                    selfTestList.Count<byte>(), 2);
            }

            // Offset 2 of the sub-block, which is response data byte 4, holds the number of test
            // ids that follow.
            byte length = selfTestList.ElementAt<byte>(2);

            // The sub-block must hold the four bytes before the ids plus the ids themselves; for a
            // length of 3, that is at least 7 bytes.
            if (selfTestList.Count<byte>() < length + 4)
            {
                throw new SelfTestException("Unable to parse self test list, not enough data returned: got {0}, expected more than {1}",
                    selfTestList.Count<byte>(), length + 4);
            }
            
            // This returns a deferred sequence of the ids starting at sub-block offset 4. For a
            // length of 3 it covers offsets 4, 5 and 6, which are response data bytes 6 to 8.
            return selfTestList.Skip<byte>(4).Take<byte>(length);
        }

        /// <summary>
        /// Run self tests
        /// </summary>
        /// <param name="selfTests">Self tests to run</param>
        /// <returns>Dictionary of self test tuples (id and result)</returns>
        public Dictionary<byte, SelfTestResult> RunSelfTests(IEnumerable<byte> selfTests)
        {
            Tracer<SelfTests>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            
            // The dictionary is keyed by test id, so a duplicate id is run again and its later
            // result overwrites the earlier one; an empty input returns an empty dictionary.
            Dictionary<byte,SelfTestResult> result = new Dictionary<byte,SelfTestResult>();

            // Tests run one after another, and an exception from any run leaves this method
            // without returning the results gathered so far.
            foreach (byte selftestId in selfTests)
            {
                result[selftestId] = RunSelfTest(selftestId);
            }

            return result;
        }

        //SELFTEST_RUN_REQ
        //SELFTEST_RUN_RESP

        /// <summary>
        /// Run single self test
        /// </summary>
        /// <param name="selfTestId">Self test id</param>
        /// <returns>Self test result</returns>
        private SelfTestResult RunSelfTest(byte selfTestId)
        {
            Tracer<SelfTests>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            // The run request is a fixed ten-byte payload in which only byte 6 varies.
            var requestData = new byte[] {
                    0x00, 0x01, 0x00, 0x08,
                    0x01, 0x00, 0x00, 0x00, 
                    0x00, 0x00                    
                };
            // For id 0x2A, the payload becomes 00 01 00 08 01 00 2A 00 00 00.
            requestData[6] = selfTestId;
            var requestMessage = new IsiMessage
            {
                Resource = (byte)DeviceResource.Selftest,
                MessageId = (byte)MessageId.SelfTestRunReq,
                IsiData = requestData.ToArray()
            };
            var responseMessage = this.messaging.SendAndReceive(requestMessage, this.defaultWaitTimeout);

            // Check message ID
            if (responseMessage[IsiMessage.MessageIdIndex] != (byte)MessageId.SelfTestRunResp)
            {
                throw new SelfTestException("Unable to run self test, wrong message id: got {0}, expected {1}",
                    responseMessage[IsiMessage.MessageIdIndex], (byte)MessageId.SelfTestRunResp);
            }

            // The status byte and the sub-block count must both be present.
            if (responseMessage.IsiData.Count<byte>() < 2)
            {
                throw new SelfTestException("Failed to run self test: not enough data returned: got {0}, expected more than {1}",
                    responseMessage.IsiData.Count<byte>(), 2);
            }

            // Check number of subblocks returned
            if (responseMessage.IsiData[1] == 0x00)
            {
                // No subblocks returned, results returned in status
                return (SelfTestResult)responseMessage.IsiData[0];
            }

            // More than one sub-block throws NotImplementedException rather than
            // SelfTestException, so this case is not written to the error trace by the exception
            // constructor.
            if (responseMessage.IsiData[1] > 1)
            {
                throw new NotImplementedException("Handling more than one self test result is not supported");
            }

            // Check sub block ID
            if (responseMessage.IsiData[2] != 0x01)
            {
                throw new SelfTestException("Unable to get self test result, wrong subblock id: got {0}, expected {1}",
                    responseMessage.IsiData[2], 0x01);
            }

            // The parser receives the sub-block starting at its id byte, which is response data
            // offset 2.
            return ParseSelfTestResult(responseMessage.IsiData.Skip(2));
        }

        private SelfTestResult ParseSelfTestResult(IEnumerable<byte> testResult)
        {
            // At least two bytes are needed before offset 1 is read.
            if (testResult.Count<byte>() < 2)
            {
                throw new SelfTestException("Unable to parse self test list, not enough data returned: got {0}, expected more than {1}",
                    testResult.Count<byte>(), 2);
            }

            // Offset 1 of the result sub-block must be 0x04; any other value throws.
            if (testResult.ElementAt<byte>(1) != 0x04)
            {
                throw new SelfTestException("Unable to parse self test result, not enough data returned: got {0}, expected more than {1}",
                    testResult.Count(), 4);
            }

            // The result code is sub-block offset 3, which is response data byte 5, cast unchecked
            // to SelfTestResult.
            return (SelfTestResult)testResult.ElementAt(3);
        }
    }
}
