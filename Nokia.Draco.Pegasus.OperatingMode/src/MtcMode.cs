/*
 * Reads and changes the product mode of a Pegasus phone with PN_MTC ISI messages (resource 0x15)
 * over the ISI messaging of a Draco connection: MTC_STATE_QUERY_REQ (0x02) answers the current
 * and target state (its first two bytes), MTC_STATE_REQ (0x01) with the new state starts the
 * change; its answer carries a status byte first (0 = OK). Initialize must be called before any
 * other call.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.Pegasus.OperatingMode
{
    /// <summary>
    /// Product mode component of the device.
    /// </summary>
    public class MtcMode : IMtcMode
    {
        private const byte PnMtc = 0x15;
        private const byte MtcStateReq = 0x01;
        private const byte MtcStateQueryReq = 0x02;
        private const byte MtcStateResp = 0x64;
        private const byte MtcStateQueryResp = 0x65;

        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);
        private readonly TimeSpan onlinePollInterval = TimeSpan.FromMilliseconds(500);
        private readonly IDracoConnection connection;
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Initializes a new instance of the MtcMode class.
        /// </summary>
        /// <param name="connection">IDracoConnection instance.</param>
        protected MtcMode(IDracoConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates an MtcMode instance for the connection.
        /// </summary>
        /// <param name="connection">IDracoConnection instance.</param>
        /// <returns>An IMtcMode instance.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the connection is null.</exception>
        public static IMtcMode CreateInstance(IDracoConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new MtcMode(connection);
        }

        /// <summary>
        /// Takes the ISI messaging of the connection into use.
        /// </summary>
        public void Initialize()
        {
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            if (this.messaging == null)
            {
                throw new WrongConnectionTypeException("The connection has no ISI messaging.");
            }
        }

        /// <summary>
        /// Stops using the messaging of the connection; the connection owns it.
        /// </summary>
        public void Release()
        {
            this.messaging = null;
        }

        /// <summary>
        /// Reads the current state of the MTC.
        /// </summary>
        public ProductModeType ReadProductMode()
        {
            IsiMessage response = this.SendAndCheck(MtcStateQueryReq, new byte[] { 0x00, 0x00 }, MtcStateQueryResp);
            byte state = response[IsiMessage.FirstDataByteIndex];
            return Enum.IsDefined(typeof(ProductModeType), (int)state) ? (ProductModeType)state : ProductModeType.Unknown;
        }

        /// <summary>
        /// Sends the new state to the MTC.
        /// </summary>
        public void StartChangeMode(ProductModeType productModeType)
        {
            this.SendAndCheck(MtcStateReq, new byte[] { (byte)productModeType, 0x00 }, MtcStateResp);
        }

        /// <summary>
        /// Queries the state until the device answers, or throws a TimeoutException when the time runs out.
        /// </summary>
        public void WaitForOnline(TimeSpan timeout)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    this.ReadProductMode();
                    return;
                }
                catch (Exception exception)
                {
                    if (stopwatch.Elapsed >= timeout)
                    {
                        throw new TimeoutException("The device did not come online after the mode change.", exception);
                    }

                    Tracer<MtcMode>.WriteInformation("Waiting for the device: {0}", exception.Message);
                }

                Thread.Sleep(this.onlinePollInterval);
            }
        }

        private IsiMessage SendAndCheck(byte messageId, byte[] data, byte responseId)
        {
            if (this.messaging == null)
            {
                throw new InvalidOperationException("MtcMode is not initialized.");
            }

            IsiMessage request = new IsiMessage
            {
                Resource = PnMtc,
                MessageId = messageId,
                IsiData = data,
            };

            IsiMessage response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != responseId || (responseId == MtcStateResp && response[IsiMessage.FirstDataByteIndex] != 0x00))
            {
                throw new InvalidResponseException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid response from device, message 0x{0:X2}, status {1}",
                    response[IsiMessage.MessageIdIndex],
                    response[IsiMessage.FirstDataByteIndex]));
            }

            return response;
        }
    }
}
