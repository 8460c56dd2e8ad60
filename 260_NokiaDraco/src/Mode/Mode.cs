/*
 * Drives a connected phone's operating state over ISI messaging. Each public method builds a
 * two-byte payload, addresses it to a resource and a message id, sends it, and most of them then
 * check that the reply carries the matching response id before reading it. Instances come from
 * CreateInstance, and Initialize must run first so that the messaging field is set; until then
 * every request fails with a null reference. Each reply is awaited with a fixed five-second
 * timeout. WaitForDevice repeats DeviceStateQuery until the current and target states match or its
 * own timeout runs out.
 */
namespace Nokia.Draco.Mode
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Fuse.Messages;

    /// <summary>
    /// Represents a Mode object.
    /// </summary>
    public class Mode
    {
        private IDracoConnection connection;
        private IDracoIsiMessaging messaging;
        /// <summary>
        /// This timeout is used for every send and receive in the class and cannot be changed by
        /// callers.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Device states.
        /// </summary>
        public enum DeviceState : byte
        {
            /// <summary>
            /// Power off.
            /// </summary>
            PowerOff = 0x00,

            /// <summary>
            /// No state read.
            /// </summary>
            Unknown = 0xFF,

            /// <summary>
            /// Normal state.
            /// </summary>
            Normal = 0x01,

            /// <summary>
            /// Charging state.
            /// </summary>
            Charging = 0x02,

            /// <summary>
            /// Alarm state.
            /// </summary>
            Alarm = 0x03,

            /// <summary>
            /// Test state.
            /// </summary>
            Test = 0x04,

            /// <summary>
            /// Local state.
            /// </summary>
            Local = 0x05,

            /// <summary>
            /// Warranty state.
            /// </summary>
            Warranty = 0x06,

            /// <summary>
            /// Reliability state.
            /// </summary>
            Reliability = 0x07,

            /// <summary>
            /// Software download state.
            /// </summary>
            SoftwareDownload = 0x08,

            /// <summary>
            /// Selftest fail state.
            /// </summary>
            SelftestFail = 0x09,

            /// <summary>
            /// RF inactive state.
            /// </summary>
            RfInactive = 0x0A,

            /// <summary>
            /// ID write state.
            /// </summary>
            IdWrite = 0x0B,

            /// <summary>
            /// Discharging state.
            /// </summary>
            Discharging = 0x0C,

            /// <summary>
            /// Disk wipe state.
            /// </summary>
            DiskWipe = 0x0D,

            /// <summary>
            /// Software reset state.
            /// </summary>
            SwReset = 0x0E
        }

        /// <summary>
        /// Each request id has a paired response id that the matching method compares against the
        /// reply, for example MtcStateQueryReq 2 with MtcStateQueryResp 101.
        /// </summary>
        internal enum MessageId : byte
        {
            /// <summary>
            /// State query request.
            /// </summary>
            MtcStateQueryReq = 2,

            /// <summary>
            /// State query response.
            /// </summary>
            MtcStateQueryResp = 101,

            /// <summary>
            /// Power off request.
            /// </summary>
            MtcPowerOffReq = 3,

            /// <summary>
            /// Power off indication.
            /// </summary>
            MtcPowerOffResp = 102,

            /// <summary>
            /// State request.
            /// </summary>
            MtcStateReq = 1,

            /// <summary>
            /// State indication.
            /// </summary>
            MtcStateResp = 100,

            /// <summary>
            /// Reset generate request.
            /// </summary>
            MtcResetGenerateReq = 6,

            /// <summary>
            /// Reset generate response.
            /// </summary>
            MtcResetGenerateResp = 105,

            /// <summary>
            /// Sleep request.
            /// </summary>
            MtcSleepReq = 5,

            /// <summary>
            /// Sleep indication.
            /// </summary>
            MtcSleepResp = 104,

            /// <summary>
            /// Reboot request.
            /// </summary>
            AdlPhoneRebootReq = 4,

            /// <summary>
            /// Reboot response.
            /// </summary>
            AdlPhoneRebootResp = 36
        }

        /// <summary>
        /// The resource byte selects the service that receives the request: Mtc is used for the
        /// state, reset and sleep requests, and Adl only for the reboot request.
        /// </summary>
        internal enum DeviceResource : byte
        {
            /// <summary>
            /// Modem turn control.
            /// </summary>
            Mtc = 0x15,

            /// <summary>
            /// Administration functionality.
            /// </summary>
            Adl = 0x6F,
        }

        /// <summary>
        /// The connection is stored without being checked, so a null connection only shows up when
        /// Initialize calls GetMessaging.
        /// </summary>
        private Mode(IDracoConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates an instance of the <see cref="Mode"/> class.
        /// </summary>
        /// <param name="connection">The connection to Draco.</param>
        /// <returns>An instance of the <see cref="Mode"/> class.</returns>
        public static Mode CreateInstance(IDracoConnection connection)
        {
            return new Mode(connection);
        }

        /// <summary>
        /// Initializes the client.
        /// </summary>
        public void Initialize()
        {
            // The as-cast yields null when the returned messaging object does not implement
            // IDracoIsiMessaging, and the later sends then fail on a null reference.
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
        }

        /// <summary>
        /// Queries the current device state.
        /// </summary>
        /// <returns>Current device state.</returns>
        public State DeviceStateQuery()
        {
            // The query carries no arguments, so both payload bytes are zero.
            byte[] isiData = { 0x00, 0x00 };

            IsiMessage request = new IsiMessage()
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcStateQueryReq,
                IsiData = isiData.ToArray()
            };

            IsiMessage response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            // The reply id is read from the raw message at MessageIdIndex. Any other value, such
            // as 102 where 101 is expected, throws a ModeException that names both ids.
            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcStateQueryResp)
            {
                throw new ModeException(
                    "Device state query failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcStateQueryResp);
            }

            // The first payload byte is the current state and the second is the target state. They
            // are cast without range checks, so a reply of 0x01, 0x04 gives Normal and Test, while
            // an unknown byte gives an unnamed enum value.
            return new State() { CurrentState = (DeviceState)response.IsiData[0], TargetState = (DeviceState)response.IsiData[1] };
        }

        /// <summary>
        /// Sets device state.
        /// </summary>
        /// <param name="state">Target device state.</param>
        public void SetDeviceState(DeviceState state)
        {
            // The requested state goes in the first byte, followed by a zero byte.
            byte[] isiData = { (byte)state, 0x00 };

            IsiMessage request = new IsiMessage()
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcStateReq,
                IsiData = isiData.ToArray()
            };

            // Only the reply id is checked, and the reply payload is ignored, so success means the
            // request was answered, not that the state has changed.
            IsiMessage response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcStateResp)
            {
                throw new ModeException(
                    "Device state set failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcStateResp);
            }
        }

        /// <summary>
        /// Resets device to given device state.
        /// </summary>
        /// <param name="state">Device state to reset to.</param>
        /// <returns>Current device state.</returns>
        public State ResetDevice(DeviceState state)
        {
            // The layout differs from SetDeviceState: a fixed first byte comes before the
            // requested state, which goes second.
            byte[] isiData = { 0x08, (byte)state };

            IsiMessage request = new IsiMessage()
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcResetGenerateReq,
                IsiData = isiData.ToArray()
            };

            IsiMessage response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcResetGenerateResp)
            {
                throw new ModeException(
                    "Device reset failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcResetGenerateResp);
            }

            // The reset reply is decoded the same way as a state query, with the current state
            // first and the target state second.
            return new State { CurrentState = (DeviceState)response.IsiData[0], TargetState = (DeviceState)response.IsiData[1] };
        }

        /// <summary>
        /// Reboot the device.
        /// </summary>
        public void RebootDevice()
        {
            byte[] isiData = { 0x00, 0x00 };

            IsiMessage request = new IsiMessage()
            {
                Resource = (byte)DeviceResource.Adl,
                MessageId = (byte)MessageId.AdlPhoneRebootReq,
                IsiData = isiData.ToArray()
            };

            // Send waits for no reply and checks nothing, so this returns as soon as the request
            // is sent. Callers use WaitForDevice to find out when the phone has come back.
            this.messaging.Send(request, this.defaultWaitTimeout);
        }

        /// <summary>
        /// Sends a sleep request to the device.
        /// </summary>
        public void PowerOffDevice()
        {
            // Despite the method name, this sends the Mtc sleep request rather than
            // MtcPowerOffReq, with a fixed first payload byte and a zero byte.
            byte[] isiData = { 0x08, 0x00 };

            IsiMessage request = new IsiMessage()
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcSleepReq,
                IsiData = isiData.ToArray()
            };

            IsiMessage response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            // The error text repeats the reset wording, but this branch is reached when the sleep
            // reply id does not match.
            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcSleepResp)
            {
                throw new ModeException(
                    "Device reset failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcSleepResp);
            }
        }

        /// <summary>
        /// Waits for the device to boot to the target state.
        /// </summary>
        /// <param name="timeout">Amount of time to wait.</param>
        public void WaitForDevice(TimeSpan timeout)
        {
            // The loop polls with no delay between queries. Each query can block for up to five
            // seconds, so the total wait can exceed the timeout by nearly one query. A zero or
            // negative timeout sends no query at all.
            Stopwatch sw = new Stopwatch();

            sw.Start();
            while (sw.Elapsed < timeout)
            {
                // While the phone is rebooting, queries may time out or return other ids. Those
                // exceptions are swallowed so that polling carries on until the deadline.
                try
                {
                    State state = this.DeviceStateQuery();
                    // The state counts as settled once the target equals the current state. The
                    // method returns the same way after a timeout, so a caller that needs the
                    // outcome queries the state again afterwards.
                    if (state.TargetState == state.CurrentState)
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
