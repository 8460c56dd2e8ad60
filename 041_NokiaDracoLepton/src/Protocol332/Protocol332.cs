/*
 * Frames byte packages for a device link, sends them over an ISI messaging channel and collects
 * the replies, each frame carrying an 8-byte header of checksum, type and length. One of the
 * Initialize overloads must run before any transfer, because Settings stays null until then and
 * sizes every frame. Send splits data into zero-padded frames of FrameLength bytes. Receive blocks
 * on an AutoResetEvent until the buffer shared with OnReceivedMessageEvent holds a full frame,
 * then removes that frame and checks it. The buffer is locked on every access because the event
 * handler runs on the messaging side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse.Messages;
using Nokia.Fuse;

namespace Nokia.Draco.Lepton.Protocol332
{
    /// <summary>
    /// Talks to the device through the given messaging channel, which it keeps until Uninitialize
    /// detaches the receive handler.
    /// </summary>
    internal class Protocol332
    {
        readonly IDracoIsiMessaging messaging;

        public Protocol332Settings Settings { get; set; }

        /// <summary>
        /// Reads or writes the timeout, in milliseconds, held in Settings, and throws
        /// InvalidOperationException before Initialize or after Uninitialize.
        /// </summary>
        public int CommunicationTimeout 
        {
            get
            {
                if (Settings == null)
                {
                    throw new InvalidOperationException("Protocol is not initialized.");
                }
                return Settings.CommunicationTimeout;
            }
            set
            {
                if (Settings == null)
                {
                    throw new InvalidOperationException("Protocol is not initialized.");
                }
                Settings.CommunicationTimeout = value;
            }
        }

        public Protocol332(IDracoIsiMessaging messaging)
        {
            response = new List<byte>();
            responseReceived = new AutoResetEvent(false);

            this.messaging = messaging;
            // The handler is attached at construction, so bytes arriving before Initialize are
            // already buffered and are counted by the next Receive.
            this.messaging.ReceivedIndication += this.OnReceivedMessageEvent;
            Settings = null;
        }

        public void Initialize(Capabilities capabilities, ExtCapabilities extCapabilities, int communicationTimeout)
        {
            if(capabilities == null || extCapabilities == null)
            {
                throw new ArgumentException("Given parameters are invalid");
            }

            Settings = new Protocol332Settings();

            Settings.Capabilities = capabilities;
            Settings.ExtCapabilities = extCapabilities;
            Settings.CommunicationTimeout = communicationTimeout;

            // PackageSize is in KiB: a PackageSize of 255 gives 255 * 1024 = 261120 payload bytes,
            // and adding the 8-byte header gives a FrameLength of 261128.
            Settings.MaxPacketSize = Settings.Capabilities.PackageSize*1024;
            Settings.FrameLength = Settings.MaxPacketSize + (int)ProtocolHeader.StructSize;
        }

        /// <summary>
        /// Uses the defaults from Protocol332Settings, where FrameLength equals MaxPacketSize with
        /// no header space added.
        /// </summary>
        public void Initialize(int commTimeout)
        {
            Settings = new Protocol332Settings();
            Settings.CommunicationTimeout = commTimeout;
        }

        /// <summary>
        /// Keeps the given object itself, so later changes made through this class also change the
        /// caller's settings.
        /// </summary>
        public void Initialize(Protocol332Settings settings)
        {
            Settings = settings;
        }

        /// <summary>
        /// Empty data sends nothing, because the loop runs only while bytes remain.
        /// </summary>
        public void Send(PackageType packageType, IEnumerable<byte> data)
        {
            Tracer<Protocol332>.WriteInformation("Sending {0} package type", packageType.ToString());

            int dataSent;
            for (int dataSentTotal = 0; dataSentTotal < data.Count(); dataSentTotal += dataSent)
            {
                var header = new ProtocolHeader();
                header.Type = (UInt16)packageType;
                // Length and checksum both cover the whole data sequence, so every chunk of a
                // multi-frame send carries the same header.
                header.Length = (UInt32)data.Count();
                if (packageType == PackageType.ReqFlashWriteBlock && Settings.Capabilities.SkipWrPackCrc == 1)
                {
                    header.CheckSum = 0;
                }
                else
                {
                    // Sum of type, byte count and byte values, truncated to 16 bits: type 5 with
                    // data {1, 2} gives 5 + 2 + 3 = 10.
                    var calculatedChecksum = (int)packageType + data.Count() + data.Sum(b => (int)b);
                    header.CheckSum = (UInt16)calculatedChecksum;
                }


                var package = new List<byte>(header.Value);
                // Only the last chunk holds fewer than MaxPacketSize bytes; dataSent advances the
                // loop counter by exactly the bytes taken.
                if (data.Count() - dataSentTotal > Settings.MaxPacketSize)
                {
                    package.AddRange(data.Skip(dataSentTotal).Take(Settings.MaxPacketSize));
                    dataSent = Settings.MaxPacketSize;
                }
                else
                {
                    package.AddRange(data.Skip(dataSentTotal));
                    dataSent = data.Count() - dataSentTotal;
                }

                if (package.Count > 150)
                {
                    // Only the first 150 bytes go to the trace, which keeps log lines short for
                    // large frames.
                    Tracer<Protocol332>.WriteVerbose("Sending 150/{0} bytes: {1}", package.Count, BitConverter.ToString(package.Take(150).ToArray()));
                }
                else
                {
                    Tracer<Protocol332>.WriteVerbose("Sending {0} bytes: {1}", package.Count, BitConverter.ToString(package.ToArray()));
                }

                package.AddRange(Enumerable.Repeat((byte)0, Settings.FrameLength - package.Count).ToList());

                try
                {
                    // The RawMessage gets the padded frame, and the timeout is converted from
                    // milliseconds to a TimeSpan.
                    messaging.Send(new RawMessage(package, false), new TimeSpan(0, 0, 0, 0, Settings.CommunicationTimeout));
                }
                catch (FuseException ex)
                {
                    throw new Protocol332Exception("Sending failed", ex);
                }
            }
        }

        /// <summary>
        /// Sends the bytes as given, with no header, chunking or padding.
        /// </summary>
        public void SendRaw(IEnumerable<byte> data)
        {
            try
            {
                messaging.Send(new RawMessage(data as IList<byte>, false), new TimeSpan(0, 0, 0, 0, Settings.CommunicationTimeout));
            }
            catch (FuseException ex)
            {
                throw new Protocol332Exception("Sending raw data failed", ex);
            }
        }

        /// <summary>
        /// Returns only the payload: the bytes following the 8-byte header, at most
        /// expectedResponseLength of them.
        /// </summary>
        public byte[] Receive(PackageType packageType, int expectedResponseLength)
        {
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
            // Ends once a full frame is buffered or the timeout has passed; each wait is given
            // only the time still left, so the whole call stays within CommunicationTimeout.
            while (watch.ElapsedMilliseconds < Settings.CommunicationTimeout && response.Count < Settings.FrameLength)
            {
                // A timed-out wait throws with a dump of the bytes received so far, so a partial
                // reply shows up in the error text.
                if(!responseReceived.WaitOne(Settings.CommunicationTimeout - (int)watch.ElapsedMilliseconds))
                {
                    string errorMessage;
                    lock (response)
                    {
                        if(response.Any() && response.Count > 150)
                        {
                            errorMessage = string.Format("Got from phone until now 150/{0} bytes: {1}", response.Count, BitConverter.ToString(response.Take(150).ToArray()));
                        }
                        else if (!response.Any())
                        {
                            errorMessage = string.Format("Got not messages from phone in specified time");
                        }
                        else
                        {
                            errorMessage = string.Format("Got from phone until now {0} bytes: {1}", response.Count, BitConverter.ToString(response.ToArray()));
                        }
                    }
                    throw new Protocol332Exception(errorMessage);
                }
            }
            List<byte> received;
            lock (response)
            {
                // Reached when the loop ends on elapsed time without a full frame buffered.
                if (response.Count < Settings.FrameLength)
                {
                    throw new Protocol332Exception(string.Format("Got from phone only {0} bytes in specified time", response.Count));
                }

                if (Settings.FrameLength > 150)
                {
                    Tracer<Protocol332>.WriteVerbose("Received frame (150/{0}): {1}", Settings.FrameLength, BitConverter.ToString(response.Take(150).ToArray()));
                }
                else
                {
                    Tracer<Protocol332>.WriteVerbose("Received frame {0}: {1}", Settings.FrameLength, BitConverter.ToString(response.ToArray()));
                }

                // Only header plus expected payload is kept, but the whole frame is removed, so
                // padding is dropped and any later bytes stay buffered for the next Receive.
                received = response.Take(expectedResponseLength + (int)ProtocolHeader.StructSize).ToList();
                response.RemoveRange(0, Settings.FrameLength);
            }

            if (received.Count > 150)
            {
                Tracer<Protocol332>.WriteVerbose("Received message: (150/{0}): {1}", received.Count, BitConverter.ToString(received.Take(150).ToArray()));
            }
            else
            {
                Tracer<Protocol332>.WriteVerbose("Received message: ({0}): {1}", received.Count, BitConverter.ToString(received.ToArray()));
            }

            // Header fields are read in the machine's byte order, the same order Value writes them
            // in.
            var header = new ProtocolHeader(received.Take(8).ToArray());
            // A type mismatch only throws for the type values checked in
            // VerifyReceivedPackageHeaderType; other types are logged and the frame is still used.
            if (header.Type != (UInt16)packageType)
                this.VerifyReceivedPackageHeaderType(header);

            if (header.Length < expectedResponseLength)
                throw new Protocol332Exception("Response length was smaller that expected");

            var data = received.Skip((int)ProtocolHeader.StructSize).Take((int)header.Length).ToList();
            // The checksum is checked only when the ProtocolCrc capability is 0, and it is rebuilt
            // from the requested package type, not the type in the header.
            if (Settings.Capabilities.ProtocolCrc == 0)
            {
                var checksum = (UInt16)((int)packageType + header.Length + data.Sum(b => (int)b));
                if (header.CheckSum != checksum)
                    throw new Protocol332Exception("Repsonse checksum don't match.");
            }

            return data.ToArray();
        }


        /// <summary>
        /// Sends one package and waits for the reply of that type; the same type is used to check
        /// the reply.
        /// </summary>
        public byte[] SendAndReceive(PackageType packageType, IEnumerable<byte> data, int expectedResponseLength)
        {
            Send(packageType, data);
            return Receive(packageType, expectedResponseLength);
        }

        /// <summary>
        /// After this, CommunicationTimeout throws until Initialize is called again.
        /// </summary>
        public void Uninitialize()
        {
            Tracer<Protocol332>.WriteInformation("Uninitializing Protocol 3.32");
            this.messaging.ReceivedIndication -= this.OnReceivedMessageEvent;
            Settings = null;
        }

        void VerifyReceivedPackageHeaderType(ProtocolHeader header)
        {
            Tracer<Protocol332>.WriteError("Received package with type {0}", ((PackageType)header.Type).ToString());

            if (header.Type == 65 ||
                header.Type == 1 ||
                header.Type == 2 ||
                header.Type == 129)
            {
                throw new Protocol332Exception("Wrong package type received. " + ((PackageType)header.Type).ToString());
            }

            Tracer<Protocol332>.WriteInformation("Warning: Wrong package type received");
        }

        #region IP/USB/IPSEC connection

        private readonly AutoResetEvent responseReceived;

        private readonly List<byte> response;
        /// <summary>
        /// Appends incoming bytes under the lock shared with Receive, then signals the waiting
        /// Receive; setting the event after the append means a woken Receive sees the new bytes.
        /// </summary>
        private void OnReceivedMessageEvent(object sender, ReceivedEventArgs e)
        {
            // An empty or null message throws here, inside the messaging event, instead of being
            // added.
            if (e.Message == null || !e.Message.Contents.Any())
            {
                throw new Protocol332Exception("There was no message content in received event");
            }

            lock (response)
            {
                response.AddRange(e.Message.Contents);
            }

            responseReceived.Set();
        }

        #endregion IP/USB/IPSEC connection

        /// <summary>
        /// Wire header of StructSize bytes: 2-byte checksum, 2-byte type, then 4-byte payload
        /// length.
        /// </summary>
        private class ProtocolHeader
        {
            public const uint StructSize = 8;

            /// <summary>
            /// Expects at least 8 bytes; reading is the reverse of Value.
            /// </summary>
            public ProtocolHeader(Byte[] data)
            {
                CheckSum = BitConverter.ToUInt16(data, 0);
                Type = BitConverter.ToUInt16(data, 2);
                Length = BitConverter.ToUInt32(data, 4);
            }

            public ProtocolHeader()
            {
            }

            public Byte[] Value
            {
                get
                {
                    var value = new List<byte>(BitConverter.GetBytes(CheckSum));
                    value.AddRange(BitConverter.GetBytes(Type));
                    value.AddRange(BitConverter.GetBytes(Length));
                    return value.ToArray();
                }
            }

            public UInt16 CheckSum
            {
                get;
                set;
            }

            public UInt16 Type
            {
                get;
                set;
            }

            public UInt32 Length
            {
                get;
                set;
            }
        }
    }
}
