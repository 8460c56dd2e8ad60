/*
 * Provisions a device's security data over an ISI messaging connection, using caller-set delegates
 * to fetch data from a server. Local mode builds an ASSK mask and sends a 136-byte terminal
 * challenge to the device to get a terminal response. It hands that response, plus SIM-lock
 * program and file data unless SimLock writing is skipped, to the ASED delegate, splits the
 * returned blob into typed entries, then writes PA messages and the SIM lock back to the device.
 * Flash mode reads hardware details through out-of-session control messages over the lazily
 * created p332 field, requests ESN and optionally RD certificates through delegates, and writes
 * each one back. Call CreateInstance, then Initialize, before any instance method that uses
 * messaging or the VPL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Draco.Exceptions;
using Nokia.Draco.Lepton.Protocol332;
using Nokia.Draco.SimLockParser;
using Nokia.Draco.VariantPackage;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.Lepton.Security
{
    /// <summary>
    /// Security module for Lepton.
    /// </summary>
    public partial class Security
    {
        #region Constants

        /// <summary>
        /// GetTerminalResponse rejects any challenge whose byte count differs from this value.
        /// </summary>
        private const int TerminalChallengeLength = 136;

        /// <summary>
        /// Written as the third byte of the terminal response request built in GetTerminalResponse.
        /// </summary>
        private const byte TerminalChallengeLongAsskSb = 0x19;
        /// <summary>
        /// GetTerminalResponse switches on IsiData[2] of the reply against this ID and the next
        /// one, either returning the response or throwing with the error bytes.
        /// </summary>
        private const byte TerminalResponseSb = 0x15; // Terminal Response Block ID
        private const byte TerminalResponseErrorSb = 0x16; // Terminal Response Error Block ID
        #endregion

        #region Private attributes

        /// <summary>
        /// The Draco messaging
        /// </summary>
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Connection to DUT
        /// </summary>
        private IDracoConnection connection;

        /// <summary>
        /// VPL file path
        /// </summary>
        private string vplPath;

        /// <summary>
        /// VPL parser.
        /// </summary>
        private VplParser vplParser;

        /// <summary>
        /// The default wait timeout if no timeout has been specified
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        //  These callback methods are called when data is required to be fetched from the AIRS server

        /// <summary>
        /// Delegate to get Terminal Challenge from the server
        /// </summary>
        public DataManagerGetTerminalChallenge getTerminalChallenge = null;

        /// <summary>
        /// Delegate to get ASED data from the server
        /// </summary>
        public DataManagerGetAsedData dataManagerGetAsedData = null;

        /// <summary>
        /// Delegate to get ESN certificates from the server
        /// </summary>
        public DataManagerGetEsnCertificate dataManagerGetEsnCertificate = null;

        /// <summary>
        /// Delegate to get rd certificate from the server
        /// </summary>
        public DataManagerGetRdCertificateHwd dataManagerGetRdCertificateHWD = null;

        /// <summary>
        /// RPC transaction handler singleton
        /// </summary>
        private Protocol332.Protocol332 p332;

        #endregion

        #region Constructors and Initialization methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Security" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="vplPath">The VPL path.</param>
        private Security(IDracoConnection connection, string vplPath)
        {
            // Only stores the arguments; messaging and the VPL parser stay unset until Initialize
            // runs.
            this.connection = connection;
            this.vplPath = vplPath;
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="vplPath">The VPL path.</param>
        /// <returns>Security object instance.</returns>
        public static Security CreateInstance(IDracoConnection connection, string vplPath)
        {
            // The constructor is private, so this factory is the only way to obtain an instance.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            return new Security(connection, vplPath);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // The as cast leaves messaging null when the returned object does not implement
            // IDracoIsiMessaging, and every ISI send below dereferences this field.
            messaging = connection.GetMessaging() as IDracoIsiMessaging;
            // Parsed once here; the VplParser property setter can later replace the parser.
            vplParser = VplParser.ParseVpl(vplPath);
        }

        #endregion Constructors and Initialization methods

        /// <summary>
        /// Does the security in localmode.
        /// </summary>
        public void DoSecurityInLocalmode()
        {
            // Order matters: the ASED data comes from a device round trip plus the server
            // delegates, and both writes below consume it; WriteSimLock returns at once when
            // SkipSimlockWrite is set.
            var asskMask = CreateAsskMask();
            var asedData = CreateAsedData(asskMask);
            WritePaData(asedData);
            WriteSimLock(asedData);
        }

        /// <summary>
        /// Creates the ASED data.
        /// </summary>
        /// <param name="asskMask">The assk mask.</param>
        /// <returns>ASED data Dictionary.</returns>
        private Dictionary<AsedType, byte[]> CreateAsedData(uint asskMask)
        {
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // Working copy of the mask; the SIM-lock bits and bit 0 are cleared from it below
            // before it goes into the terminal response request.
            uint asskMask2 = asskMask;
            var simLockType = GetSimLockType();
            // Turns the configured SIM-lock type into the key string passed to the ASED delegate;
            // AsedType.Unknown gives an empty string.
            var simLockTypeString = simLockType == AsedType.InfineonSimLock3
                                ? "Terminal_QSL3"
                                : simLockType == AsedType.InfineonSimLock2 ? "Terminal_QSL2" : string.Empty;

            // These stay empty when SkipSimlockWrite is set, and GetAsedData then appends no
            // SIM-lock block either.
            var simLockProgramData = new byte[] { };
            var simLockFileData = new byte[] { };

            if (!SkipSimlockWrite)
            {
                // The incoming mask must carry at least one of the two SIM-lock bits, otherwise
                // the request is refused before any device traffic.
                if ((asskMask2 & (uint)AsedType.InfineonSimLock2) == 0
                    && (asskMask2 & (uint)AsedType.InfineonSimLock3) == 0)
                {
                    throw new SecurityException("Invalid simlock type: {0}", asskMask2);
                }

                // Strips both SIM-lock bits and bit 0, so a mask that held only a SIM-lock bit and
                // bit 0 becomes 0 here.
                asskMask2 &= ~(uint)AsedType.InfineonSimLock2;
                asskMask2 &= ~(uint)AsedType.InfineonSimLock3;
                asskMask2 &= ~0x00000001u;

                // Drops the first 12 bytes of the reply contents; only the remainder is forwarded
                // in the SIM-lock block.
                simLockProgramData = GetSimLockProgData().Skip(12).ToArray();
                simLockFileData = GetSimLockFileData();
            }
            // The challenge delegate is checked only after the SIM-lock reads above, so those
            // device requests still run when it is unset.
            if (getTerminalChallenge == null)
            {
                throw new SecurityException("getTerminalChallenge delegate unset");
            }
            // The challenge comes from the server delegate and is relayed to the device, whose
            // response is then forwarded to the ASED delegate.
            var terminalResponse = GetTerminalResponse(getTerminalChallenge(), asskMask2);
            var asedData = GetAsedData(simLockTypeString, simLockProgramData, simLockFileData, terminalResponse, dataManagerGetAsedData);

            // Splits the single ASED blob into one byte array per AsedType.
            var parsedAsedData = ParseAsedData(asedData);

            return parsedAsedData;
        }

        /// <summary>Gets the ased data.</summary>                
        /// <param name="simLockType">Type of the simlock.</param>        
        /// <param name="simlockProgData">The sim lock program data.</param>        
        /// <param name="simlockFileData">The sim lock file data.</param>        
        /// <param name="terminalResponse">The terminal response.</param>           
        /// <returns>ASED data.</returns>
        private byte[] GetAsedData(string simLockType, byte[] simlockProgData, byte[] simlockFileData, IEnumerable<byte> terminalResponse, DataManagerGetAsedData dataManagerGetAsedData)
        {
            // Builds the payload sent to the ASED delegate (the terminal response, optionally
            // followed by a SIM-lock block) and returns the first blob it gets back.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            if (dataManagerGetAsedData == null)
            {
                throw new SecurityException("dataManagerGetAsedData delegate unset");
            }
            // Materialized into a list so the SIM-lock block can be appended to it.
            var tResponse = terminalResponse.ToList();
            if (!SkipSimlockWrite)
            {
                // Length field counts 20 bytes plus both payloads, not the two 4-byte count
                // fields; with 100 bytes of file data and 50 of program data it is 170, while the
                // whole block is 178 bytes.
                var length = 0x14 + simlockFileData.Count() + simlockProgData.Count();
                // After the two inserts the block starts with 20 bytes: byte 0 zero, bytes 1 to 3
                // the letters Q, S, L, bytes 4 to 7 the big-endian length, bytes 8 to 19 zero.
                var hsar = Enumerable.Repeat<byte>(0, 0x0D).ToList();
                hsar.InsertRange(1, new byte[] { (byte)'Q', (byte)'S', (byte)'L' });
                hsar.InsertRange(4, TtoA((uint)(length)));
                // Each payload is preceded by its own big-endian 4-byte count: file data first,
                // then program data.
                hsar.AddRange(TtoA((uint)simlockFileData.Count()));
                hsar.AddRange(simlockFileData);
                hsar.AddRange(TtoA((uint)simlockProgData.Count()));
                hsar.AddRange(simlockProgData);
                tResponse.AddRange(hsar);
            }
            // The delegate receives the type string and a one-element list holding the combined
            // bytes.
            var asedData = dataManagerGetAsedData(simLockType, new List<byte[]>() { tResponse.ToArray() });
            // An empty result throws; if several blobs come back, only the first is used and an
            // error is logged.
            if (!asedData.Any())
            {
                throw new SecurityException("Failed to get ASED data: no data returned");
            }
            if (asedData.Count() > 1)
            {
                Tracer<Security>.WriteError("More than once ASED was returned, using only the first one");
            }
            return asedData.ElementAt(0);
        }

        /// <summary>
        /// Parses the ASED data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>ASED data dictionary.</returns>
        /// <exception cref="SecurityException">Not enough data in ASED.</exception>
        public static Dictionary<AsedType, byte[]> ParseAsedData(byte[] data)
        {
            // Decodes an ASED blob: a 16-byte bitmap whose set-bit count is the number of entries,
            // followed by that many entries.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            Tracer<Security>.WriteInformation(String.Format("Data length: {0}", data.Length));
            var parsedData = new Dictionary<AsedType, byte[]>();

            // At least the 16-byte bitmap must be present; an empty array throws here.
            if (data.Count() < 16)
            {
                throw new SecurityException("Not enough data in ASED. Got {0}, expecting 16", data.Count());
            }

            // Only the number of set bits matters, not their positions; a bitmap with bytes 0x03
            // and 0x80 and the rest zero means three entries.
            var asedCount = CountSetBits(data, 16);

            if (asedCount == 0)
            {
                throw new SecurityException("Failed to parse ASED, the ASED count returned from iMes is 0");
            }
            // Each entry is a 4-byte type, 12 further header bytes, a 4-byte length, then length
            // minus 20 payload bytes, so the length includes the 20 header bytes. Example: the
            // first entry's type is at 16 and its length at 32; a length of 120 puts 100 payload
            // bytes at 36 to 135, and the next entry starts at 136.
            for (long i = 0, idx = 16; i < asedCount; i++)
            {
                // BitConverter reads the type and length in the machine's byte order.
                var asedType = (AsedType)BitConverter.ToUInt32(data, (int)idx);
                idx += 16;
                var asedLength = BitConverter.ToUInt32(data, (int)idx);
                idx += 4;

                // Ensures the payload for this entry lies within the array before slicing it.
                if (data.Count() < idx + asedLength - 20)
                {
                    throw new SecurityException(
                        "Invalid ASED data length. Expected more than {0}, given {1}",
                        idx + asedLength - 20, data.Count());
                }

                // Assigning through the indexer means a repeated type keeps only its last entry.
                parsedData[asedType] = data.Skip((int)idx).Take((int)asedLength - 20).ToArray();
                idx += asedLength - 20;
            }
            return parsedData;
        }

        #region sim lock

        /// <summary>
        /// Counts the set bits.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="numOfBytes">The num of bytes.</param>
        /// <returns>Amount of set bits</returns>
        private static int CountSetBits(IList<byte> data, int numOfBytes)
        {
            // Requires data to hold at least numOfBytes bytes; the inner loop tests the eight
            // masks 1, 2, 4 through 0x80, so a byte 0x05 adds 2.
            var count = 0;
            for (int i = 0; i < numOfBytes; i++)
            {
                for (int j = 1; j <= 0x80; j <<= 1)
                {
                    if ((data[i] & j) != 0)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Gets the sim lock program data.
        /// </summary>
        /// <returns>ISI responses simlock program data</returns>
        public byte[] GetSimLockProgData()
        {
            // Sends a data-less request on resource 0x53 with message ID 0x0C and returns the raw
            // reply contents; CreateAsedData drops the first 12 bytes.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            var request = new IsiMessage() { Resource = 0x53, MessageId = 0x0C };
            var response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            return response.Contents;
        }

        /// <summary>
        /// Gets the sim lock file data.
        /// </summary>
        /// <returns>ISI responses simlock file data. </returns>
        /// <exception cref="SecurityException">To simlock file count mismatch in VPL</exception>
        public byte[] GetSimLockFileData()
        {
            // Converts the VPL's SIM-lock file to bytes with SimLockParser.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var simLockParser = new SimLockParser.SimLockParser();
            // Exactly one file of subtype SimLock[0] must be in the VPL; zero or several throw.
            var simLockFiles = this.vplParser.Files.Where(f => f.FileSubType == "SimLock[0]").ToList();
            if (simLockFiles.Count() != 1)
            {
                throw new SecurityException("To SimLock file count mismatch in VPL: expected 1, got {0}", simLockFiles.Count());
            }

            // Resolves the file name to a path through the VPL parser before conversion.
            var simLockPath = this.vplParser.FilePath(simLockFiles.First().Name);
            var simLockFileData = simLockParser.Convert(simLockPath);

            return simLockFileData;
        }
        #endregion Sim Lock

        /// <summary>
        /// Create message according to hsar.fm
        /// This is extremely magical as there is no original documentation.
        /// Trace back to:
        /// hsar-msgimp-rb/666/msg/sources/hsarmsg_cmn.c : HSarMsg_CommandSendPA
        /// </summary>
        /// <param name="asedData">The ased data.</param>
        public void WritePaData(Dictionary<AsedType, byte[]> asedData)
        {
            // Sends one ISI message per PA entry built from the ASED data, in the order
            // CreatePaMessages returns them.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            var msgs = CreatePaMessages(asedData);
            foreach (var msg in msgs)
            {
                // The first failed send throws, so any later messages in the list are not sent.
                this.SendPaMessage(msg);
            }
        }

        /// <summary>
        /// Sends PA message.
        /// </summary>
        /// <param name="msg">The message.</param>
        /// <exception cref="SecurityException">Sending Pa failed, error code or invalid response</exception>
        public void SendPaMessage(IEnumerable<byte> msg)
        {
            // Sends a PA message on resource 0x08 with message ID 0x17; success needs reply ID
            // 0x18 and a first data byte of 0x01.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            var request = new IsiMessage() { Resource = 0x08, MessageId = 0x17, IsiData = msg.ToArray() };
            var response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            if (response[IsiMessage.MessageIdIndex] != 0x18)
            {
                throw new SecurityException(
                    "Sending Pa failed, wrong message id: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    (byte)0x18);
            }
            if (response.IsiData[0] != 0x01)
            {
                throw new SecurityException("Sending Pa failed, error code: {0}", response.IsiData[0]);
            }
        }

        /// <summary>
        /// Convert from pseudo code.
        /// Implemented from scottish_device/I_VERIFY_HSAR_PERSIST.c : I_VERIFY_HSAR_PERSIST_Sara1PaCertSet
        /// </summary>
        /// <param name="asedData">The ased data.</param>
        /// <returns> Messages to write. </returns>
        private static IEnumerable<IEnumerable<byte>> CreatePaMessages(Dictionary<AsedType, byte[]> asedData)
        {
            // Builds PA messages from ASED entries; each has a 2-byte header, two zero bytes, a
            // 2-byte big-endian length and a payload.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            var msgs = new List<IEnumerable<byte>>();

            // Message order follows the dictionary's enumeration order.
            foreach (var ased in asedData)
            {
                if (ased.Key == AsedType.DeviceCertificate)
                {
                    // The device certificate entry is split into consecutive sub-entries, each
                    // sent with the next of four fixed headers.
                    var i = 0;
                    for (var j = 0; j < ased.Value.Count(); )
                    {
                        var headers = new List<byte[]> { new byte[] { 0x34, 0x3D }, new byte[] { 0x34, 0x40 }, new byte[] { 0x34, 0x41 }, new byte[] { 0x34, 0x42 } };
                        // At most four sub-entries are sent; any bytes beyond the fourth are
                        // ignored.
                        if (i > 3)
                        {
                            break;
                        }
                        var data = headers[i++].ToList();
                        data.AddRange(Enumerable.Repeat<byte>(0, 2));
                        // Sub-entry length is read from bytes 4 to 7 of its 8-byte header, then j
                        // moves past that header.
                        var entryLength = BitConverter.ToInt32(ased.Value.Skip(j + 4).Take(4).ToArray(), 0);
                        j += 8;

                        // Rounds the length up to a multiple of 4, e.g. 13 becomes 16, 16 stays
                        // 16.
                        for (; entryLength % 4 > 0; entryLength++)
                        {
                            // Non existent in ASED message padding
                        }

                        // Each sub-entry spans its 8-byte header, 20 more bytes and the padded
                        // length. Example: j = 0 with length 13 gives padded 16, j ends at 44,
                        // sendLen is 44, and bytes 0 to 43 are sent.
                        j += entryLength + 20;
                        var sendLen = entryLength + 20 + 8;

                        // Keeps the low two bytes of the big-endian length, so 44 is written as
                        // 0x00 0x2C.
                        data.AddRange(TtoA((uint)sendLen).Skip(2).Take(2));
                        data.AddRange(ased.Value.Skip(j - sendLen).Take(sendLen));
                        msgs.Add(data);
                    }

                    // Fewer than three sub-entries means the device certificate entry is rejected.
                    if (i < 3)
                    {
                        throw new SecurityException("PA Data creation failed, less than 3 certificates in message");
                    }
                }
                else
                {
                    // Only these four types produce messages; every other non-certificate type,
                    // including the SIM-lock entries, is skipped here.
                    var headers = new Dictionary<AsedType, byte[]> 
                    {
                                            { AsedType.OmaDrm20, new byte[] { 0x2B, 0x33 } },
                                            { AsedType.OmaDrm20V2, new byte[] { 0x2C, 0x34 } },
                                            { AsedType.WmDrmPd, new byte[] { 0x2D, 0x36 } },
                                            { AsedType.DeviceKeyset, new byte[] { 0x33, 0x3C } } 
                                        };
                    if (headers.ContainsKey(ased.Key))
                    {
                        var data = headers[ased.Key].ToList();
                        data.AddRange(Enumerable.Repeat<byte>(0, 2));
                        // Low two bytes of the big-endian payload size, followed by the whole
                        // entry value.
                        data.AddRange(TtoA((uint)ased.Value.Count()).Skip(2).Take(2));
                        data.AddRange(ased.Value);
                        msgs.Add(data);
                    }
                }
            }
            return msgs;
        }
        #region simlock write

        /// <summary>
        /// Writes the sim lock.
        /// </summary>
        /// <param name="asedData">The ased data.</param>
        /// <exception cref="SecurityException">Sending Write SimLock failed, error code or invalid respons</exception>
        public void WriteSimLock(IDictionary<AsedType, byte[]> asedData)
        {
            // Sends the SIM-lock entry from the ASED data to the device on resource 0x53, message
            // ID 0x1C.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // Mirrors the skip in CreateAsedData, where no SIM-lock data was requested.
            if (SkipSimlockWrite)
            {
                return;
            }
            
            // When both SIM-lock types are present, SimLock2 wins.
            AsedType type = asedData.ContainsKey(AsedType.InfineonSimLock2) ? 
                AsedType.InfineonSimLock2 : asedData.ContainsKey(AsedType.InfineonSimLock3) ? 
                AsedType.InfineonSimLock3 : AsedType.Unknown;
            if (type == AsedType.Unknown)
            {
                throw new SecurityException("No Simlock data present in ASED data");
            }
            // The entry's first byte is dropped before sending.
            var request = new IsiMessage
            {
                Resource = 0x53,
                MessageId = 0x1C,
                IsiData = asedData[type].Skip(1).ToArray()
            };

            var responce = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            // Success needs reply ID 0x1D and a first data byte of 0, unlike the PA reply which
            // signals success with 0x01.
            if (responce[IsiMessage.MessageIdIndex] != 0x1D)
            {
                throw new SecurityException("Writing SimLock failed, invalid response: got {0}, expected {1}", responce[IsiMessage.MessageIdIndex], (byte)0x1D);
            }
            if (responce.IsiData[0] != 0)
            {
                throw new SecurityException("Writing SimLock failed, error code: {0}", responce.IsiData[0]);
            }
        }

        #endregion simlock write
        #region cryptic stuff
        /// <summary>
        /// Convert T to A (Lepton magic).
        /// </summary>
        /// <param name="Tx">The tx.</param>
        /// <returns>IEnumerable of bytes</returns>
        private static IEnumerable<byte> TtoA(uint Tx)
        {
            // Marshal.SizeOf of a uint is 4, so this yields four bytes, most significant first:
            // 0x12345678 gives 12 34 56 78. Callers that Reverse get little-endian order, and
            // Skip(2) keeps the low 16 bits.
            List<byte> result = new List<byte>();

            for (int i = 1; i <= Marshal.SizeOf(Tx); i++)
            {
                result.Add((byte)(Tx >> ((Marshal.SizeOf(Tx) - i) * 8)));
            }
            return result;
        }

        /// <summary>
        /// Gets the terminal response.
        /// </summary>
        /// <param name="terminalChallenge">The terminal challenge.</param>
        /// <param name="asskMask">The assk mask.</param>
        /// <returns>Terminal Response</returns>
        /// <exception cref="SecurityException">Bad terminal challenge, invalid response from the phone or terminal response error</exception>
        public byte[] GetTerminalResponse(IEnumerable<byte> terminalChallenge, uint asskMask)
        {
            // Wraps the challenge in a request on resource 0x08, message ID 0x89, and extracts the
            // terminal response from the reply with ID 0x90.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // The request is a 38-byte header (fixed bytes, the tag letters M I D, zero fill, the
            // little-endian mask, 12 zeros) followed by the 136-byte challenge, 174 bytes in all.
            var hsar = new List<byte>();
            Tracer<Security>.WriteInformation("GetTerminalResponse");
            if (terminalChallenge == null)
            {
                throw new SecurityException("Terminal challenge cannot be empty");
            }
            // Null is checked first because Count would fail on a null sequence.
            if (terminalChallenge.Count() != TerminalChallengeLength)
            {
                throw new SecurityException("Challenge length error: Expected {0}, given {1}", TerminalChallengeLength, terminalChallenge.Count());
            }
            hsar.Add(0x01);
            hsar.Add(0x00);
            hsar.Add(TerminalChallengeLongAsskSb);
            hsar.Add(0x00);
            hsar.Add(0x00);
            hsar.Add(0xAC);
            hsar.Add((byte)'M');
            hsar.Add((byte)'I');
            hsar.Add((byte)'D');
            hsar.AddRange(Enumerable.Repeat<byte>(0, 0x09).ToArray());
            hsar.Add(0x00);
            hsar.Add(0x00);
            hsar.Add(0x00);
            hsar.Add(0x00);
            // The mask goes in little-endian order, e.g. 0x00000102 becomes 02 01 00 00.
            hsar.AddRange(TtoA(asskMask).Reverse());
            hsar.AddRange(Enumerable.Repeat<byte>(0, 12).ToArray());
            hsar.AddRange(terminalChallenge);

            var request = new IsiMessage() { Resource = 0x08, MessageId = 0x89, IsiData = hsar.ToArray() };
            var responce = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

            if (responce[IsiMessage.MessageIdIndex] != 0x90)
            {
                throw new SecurityException(
                    "Fetching terminal response failure, wrong message id: got {0}, expected {1}",
                    responce[IsiMessage.MessageIdIndex],
                    (byte)0x90);
            }

            // A status byte other than 0x01 still reaches the switch when the block ID is one of
            // the two known IDs; the switch throws for any other ID.
            if (responce.IsiData[0] != 0x01)
            {
                if (responce.IsiData[2] != TerminalResponseSb && responce.IsiData[2] != TerminalResponseErrorSb)
                {
                    throw new SecurityException("Invalid message received from the phone");
                }
            }
            ushort terminalResponseLength;
            switch (responce.IsiData[2])
            {
                case TerminalResponseSb:
                    // Bytes 8 and 9 hold a big-endian length, and the data must be exactly 10
                    // bytes longer. A length of 0x0100 requires 266 bytes, and bytes 10 to 265 are
                    // returned.
                    terminalResponseLength = (ushort)((responce.IsiData[8] << 8) | (responce.IsiData[9]));
                    if (responce.IsiData.Count() != 10 + terminalResponseLength)
                    {
                        throw new SecurityException("Terminal response size mismatch: {0} Expected: {1}", responce.IsiData.Count(), 10 + terminalResponseLength);
                    }
                    return responce.IsiData.Skip(10).Take(terminalResponseLength).ToArray();
                case TerminalResponseErrorSb:
                    // Error blocks carry the error type at byte 6 and the specifier at byte 7.
                    throw new SecurityException("Terminal response error, error_type: {0} error_specifier: {1}", responce.IsiData[6], responce.IsiData[7]);
                default:
                    throw new SecurityException("Terminal response error:  {0}", responce.IsiData[2]);
            }
        }
        #endregion

        #region certificates and keys
        
        /// <summary>
        /// Gets the type of the sim lock.
        /// </summary>
        /// <returns> SIMLOCK TYPE. </returns>
        public AsedType GetSimLockType()
        {
            // Pairs each Security node's SimLockType text with its EsnType values; only the first
            // node is used, and First throws when the query returns no nodes.
            var securityNodes = ((IEnumerable<object>)vplParser.Query("ProductConfiguration/Security", false, true)).Cast<XElement>();
            var esnConfigs = securityNodes.Select(i => new KeyValuePair<string, List<string>>((string)i.Element("SimLockType"), 
                i.Descendants("EsnConfiguration").SelectMany(ec => ec.Elements("EsnType"), (ec, et) => (string)et).ToList()));
            var simLockType = esnConfigs.First().Key;
            // DCT4V3 maps to SimLock3; DCT4V2 or a missing SimLockType element, which casts to
            // null, maps to SimLock2; any other value gives Unknown.
            switch (simLockType)
            {
                case "DCT4V3":
                    return AsedType.InfineonSimLock3;
                case "DCT4V2":
                case null:
                    return AsedType.InfineonSimLock2;
                default:
                    return AsedType.Unknown;
            }
        }

        /// <summary>
        /// Gets the esn types.
        /// </summary>
        /// <returns>Esn types</returns>
        public IEnumerable<string> GetEsnTypes()
        {            
            // Same query as GetSimLockType; returns the first Security node's EsnType values in
            // document order across all its EsnConfiguration descendants.
            var securityNodes = ((IEnumerable<object>)vplParser.Query("ProductConfiguration/Security", false, true)).Cast<XElement>();
            var esnConfigs = securityNodes.Select(i => new KeyValuePair<string, List<string>>((string)i.Element("SimLockType"), 
                i.Descendants("EsnConfiguration").SelectMany(ec => ec.Elements("EsnType"), (ec, et) => (string)et).ToList()));
            return esnConfigs.First().Value;            
        }

        /// <summary>
        /// Does the security in flash mode.
        /// </summary>
        /// <param name="settings">protocol 332 settings.</param>
        /// <param name="hwDetails">The HW details.</param>
        public void DoSecurityInFlashMode(Protocol332Settings settings, IEnumerable<byte> hwDetails = null)
        {
            // p332 is created once and reused; settings passed on later calls are ignored.
            if (p332 == null)
            {
                p332 = new Protocol332.Protocol332(messaging) { Settings = settings };
            }
            IEnumerable<string> esnTypes = GetEsnTypes();
            // RD certificate handling is enabled when the VPL holds a file of subtype RdcCac or
            // RdcCac[0].
            bool rdc = vplParser.Files.Any(f => f.FileSubType == "RdcCac" || f.FileSubType == "RdcCac[0]");
            // Without supplied details, the hardware details are read from the device through
            // p332.
            var certs = GetCertificates(esnTypes, rdc, hwDetails ?? GetHwDetails());
            WriteCertificates(certs);
        }

        /// <summary>
        /// Writes the certificates.
        /// </summary>
        /// <param name="certificates">The certificates.</param>
        private void WriteCertificates(Dictionary<CertificateType, byte[]> certificates)
        {
            foreach (var certificate in certificates)
            {
                this.WriteCertificate(certificate.Key, certificate.Value);
            }
        }

        /// <summary>
        /// Gets the certificates.
        /// </summary>
        /// <param name="esnTypes">The esn types.</param>
        /// <param name="rdc">if set to <c>true</c> [rdc].</param>
        /// <param name="hwDetails">The HW details.</param>
        /// <returns>Dictionary of certificate type and data</returns>
        private Dictionary<CertificateType, byte[]> GetCertificates(IEnumerable<string> esnTypes, bool rdc, IEnumerable<byte> hwDetails)
        {
            // Requests certificates from the server delegates and maps them to CertificateType
            // values.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            // The request data is a 16-byte prefix of four big-endian 32-bit values (91, 100, 0,
            // 0) followed by the hardware details.
            var data = new List<byte>();
            data.AddRange(new byte[] { 0, 0, 0, 91 });
            data.AddRange(new byte[] { 0, 0, 0, 100 });
            data.AddRange(new byte[] { 0, 0, 0, 0 });
            data.AddRange(new byte[] { 0, 0, 0, 0 });
            data.AddRange(hwDetails);
            var certificateTypes = new List<string> { "ESN_CERT", "CCC", "HWC" };
            // The ESN types pick the ESN values to request; the three fixed names pick which
            // certificates come back.
            var esnAndCertificatesType = GetEsnCertificate(esnTypes, data, certificateTypes);

            Tracer<Security>.WriteInformation("ESN Certificates received: {0}", String.Join(", ", esnAndCertificatesType.Certificates[0].Select(b => BitConverter.ToString(b).Replace("-", " "))));
            // Every requested ESN type needs a non-zero block alert, otherwise the write stops
            // here.
            CheckBlockAlert(esnTypes, esnAndCertificatesType.SnBlockAlert);
            // Pairs the three fixed names, not the ESN types, with Certificates[0] by position, so
            // the delegate must return exactly three certificates in that order.
            var certs = ParseCertificates(certificateTypes, esnAndCertificatesType.Certificates[0]);
            if (rdc && !this.SkipRdcWrite)
            {
                // The RD request reuses the same prefix-plus-details buffer as the ESN request.
                var rdcertificate = GetRdCertificate(data);
                certs.Add(CertificateType.InfRdc, rdcertificate.ToArray());
            }
            return certs;
        }

        /// <summary>
        /// Parses the certificates.
        /// </summary>
        /// <param name="esnTypes">The esn types.</param>
        /// <param name="certs">The certs.</param>
        /// <returns>Dictionary of certificate type and data</returns>
        private static Dictionary<CertificateType, byte[]> ParseCertificates(IEnumerable<string> esnTypes, IEnumerable<byte[]> certs)
        {
            // Requires one certificate per type name; names map to types by position and any other
            // name throws.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            if (esnTypes.Count() != certs.Count())
            {
                throw new SecurityException("Size mismatch: {0} != {1}", esnTypes.Count(), certs.Count());
            }
            var certIdentification = new Dictionary<string, CertificateType> { { "ESN_CERT", CertificateType.InfMidc }, { "CCC", CertificateType.InfCcc }, { "HWC", CertificateType.InfHwc } };
            var certificateList = new Dictionary<CertificateType, byte[]>();
            for (int i = 0; i < certs.Count(); i++)
            {
                if (certIdentification.ContainsKey(esnTypes.ElementAt(i)))
                {
                    // Add throws if two names map to the same type.
                    certificateList.Add(certIdentification[esnTypes.ElementAt(i)], certs.ElementAt(i));
                }
                else
                {
                    throw new SecurityException("Invalid certificate type: {0}", esnTypes.ElementAt(i));
                }
            }
            return certificateList;
        }

        /// <summary>
        /// Gets the rd certificate.
        /// </summary>
        /// <param name="hwDetails">The HW details.</param>
        /// <returns>Rd certificate</returns>
        private List<byte> GetRdCertificate(IEnumerable<byte> hwDetails)
        {
            // Builds the RD certificate as a 256-byte signature field followed by the certificate
            // bytes.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            if (dataManagerGetRdCertificateHWD == null)
            {
                throw new SecurityException("dataManagerGetRdCertificateHWD unset");
            }

            var rDcert = dataManagerGetRdCertificateHWD(hwDetails);
            // A longer signature is cut to 256 bytes; a shorter one is zero-filled, e.g. 200 bytes
            // get 56 zeros.
            var cert = rDcert.RdSignature.Take(256).ToList();
            cert.AddRange(Enumerable.Repeat<byte>(0, (256 - cert.Count())).ToList());
            cert.AddRange(rDcert.RdCertificate);
            return cert;
        }

        /// <summary>
        /// Checks the block alert.
        /// </summary>
        /// <param name="esns">The esns.</param>
        /// <param name="alerts">The alerts.</param>
        private static void CheckBlockAlert(IEnumerable<string> esns, IEnumerable<int> alerts)
        {
            // Counts must match, and any zero alert throws, naming the ESN type at the same
            // position.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            if (esns.Count() != alerts.Count())
            {
                throw new SecurityException("Size mismatch:  {0} != {1}", esns.Count(), alerts.Count());
            }
            for (int i = 0; i < alerts.Count(); i++)
            {
                if (alerts.ElementAt(i) == 0)
                {
                    throw new SecurityException("Empty ESN block. Type: {0}", esns.ElementAt(i));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [skip rdc write].
        /// </summary>
        /// <value>true if rdc write should be skipped <c>true</c> otherwise, <c>false</c>.</value>
        protected bool SkipRdcWrite { get; set; }

        /// <summary>
        /// Gets the esn certificate.
        /// </summary>
        /// <param name="esnTypes">The esn types.</param>
        /// <param name="hwDetails">The hw details.</param>
        /// <param name="certificateTypes">The certificate types.</param>
        /// <returns> Esn certificate </returns>
        private EsnCertificate GetEsnCertificate(IEnumerable<string> esnTypes, List<byte> hwDetails, List<string> certificateTypes)
        {
            // Translates each ESN type name to the server's name; a name missing from this table
            // throws KeyNotFoundException during ToList.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var types = new Dictionary<string, string> { { "Imei2", "GSM2" }, { "Imei", "GSM" }, { "BluetoothId", "BT_ID" }, { "WlanId", "WLAN_ID" } };
            var resulttypes = esnTypes.Select(type => types[type]).ToList();
            if (dataManagerGetEsnCertificate == null)
            {
                throw new SecurityException("dataManagerGetEsnCertificate unset");
            }
            // Each argument is wrapped in a one-element list, so the reply's certificates for this
            // single request are at index 0.
            return dataManagerGetEsnCertificate(resulttypes, new List<List<string>> { certificateTypes }, new List<byte[]> { hwDetails.ToArray() });
        }

        #region oose

        /// <summary>Gets the hw details.</summary>                               
        /// <param name="settings">Protocol 332 settings.</param>        
        /// <returns>Phone Hw details</returns>
        public IEnumerable<byte> GetHwDetails(Protocol332Settings settings = null)
        {
            // The settings argument only matters when no p332 exists yet; otherwise the existing
            // one is used.
            if (p332 == null && settings != null)
            {
                p332 = new Protocol332.Protocol332(messaging) { Settings = settings };
            }
            return this.ooscRead(pf_oosc_type.hw_details);
        }

        /// <summary>Reads the certificate.</summary>                
        /// <param name="settings">Protocol 332 settings.</param>        
        /// <param name="certificate">The certificate type.</param>        
        /// <returns>Phone certificate</returns>
        /// <exception cref="SecurityException">Unsupported certificate type</exception>
        public IEnumerable<byte> ReadCertificate(Protocol332Settings settings, CertificateType certificate)
        {
            if (p332 == null)
            {
                p332 = new Protocol332.Protocol332(messaging) { Settings = settings };
            }            
            // Only these four certificate types can be read; anything else throws before device
            // traffic.
            var certTypes = new Dictionary<CertificateType, pf_oosc_type>() { 
                { CertificateType.InfMidc, pf_oosc_type.mi_cert }, 
                { CertificateType.InfCcc, pf_oosc_type.cc_cert }, 
                { CertificateType.InfHwc, pf_oosc_type.hw_cert }, 
                { CertificateType.InfRdc, pf_oosc_type.rd_cert } };

            if (!certTypes.ContainsKey(certificate))
            {
                throw new SecurityException("Certificate reading unsucessful. Unsupported certificate type: {0}", certificate);
            }
            return ooscRead(certTypes[certificate]);
        }

        /// <summary>
        /// Handles the OOSC message reading from phone
        /// </summary>
        /// <param name="ulIfxCertType">Type of the IFX cert.</param>
        /// <returns>Data from phone</returns>
        private IEnumerable<byte> ooscRead(pf_oosc_type ulIfxCertType)
        {
            // A read control request returns 4 bytes that are taken as the data length, then
            // exactly that many bytes are read.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var responce = this.OoscControl(pf_oosc_action.read, ulIfxCertType, 0, 0);
            // BitConverter reads the length in the machine's byte order.
            var length = BitConverter.ToInt32(responce.ToArray(), 0);

            return this.ReadCertData((uint)length);
        }

        /// <summary>
        /// Sends the length little-endian as the read request's data and expects that many bytes in
        /// the reply.
        /// </summary>
        private IEnumerable<byte> ReadCertData(uint length)
        {
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var lengthRev = TtoA(length).Reverse();
            return this.p332.SendAndReceive(PackageType.ReqOutOfSessionDataRead, lengthRev, (int)length);
        }

        /// <summary>
        /// Sends OutOfSessionOosControl message and asks and takes back responce acording to hsar.msg
        /// </summary>
        /// <param name="ulAction">The ul action.</param>
        /// <param name="ulType">Type of the ul.</param>
        /// <param name="ulLength">Length of the ul.</param>
        /// <param name="ulArguments">The ul arguments.</param>
        /// <returns>ISI responce message</returns>
        private IEnumerable<byte> OoscControl(pf_oosc_action ulAction, pf_oosc_type ulType, uint ulLength, uint ulArguments)
        {
            // The control payload is 16 bytes: action, type, length and arguments, each as a
            // little-endian 32-bit value; the reply is expected to be 4 bytes.
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var data = new List<byte>();
            data.AddRange(TtoA((uint)ulAction).Reverse());
            data.AddRange(TtoA((uint)ulType).Reverse());
            data.AddRange(TtoA(ulLength).Reverse());
            data.AddRange(TtoA(ulArguments).Reverse());
            return this.p332.SendAndReceive(PackageType.ReqOutOfSessionControl, data, 4);
        }

        /// <summary>
        /// Writes the certificate.
        /// </summary>
        /// <param name="settings">Protocol 332 settings.</param>
        /// <param name="certType">Type of the cert.</param>
        /// <param name="cert">The cert.</param>
        public void WriteCertificate(Protocol332Settings settings, CertificateType certType, IEnumerable<byte> cert)
        {
            // As with the other public entry points, settings only take effect when no p332 exists
            // yet.
            if (p332 == null)
            {
                p332 = new Protocol332.Protocol332(messaging) { Settings = settings };
            }
            WriteCertificate(certType, cert);
        }

        /// <summary>
        /// Writes a certificate by announcing the write with its type and length, sending the data,
        /// then committing the secure area.
        /// </summary>
        private void WriteCertificate(CertificateType certType, IEnumerable<byte> cert)
        {
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            Tracer<Security>.WriteInformation("Writing {0} certificate: {1}", certType, BitConverter.ToString(cert.ToArray()).Replace("-", " "));
            var certTypes = new Dictionary<CertificateType, pf_oosc_type> { 
                { CertificateType.InfMidc, pf_oosc_type.mi_cert }, 
                { CertificateType.InfCcc, pf_oosc_type.cc_cert }, 
                { CertificateType.InfHwc, pf_oosc_type.hw_cert }, 
                { CertificateType.InfRdc, pf_oosc_type.rd_cert } };
            if (!certTypes.ContainsKey(certType))
            {
                throw new SecurityException("Certificate writing unsucessful. Unsupported certificate type: {0}", certType);
            }

            var extradata = cert.ToList();
            // Odd-length data gets one 0xFF byte, e.g. 301 bytes become 302, and the padded count
            // is what the control message announces.
            if ((extradata.Count() % 2) != 0)
            {
                extradata.Add(0xFF);
            }
            // The control message must precede the data write so the device knows the type and
            // length; the commit comes last.
            this.OoscControl(pf_oosc_action.write, certTypes[certType], (uint)extradata.Count(), 0x00);
            this.p332.SendAndReceive(PackageType.ReqOutOfSessionDataWrite, extradata, 2);
            this.OoscControl(pf_oosc_action.commit, pf_oosc_type.secure_area, 0x00, 0x00);
        }

        /// <summary>
        /// Sends two zero bytes on resource 0x08, message ID 0x35; expects reply ID 0x36 and
        /// reports presence when the first data byte is 0x01.
        /// </summary>
        public bool IsRdcPresent()
        {
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            byte[] data = new byte[2];
            var request = new IsiMessage() { Resource = 0x08, MessageId = 0x35, IsiData = data };
            var responce = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            if (responce[IsiMessage.MessageIdIndex] != 0x36)
            {
                throw new SecurityException("RDC presence check failed, wrong message id: got {0}, expected {1}", responce[IsiMessage.MessageIdIndex], (byte)0x36);
            }
            return responce.IsiData[0] == 0x01;
        }

        /// <summary>
        /// Asks resource 0x23, message ID 0x04, about one entry; reply ID 0x05 is required, and a
        /// first data byte of 0 means present.
        /// </summary>
        public bool IsCertificatePresent(ushort groupId, ushort index)
        {
            Tracer<Security>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // Payload is 14 bytes: group and index as 2-byte big-endian values (341 becomes 0x01
            // 0x55), two zeros, then 32-bit big-endian 0 and 10.
            var data = new List<byte>();

            data.AddRange(TtoA(groupId).Skip(2));
            data.AddRange(TtoA(index).Skip(2));
            data.AddRange(Enumerable.Repeat<byte>(0, 2));
            data.AddRange(TtoA(0));
            data.AddRange(TtoA(10));

            var request = new IsiMessage() { Resource = 0x23, MessageId = 0x04, IsiData = data.ToArray() };
            var responce = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            if (responce[IsiMessage.MessageIdIndex] != 0x05)
            {
                throw new SecurityException(
                    "RDC presence check failed, wrong message id: got {0}, expected {1}",
                    responce[IsiMessage.MessageIdIndex],
                    (byte)0x05);
            }
            return responce.IsiData[0] == 0x00;
        }

        /// <summary>
        /// Checks five entries of group 341 and, unless skipRdc is false, the RDC; every check
        /// runs, then one exception lists all missing names.
        /// </summary>
        public void DoCertificateCheck(bool skipRdc = true)
        {
            var certificates = new Dictionary<string, ushort>
            {
                { "DEVICE_KEYSET", 11 }, 
                { "Device certificate", 13 }, 
                { "IAP certificate", 16 }, 
                { "IAP test certificate", 19 }, 
                { "SVCTAG certificate", 22 }
            };

            var missingCertificates = new List<string>();
            if (!skipRdc && !this.IsRdcPresent())
            {
                missingCertificates.Add("Rdc");
            }
            
            foreach (var certificate in certificates)
            {
                if (!this.IsCertificatePresent(341, certificate.Value))
                {
                    missingCertificates.Add(certificate.Key);
                }
            }
            if (missingCertificates.Any())
            {
                throw new SecurityException("Certificate check failed. The following certificates are not written to the phone: {0}", string.Join(", ", missingCertificates));
            }
        }

        #endregion OOSE

        /// <summary>
        /// Gets or sets a value indicating whether [skip simlock write].
        /// </summary>
        /// <value><c>true</c> if [skip simlock write]; otherwise, <c>false</c>.</value>
        public bool SkipSimlockWrite { get; set; }

        /// <summary>
        /// Gets or sets the VPL parser.
        /// </summary>
        /// <value>The VPL parser.</value>
        /// <exception cref="SecurityException">VPL parser not set</exception>
        public VplParser VplParser
        {
            get
            {
                // Throws when no parser is set, which is the case before Initialize or after the
                // setter is given null.
                if (vplParser == null)
                {
                    throw new SecurityException("VPL parser not set");
                }
                return this.vplParser;
            }
            set
            {
                // Replaces the parser Initialize created; later VPL queries and file lookups use
                // the new one.
                this.vplParser = value;
            }
        }
        #endregion
    }
}
