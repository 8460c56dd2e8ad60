namespace Nokia.Gamma.Mode
{
    using System;
    using System.Linq;
    using Nokia.Fuse;
    using Nokia.Fuse.Messages;
    using Nokia.Gamma.Connectivity;
    using Nokia.Gamma.Connectivity.Isi;
    using Nokia.Gamma.Diagnostics;

    /// <summary>
    /// Contains the functions of the device mode service.
    /// </summary>
    public class Mode
    {
        private const byte MtcFail = 0x01;
        private const byte MtcOk = 0x00;
        private readonly IGammaIsiConnectivity connection;
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Initializes a new instance of the Mode class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public Mode(IGammaIsiConnectivity connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Device resources
        /// </summary>
        internal enum DeviceResource : byte
        {
            /// <summary>
            /// Mtc
            /// </summary>
            Mtc = 0x15
        }

        /// <summary>
        /// Device states
        /// </summary>
        public enum DeviceState : byte
        {
            /// <summary>
            /// Mtc fastboot
            /// </summary>
            MtcFastboot = 0x0F,

            /// <summary>
            /// R&amp;D boot flag: the phone restarts into fastboot in R&amp;D mode.
            /// </summary>
            Rdboot = 0x10,

            /// <summary>
            /// Flag that disables the connection authentication after the restart.
            /// </summary>
            DisbConnAuth = 0x40
        }

        internal enum MessageId : byte
        {
            MtcStateReq = 0x01,
            MtcStateResp = 0x64
        }

        /// <summary>
        /// Request device state set.
        /// </summary>
        /// <param name="state">Device state</param>
        public void SetDeviceState(DeviceState state)
        {
            // The request data is the requested state byte followed by a zero byte; fastboot gives
            // 0x0F, 0x00.
            var isiData = new byte[] { (byte)state, 0x00 };
            var isiMessage = new IsiMessage
            {
                Resource = (byte)DeviceResource.Mtc,
                MessageId = (byte)MessageId.MtcStateReq,
                IsiData = isiData.ToArray()
            };

            // Blocks for up to five seconds; what happens when no reply arrives is left to the
            // connection.
            var response = this.connection.SendAndReceive(isiMessage, this.defaultWaitTimeout);
            // Checking the message id first keeps an unrelated reply's first byte from being read
            // as a status.
            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.MtcStateResp)
            {
                throw new ModeException(
                    "Device state set failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)MessageId.MtcStateResp);
            }

            // Only the first data byte is read as the status; an empty data payload would throw on
            // this index.
            var isiResponse = response.IsiData[0];
            switch (isiResponse)
            {
                // A failure status reports the constant 0x01 rather than reading it back from the
                // response.
                case MtcFail:
                    throw new ModeException("Device state set failed, wrong status id: got {0}, expected 0x00", MtcFail);
                case MtcOk:
                    break;
                // Any status other than 0x00 or 0x01 is also a failure, reported with the byte
                // actually received.
                default:
                    throw new ModeException(
                        "Device state set failed, wrong status id: got {0}, expected 0x00", 
                        response.IsiData[0]);
            }
        }
    }
}
