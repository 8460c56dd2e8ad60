/*
 * Reads and changes a handset's operating state by exchanging request and response messages with
 * the device's Mtc resource over a Connection. DeviceStateQuery sends a query and turns the
 * two-byte reply into a State holding the current and target state. SetDeviceState sends a state
 * request, and a wrong reply id or a nonzero status byte becomes a ModeException. WaitForDevice
 * polls DeviceStateQuery until the current state equals the target, so the usual sequence is
 * SetDeviceState followed by WaitForDevice. Instances are created only through CreateInstance, and
 * every call shares the one connection held by the instance.
 */
using Nokia.Delta.Connectivity;
using Nokia.Delta.Diagnostics;
using System.Linq;
using System.Diagnostics;
using System;
using System.Reflection;

namespace Nokia.Delta.Mode
{
    /// <summary>
    /// Mode module class
    /// </summary>
    public class Mode
    {
        #region Nested Types

        #region Public

        /// <summary>
        /// Device states
        /// </summary>
        public enum DeviceState : byte
        {
            /// <summary>
            /// Off
            /// </summary>
            PowerOff = 0x00,

            /// <summary>
            /// Normal
            /// </summary>
            Normal = 0x01,

            /// <summary>
            /// Test
            /// </summary>
            Test = 0x04,

            /// <summary>
            /// Local
            /// </summary>
            Local = 0x05,

            /// <summary>
            /// Software power off
            /// </summary>
            TestServerShutdown = 0x06,

            /// <summary>
            /// Service mode that the product mode plug-in offers beside Normal.
            /// </summary>
            ServiceShort = 0x07,

            /// <summary>
            /// RF in-active
            /// </summary>
            RfInactive = 0x0A,

            /// <summary>
            /// Direct flash mode
            /// </summary>
            ExposeFlashPort = 0x0B,

            /// <summary>
            /// Devices reset
            /// </summary>
            Reset = 0x0C,
        }

        #endregion

        #region Internal

        /// <summary>
        /// This is the resource byte placed in every request the class sends.
        /// </summary>
        internal enum DeviceResource : byte
        {
            Mtc = 0x15,
        }

        /// <summary>
        /// Each request id is paired with the reply id the code checks for: 0x01 expects 0x64 when
        /// setting state, and 0x02 expects 0x65 when querying.
        /// </summary>
        internal enum MessageId : byte
        {
            MtcStateReq = 0x01,
            MtcStateResp = 0x64,

            MtcStateQueryReq = 0x02,
            MtcStateQueryResp = 0x65
        }

        #endregion

        #endregion

        #region Private

        /// <summary>
        /// Connection
        /// </summary>
        private Connection connection;

        /// <summary>
        /// Default timeout
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        #endregion

        #region Public

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection">Device connection</param>
        private Mode(Connection connection)
        {
            // No null check is made here, so a null connection only fails once the first request
            // is sent.
            this.connection = connection;
        }

        /// <summary>
        /// Creates Mode module instance
        /// </summary>
        /// <param name="connection">Device connection</param>
        /// <returns>Instance of Mode module</returns>
        public static Mode CreateInstance(Connection connection)
        {
            return new Mode(connection);
        }

        /// <summary>
        /// Initialization for communication towards DIH
        /// </summary>
        public void Initialize()
        {
        }

        #endregion

        /// <summary>
        /// Reads device state
        /// </summary>
        /// <returns>Returns state</returns>
        public State DeviceStateQuery()
        {
            Tracer<Mode>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            // The query payload is two zero bytes. The reply carries the current state at index 0
            // and the target state at index 1.
            var isiData = new byte[]
                              {
                                  0x00,     // current state
                                  0x00      // target state
                              };

            var request = new IsiMessage
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcStateQueryReq,
                IsiData = isiData.ToArray()
            };

            // Blocks for at most the 5-second default timeout; what happens when it runs out is
            // decided inside SendAndReceive.
            var response = this.connection.SendAndReceive(request, this.defaultWaitTimeout);
            // The reply's message id must be the query response. Any other id raises a
            // ModeException that reports both the received and the expected id.
            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcStateQueryResp)
            {
                throw new ModeException(
                    "Device state query failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcStateQueryResp);
            }

            // The bytes are cast to DeviceState without a range check, so an undefined value such
            // as 0x07 becomes an unnamed enum value rather than an error.
            var state = new State()
            {
                CurrentState = (DeviceState)response.IsiData[0],
                TargetState = (DeviceState)response.IsiData[1]
            };

            return state;
        }

        /// <summary>
        /// Sets device state
        /// </summary>
        /// <param name="state">New state</param>
        public void SetDeviceState(DeviceState state)
        {
            // The first byte is the requested state, for example 0x04 for Test. The second byte is
            // always sent as zero.
            var isiData = new byte[]
                              {
                                  (byte) state, // New state
                                  0x00
                              };

            var request = new IsiMessage
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcStateReq,
                IsiData = isiData.ToArray()
            };

            var response = this.connection.SendAndReceive(request, this.defaultWaitTimeout);
            // Applies the same reply-id check as the query, this time against the set-state
            // response id.
            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcStateResp)
            {
                throw new ModeException(
                    "Device state set failed, wrong message id: got {0}, expected {1}", 
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcStateResp);
            }

            // The first reply byte is a status. Zero means the state change was accepted. Any
            // other value is thrown as a ModeException, with that value stored in StatusCode in
            // place of the default -1.
            if (response.IsiData[0] != 0)
            {
                var ex = new ModeException("Device state set failed, Error code: {0}", response.IsiData[0]);
                ex.StatusCode = response.IsiData[0];
                throw ex;
            }
        }

        /// <summary>
        /// Waits the device for specified time
        /// </summary>
        /// <param name="timeout">Wait time</param>
        public void WaitForDevice(TimeSpan timeout)
        {
            // The loop ends when the current state equals the target or when the timeout elapses.
            // The method returns normally only in the first case; a timeout raises a ModeException.
            Exception lastError = null;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            while (sw.Elapsed < timeout)
            {
                // Any exception from a query, whether a wrong reply id or a connection failure, is
                // caught, and the loop queries again at once with no delay.
                try
                {
                    // Check mode state 
                    State state = DeviceStateQuery();

                    // For example, after SetDeviceState(Test), a reply of current 0x01 and target
                    // 0x04 keeps the loop polling, while 0x04 and 0x04 ends the wait.
                    if (state.TargetState == state.CurrentState)
                    {
                        // Device in target state
                        return;
                    }
                }
                catch (Exception e)
                {
                    lastError = e;
                }
            }

            throw new ModeException(
                "Device did not reach target state within {0}: {1}",
                timeout,
                lastError != null ? lastError.Message : "state not reached");
        }
        #endregion
    }
}
