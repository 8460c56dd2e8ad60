/*
 * Frames payloads for the phone and reassembles its replies over an IDracoIsiMessaging channel.
 * Send cuts data into chunks of at most MaxPacketSize bytes, puts an 8-byte header of checksum,
 * type and total length in front of each chunk, and pads the result with zeros to FrameLength.
 * Incoming messages arrive through the ReceivedIndication event, whose handler appends their bytes
 * to a shared buffer and signals an AutoResetEvent. Receive waits on that event until a full frame
 * is buffered, then consumes one frame, checks its header and returns the payload. One of the
 * Initialize overloads must run before Send or Receive, because both read Settings; Uninitialize
 * detaches the event handler.
 */
namespace Nokia.Draco.Valnelio.Protocol332
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using Connectivity.Messaging;
    using Diagnostics;
    using Fuse;
    using Fuse.Messages;

    /// <summary>
    /// Protocol 3.32 
    /// </summary>
    internal class Protocol332
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Protocol332(IDracoIsiMessaging messaging)
        {
            // The buffer can hold bytes from several incoming messages at once; each Receive call
            // removes exactly one frame length, so any surplus stays for the next call.
            response = new List<byte>();
            responseReceived = new AutoResetEvent(false);
            this.messaging = messaging;
            // Subscribing here means bytes are collected from construction onward, even before
            // Initialize, until Uninitialize unsubscribes.
            this.messaging.ReceivedIndication += OnReceivedMessageEvent;
            Settings = null;
        }

        /// <summary>
        /// Initializes settings
        /// </summary>
        /// <param name="capabilities">Capabilities</param>
        /// <param name="extCapabilities">Extenced Capabilities</param>
        /// <param name="communicationTimeout">communication timeout</param>
        public void Initialize(Capabilities capabilities, ExtCapabilities extCapabilities, int communicationTimeout)
        {
            if (capabilities == null || extCapabilities == null)
            {
                throw new ArgumentException("Given parameters are invalid");
            }
            
            Settings = new Protocol332Settings();
            Settings.Capabilities = capabilities;
            Settings.ExtCapabilities = extCapabilities;
            Settings.CommunicationTimeout = communicationTimeout;
            // Example: PackageSize 8 gives MaxPacketSize 8192 and FrameLength 8200, the payload
            // plus the 8-byte header. Every frame sent is padded to that length, and Receive waits
            // until that many bytes are buffered.
            Settings.MaxPacketSize = Settings.Capabilities.PackageSize * 1024;           
            Settings.FrameLength = Settings.MaxPacketSize + (int)ProtocolHeader.StructSize;
        }

        /// <summary>
        /// Initializes the default settings
        /// </summary>
        /// <param name="commTimeout">Communication timeout in ms</param>
        public void Initialize(int commTimeout)
        {
            // Keeps all the defaults from Protocol332Settings and replaces only the timeout.
            Settings = new Protocol332Settings();
            Settings.CommunicationTimeout = commTimeout;
        }

        /// <summary>
        /// Initializes with predefined settings
        /// </summary>
        /// <param name="settings">Protocol3.32 settings</param>
        public void Initialize(Protocol332Settings settings)
        {
            // The settings object is used as given, so its MaxPacketSize and FrameLength are not
            // recomputed from its Capabilities.
            Settings = settings;
        }
        
        /// <summary>
        /// Gets or sets the protocol settings.
        /// </summary>                         
        public Protocol332Settings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Gets or sets the communication timeout value in milliseconds
        /// </summary>
        public int CommunicationTimeout
        {
            get
            {
                if (Settings == null)
                {
                    Tracer<Protocol332>.WriteError("Protocol is not initialized.");
                    throw new InvalidOperationException("Protocol is not initialized.");
                }

                return Settings.CommunicationTimeout;
            }

            set
            {
                if (Settings == null)
                {
                    Tracer<Protocol332>.WriteError("Protocol is not initialized.");
                    throw new InvalidOperationException("Protocol is not initialized.");
                }

                Settings.CommunicationTimeout = value;
            }
        }

        /// <summary>
        /// Sends a message to the phone
        /// </summary>
        /// <param name="packageType">type of the package</param>
        /// <param name="data">sent data</param>
        public void Send(PackageType packageType, IEnumerable<byte> data)
        {
            Tracer<Protocol332>.WriteInformation("Sending {0} package type", packageType.ToString());

            int packageLength;
            // data.Count() is evaluated again on each pass, so an enumerable that is not a
            // collection is enumerated many times. With empty data the loop body never runs and
            // nothing is sent. Example: 5000 bytes with MaxPacketSize 2048 go out as frames
            // carrying 2048, 2048 and 904 payload bytes.
            for (int dataSent = 0; dataSent < data.Count(); dataSent += packageLength)
            {
                ProtocolHeader header = new ProtocolHeader();
                header.Type = (ushort)packageType;
                // Every frame from one call carries the same header, with Length and CheckSum
                // taken over all of the data rather than over the chunk in that frame.
                header.Length = (uint)data.Count(); // length of the whole data
                int checkSum;

                if (packageType == PackageType.ReqFlashWriteBlock &&
                    Settings.Capabilities.SkipWrPackCrc == 1)
                {
                    // When SkipWrPackCrc is 1, write-block frames carry a zero checksum.
                    header.CheckSum = 0;
                }
                else
                {
                    // Example: for data bytes 1, 2 and 3 the checksum is the numeric package type
                    // plus 3 plus 6, and the cast keeps only the low 16 bits.
                    checkSum = (int)packageType + data.Count() + data.Sum(b => b);
                    header.CheckSum = (ushort)checkSum;
                }
                
                // The header bytes come first, laid out by ProtocolHeader.Value as checksum, type
                // and length in the machine's byte order.
                List<byte> package = new List<byte>(header.Value);

                if (data.Count() - dataSent > Settings.MaxPacketSize)
                {
                    package.AddRange(data.Skip(dataSent).Take(Settings.MaxPacketSize));
                    packageLength = Settings.MaxPacketSize;
                }
                else
                {
                    package.AddRange(data.Skip(dataSent));
                    packageLength = data.Count() - dataSent;
                }

                // Traces at most the first 150 bytes of the frame, together with its full byte
                // count.
                if (package.Count > 150)
                {
                    Tracer<Protocol332>.WriteVerbose("Sending 150/{0} bytes: {1}", 
                                        package.Count,
                                        BitConverter.ToString(package.Take(150).ToArray()));
                    }
                else
                {
                    Tracer<Protocol332>.WriteVerbose("Sending {0} bytes: {1}", package.Count,
                                            BitConverter.ToString(package.ToArray()));
                }

                package.AddRange(Enumerable.Repeat((byte)0, Settings.FrameLength - package.Count).ToList());
                // Padding to FrameLength was added just above, so each message handed to messaging
                // is exactly one frame long. A FuseException from the channel is rethrown as a
                // Protocol332Exception with the original as its inner exception.
                try
                {
                    messaging.Send(new RawMessage(package, false), new TimeSpan(0, 0, 0, 0, Settings.CommunicationTimeout));
                }
                catch (FuseException ex)
                {
                    throw new Protocol332Exception("Sending failed", ex);
                }
            }
        }

        /// <summary>
        /// Sends the given raw data.
        /// </summary>
        /// <param name="data">Data to be sent.</param>
        public void SendRaw(IEnumerable<byte> data)
        {
            try
            {
                // The data goes out as given, with no header, checksum or padding, and with the
                // same timeout as framed sends.
                messaging.Send(new RawMessage(data as IList<byte> ?? data.ToList(), false), new TimeSpan(0, 0, 0, 0, Settings.CommunicationTimeout));
            }
            catch (FuseException exception)
            {
                throw new Protocol332Exception("Sending raw data failed", exception);
            }
        }

        /// <summary>
        /// Receives a message from the phone
        /// </summary>
        /// <param name="packageType">package type</param>
        /// <param name="expectedResponseLength">Minimum length of the response</param>
        /// <returns>received data</returns>
        public byte[] Receive(PackageType packageType, int expectedResponseLength)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Each pass waits for one incoming message. The loop ends once the buffer holds at
            // least one full frame, or once the timeout has elapsed since the call began.
            while (response.Count < Settings.FrameLength)
            {
                // Each wait uses only the time remaining, so a series of messages cannot stretch
                // the total past CommunicationTimeout; for example, with a 5000 ms timeout and
                // 3200 ms elapsed, the next wait lasts at most 1800 ms. A wait that times out
                // throws, and the exception message includes up to 150 of the bytes buffered so
                // far.
                if (!responseReceived.WaitOne(Math.Max(0, Settings.CommunicationTimeout - (int)sw.ElapsedMilliseconds)))
                {
                    string msg;
                    lock (response)
                    {
                    if (response.Any() && response.Count > 150)
                    {
                        msg = string.Format("Got from phone until now 150/{0} bytes: {1}",
                                        response.Count,
                                        BitConverter.ToString(response.Take(150).ToArray()));
                    }
                    else if (!response.Any())
                    {
                        msg = string.Format("Got not messages from phone in specified time");
                    }
                    else
                    {
                        msg = string.Format("Got from phone until now {0} bytes: {1}",
                                        response.Count,
                                        BitConverter.ToString(response.ToArray()));
                    }
                    }

                    throw new Protocol332Exception(msg);
                }
            }

            List<byte> rawMessage;
            lock (response)
            {
            if (Settings.FrameLength > 150)
            {
                Tracer<Protocol332>.WriteVerbose("Received frame (150/{0}): {1}",
                                        Settings.FrameLength,
                                        BitConverter.ToString(response.Take(150).ToArray()));
                }
            else
            {
                Tracer<Protocol332>.WriteVerbose("Received frame {0}: {1}",
                                        Settings.FrameLength,
                                        BitConverter.ToString(response.ToArray()));
            }
           
            // Only the header and the expected payload bytes are kept for parsing, while the next
            // line discards the whole padded frame, so each call consumes exactly one frame from
            // the buffer. Example: expectedResponseLength 4 keeps 12 bytes of an 8200-byte frame.
            rawMessage = response.Take(expectedResponseLength + (int)ProtocolHeader.StructSize).ToList();
            response.RemoveRange(0, Settings.FrameLength);
            }

            if (rawMessage.Count > 150)
            {
                Tracer<Protocol332>.WriteVerbose("Received message: (150/{0}): {1}",
                                        rawMessage.Count,
                                        BitConverter.ToString(rawMessage.Take(150).ToArray()));
            }
            else
            {
                Tracer<Protocol332>.WriteVerbose("Received message: ({0}): {1}",
                                        rawMessage.Count,
                                        BitConverter.ToString(rawMessage.ToArray()));
            }

            ProtocolHeader header = new ProtocolHeader
                                        (rawMessage.Take((int)ProtocolHeader.StructSize).ToArray());

            // A mismatched type is fatal only for the response types listed in
            // VerifyReceivedPackageHeaderType; for any other type it is logged and parsing
            // continues.
            if (header.Type != (int)packageType)
            {
                VerifyReceivedPackageHeaderType(header);
            }

            // Rejects replies whose header claims fewer bytes than the caller needs. A longer
            // claim is accepted, but the payload is still limited to the bytes kept above.
            if (header.Length < expectedResponseLength)
            {
                throw new Protocol332Exception("Response length was smaller that expected");
            }

            List<byte> payload = rawMessage.Skip((int)ProtocolHeader.StructSize).Take((int)header.Length).ToList();
            // The checksum is checked only when ProtocolCrc is 0, using the same sum as Send but
            // over the received payload. The settings defaults set ProtocolCrc to 1, which skips
            // the check.
            if (Settings.Capabilities.ProtocolCrc == 0)
            {
                int checkSum = (int)((int)packageType + header.Length + payload.Sum(b => b));
                if (header.CheckSum != (ushort)checkSum)
                {
                    throw new Protocol332Exception("Repsonse checksum don't match.");
                }
            }

            return payload.ToArray();
        }

        /// <summary>
        /// Sends and receives a message to/from the phone
        /// </summary>
        /// <param name="packageType">package type</param>
        /// <param name="data">sent data</param>
        /// <param name="expectedResponseLength">Minimum length of the response</param>
        /// <returns>received data</returns>
        public byte[] SendAndReceive(PackageType packageType, IEnumerable<byte> data, int expectedResponseLength)
        {
            Send(packageType, data);
            return Receive(packageType, expectedResponseLength);
        }

        /// <summary>
        /// Unitialize member values
        /// </summary>
        public void Uninitialize()
        {
            Tracer<Protocol332>.WriteInformation("Uninitializing Protocol 3.32");
            messaging.ReceivedIndication -= OnReceivedMessageEvent;
            Settings = null;
        }

        /// <summary>
        /// Verifies received package header type
        /// </summary>
        /// <param name="header">Protocol332 header</param>
        private void VerifyReceivedPackageHeaderType(ProtocolHeader header)
        {
            Tracer<Protocol332>.WriteError("Received package with type {0}", ((PackageType)header.Type).ToString());

            // Error, OK, ping and Reserved17 replies throw; any other unexpected type only logs a
            // warning and returns.
            if (header.Type == (int)PackageType.RspError ||
                header.Type == (int)PackageType.RspOk ||
                header.Type == (int)PackageType.RspPingIsAlive ||
                header.Type == (int)PackageType.Reserved17)
            {
                throw new Protocol332Exception("Wrong package type received. " + ((PackageType)header.Type).ToString());
            }
            else
            {
                Tracer<Protocol332>.WriteInformation("Warning: Wrong package type received");
            }
        }

        /// <summary>
        /// Received message listener
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Received event args</param>
        private void OnReceivedMessageEvent(object sender, ReceivedEventArgs e)
        {
            // Runs on whatever thread the messaging channel raises its event on. A missing or
            // empty message throws from inside this event handler rather than reaching Receive.
            if (e.Message == null || !e.Message.Contents.Any())
            {
                throw new Protocol332Exception("There was no message content in received event");
            }

            lock (response)
            {
                response.AddRange(e.Message.Contents);
            }
            // Setting the AutoResetEvent releases one waiting Receive pass, which then checks the
            // buffer length again.
            responseReceived.Set();
        }

        private readonly IDracoIsiMessaging messaging;
        private readonly AutoResetEvent responseReceived;
        private readonly List<byte> response;
        private Protocol332Settings settings;

        /// <summary>
        /// Protocol header
        /// </summary>
        private class ProtocolHeader
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="data">raw data of the header</param>
            public ProtocolHeader(byte[] data)
            {
                // Reads the 8-byte header as checksum at offset 0, type at offset 2 and length at
                // offset 4, in the machine's byte order; data shorter than 8 bytes makes
                // BitConverter throw.
                CheckSum = BitConverter.ToUInt16(data, 0);
                Type = BitConverter.ToUInt16(data, 2);
                Length = BitConverter.ToUInt32(data, 4);
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public ProtocolHeader()
            {
            }

            /// <summary>
            /// Gets the Value.
            /// </summary>
            public byte[] Value
            {
                get
                {
                    // Writes the fields in the same order the byte-array constructor reads them,
                    // so a header built here parses back to the same three fields.
                    List<byte> value = new List<byte>(BitConverter.GetBytes(CheckSum));
                    value.AddRange(BitConverter.GetBytes(Type));
                    value.AddRange(BitConverter.GetBytes(Length));
                    return value.ToArray();
                }
            }

            /// <summary>
            /// Gets or sets the CheckSum.
            /// </summary>
            public ushort CheckSum
            {
                get { return checkSum; }
                set { checkSum = value; }
            }

            /// <summary>
            /// Gets or sets the Type.
            /// </summary>
            public ushort Type
            {
                get { return type; }
                set { type = value; }
            }

            /// <summary>
            /// Gets or sets the Length.
            /// </summary>
            public uint Length
            {
                get { return length; }
                set { length = value; }
            }
            /// <summary>
            /// size of the structure
            /// </summary>
            public const uint StructSize = 8;
            private ushort checkSum;
            private ushort type;
            private uint length;
        }
    }
}
