/*
 * Reads and writes identification data on a connected device: RPC0 text, type designator, public
 * id, IMEI, production codes, and software and hardware versions. Most calls build a request, send
 * it through the single connectivity object with a five-second wait, check the reply's message id
 * and status byte, and then either throw InvalidResponseException or decode the payload.
 * Production and version calls go through lookup tables that CreateDictionaries fills with a
 * subblock id, a parser delegate and, for writes, a message builder per target, so Initialize must
 * run after CreateInstance and before those calls. Most parsers walk a reply whose byte 1 holds a
 * subblock count and step from subblock to subblock by each one's length byte.
 */
namespace Nokia.Sirrah.Info
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Nokia.Fuse;
    using Nokia.Fuse.Messages;
    using Nokia.Sirrah.Connectivity.Isi;
    using Nokia.Sirrah.Diagnostics;

    /// <summary>
    /// SirrahInfo class.
    /// Used to request various information from target device.
    /// </summary>
    public partial class SirrahInfo : ISirrahInfo, ISirrahInfoIsi
    {
        // Header length on variable sized response SB's
        private const byte InfoSbSnImeiStrLen = 16;
        // Isi Messages
        private const byte SecReadReq = 27;
        /// <summary>
        /// ReadPublicId compares the byte at IsiMessage.MessageIdIndex with this value before it
        /// reads any data. SecReadReq, the matching request id above, is also written into the
        /// Resource field of the serial number, version and production requests built further down.
        /// </summary>
        private const byte SecReadResp = 28;
        // Isi Subblocks
        private const byte SecPublicIdSb = 7;
        /// <summary>
        /// ReadPublicId requires IsiData[2] to equal SecPublicIdSb and IsiData[5] to equal this
        /// value (24). It then hex-encodes 20 bytes starting at IsiData[6].
        /// </summary>
        private const byte PublicIdSbLen = 24;

        /// <summary>
        /// Set once through CreateInstance and never replaced. Every exchange in this class goes
        /// through it. ReadRpc0 also installs a receive filter on it for one exchange and resets
        /// the filter to null afterwards.
        /// </summary>
        private readonly ISirrahIsiConnectivity sirrahIsiConnectivity;
        /// <summary>
        /// The wait passed to every SendAndReceive call in this class. No call site overrides it.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        // dictionaries
        private Dictionary<ProductionInfoTarget, System.Func<ProductionInfoSubblocks, string, IsiMessage>> productionInfoIsiMessages;
        /// <summary>
        /// Write builders for version targets. WriteVersionInfo looks up the builder, hands it the
        /// subblock id from versionTargetSubblocks and the caller's string, and sends the message
        /// it returns. CreateDictionaries registers Hw alone, so any other target throws
        /// KeyNotFoundException from the indexer before anything is sent.
        /// </summary>
        private Dictionary<VersionInfoTarget, System.Func<VersionInfoResponseSubblock, string, IsiMessage>> versionInfoIsiMessages;
        /// <summary>
        /// Maps a first-group version target to the subblock id its reply carries.
        /// ParseVersionResponse and WriteVersionInfo pass this id to the parser or builder, which
        /// compares it with the id byte of each subblock.
        /// </summary>
        private Dictionary<VersionInfoTarget, VersionInfoResponseSubblock> versionTargetSubblocks;
        /// <summary>
        /// Parser per first-group version target, invoked by ParseVersionResponse with the id from
        /// versionTargetSubblocks and the raw reply, and returning the decoded text. A target needs
        /// an entry both here and in versionTargetSubblocks, or the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<VersionInfoTarget, System.Func<VersionInfoResponseSubblock, IsiMessage, string>> versionInfos;
        /// <summary>
        /// Subblock ids for the second group of version targets, paired with the parsers in
        /// versionInfos2 the same way the first group's two tables pair.
        /// </summary>
        private Dictionary<VersionInfoTarget2, VersionInfoResponseSubblock> versionTarget2Subblocks;
        /// <summary>
        /// Parsers for the second version group. Naviscroll, CwsChipId, TouchSensorId,
        /// ProximitySensorId, NfcVersion, FwidVersion, MagnetometerId and HwDriverVersion each have
        /// their own byte layout. The remaining entries use the generic string parser
        /// VersionInfoResponse.
        /// </summary>
        private Dictionary<VersionInfoTarget2, System.Func<VersionInfoResponseSubblock, IsiMessage, string>> versionInfos2;
        /// <summary>
        /// Subblock id for each serial number target. The ids themselves come from the
        /// SerialNumberSubblock enum.
        /// </summary>
        private Dictionary<SerialNumberTarget, SerialNumberSubblock> serialNumberTargetSubblocks;
        /// <summary>
        /// The plain IMEI targets map to SerialNumberResponse, which returns ASCII text. The
        /// spare-to-net and SV-to-net targets map to SerialNumberSpareSvResponse, which returns
        /// nibble-swapped hex digits.
        /// </summary>
        private Dictionary<SerialNumberTarget, System.Func<SerialNumberSubblock, IsiMessage, string>> serialNumberInfos;
        /// <summary>
        /// Subblock id for each product info target. Every entry in productInfos uses
        /// ProductInfoResponse, which returns the text of the first subblock whose id matches.
        /// </summary>
        private Dictionary<ProductInfoTarget, ProductInfoSubblocks> productInfoTargetSubblocks;
        /// <summary>
        /// Each value takes the product info subblock id and the raw reply and returns the decoded
        /// text, or the empty string when no subblock matches.
        /// </summary>
        private Dictionary<ProductInfoTarget, System.Func<ProductInfoSubblocks, IsiMessage, string>> productInfos;
        /// <summary>
        /// Subblock id per production target. Reads (ParseProductionInfoResponse) and writes
        /// (WriteProductionInfo) both use it, so a read and a write of the same target address the
        /// same subblock id.
        /// </summary>
        private Dictionary<ProductionInfoTarget, ProductionInfoSubblocks> productionInfoTargetSubblocks;
        /// <summary>
        /// Most production targets use ProductionInfoResponse, which looks only at the first
        /// subblock. LongPsn, SnDefaultType and SecureChipSn have parsers that walk up to
        /// IsiData[1] subblocks.
        /// </summary>
        private Dictionary<ProductionInfoTarget, System.Func<ProductionInfoSubblocks, IsiMessage, string>> productionInfos;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sirrahIsiConnectivity">Sirrah ISI connectivity object</param>
        private SirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            // Only the connection is stored here. Every lookup table stays null until Initialize
            // runs, so a production or version call made before that fails with
            // NullReferenceException when it indexes a table.
            this.sirrahIsiConnectivity = sirrahIsiConnectivity;
        }

        /// <summary>
        /// Creates and returns new instance of this class.
        /// </summary>
        /// <param name="sirrahIsiConnectivity">Sirrah ISI connectivity object</param>
        public static ISirrahInfoIsi CreateInstance(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            // The constructor is private, so this is the way to obtain an instance. ReadRpc0,
            // ReadTypeDesignator, ReadPublicId and the IMEI reads work straight away. Production
            // and version calls need Initialize first.
            return new SirrahInfo(sirrahIsiConnectivity);
        }
        
        /// <summary>
        /// Initializes this object.
        /// This method must be called once before
        /// any of the other methods of this class are used.
        /// </summary>
        public void Initialize()
        {
            // Calling this again builds every table anew and assigns it over the old one. Nothing
            // else in the object is reset.
            this.CreateDictionaries();
        }

        /// <summary>
        /// Reads the RPC0 information string from device.
        /// </summary>
        /// <returns>RPC0 information</returns>
        public string ReadRpc0()
        {
            // Sends a PhoNet request with a fixed function and three-byte payload while a receive
            // filter is installed. It returns the reply data as ASCII, without the first two bytes
            // and the last byte. Transport failures become InvalidResponseException, and data too
            // short to slice becomes InvalidResponseParametersException.
            string rpcInfo;
            // Both messages get an instance up front because the catch blocks log their Contents,
            // and C# requires them to be definitely assigned even when the try body stopped early.
            PhoNetMessage reqMessage = new PhoNetMessage();
            PhoNetMessage respMessage = new PhoNetMessage();
            try
            {
                reqMessage.Function = 209;
                reqMessage.Data = new byte[] { 0x00, 0x03, 0x00 };
                // The filter words are used as given. The same filter must not outlive this call,
                // so both the success path and the FuseException handler clear it by passing null.
                int[] filter = new int[] { 0x10000001, 3, 0x10000002, 210, 0x10000200, 0x10000001, 9, 0x10000002, 3 };
                this.sirrahIsiConnectivity.SetFilter(filter);
                // The response content is not validated here. A malformed reply shows up only as
                // an out-of-range slice below.
                respMessage = this.sirrahIsiConnectivity.SendAndReceive(
                    reqMessage, this.defaultWaitTimeout, new MessageCheckParameters(MessageChecks.None, 0L));
                // The filter is cleared before parsing, so it is already gone if the slice below
                // throws. That is why the ArgumentOutOfRangeException handler does not clear it
                // again.
                this.sirrahIsiConnectivity.SetFilter((int[])null);
                // Skips two leading data bytes and drops the final one. With DataLength 20 the
                // text is bytes 2 to 18, 17 characters. A DataLength below 3 gives a negative
                // count, and Encoding.GetString throws ArgumentOutOfRangeException.
                rpcInfo = GetAsciiString(respMessage.Data, 2, respMessage.DataLength - 3);
            }
            catch (FuseException fe)
            {
                // A failed exchange never reaches the reset on the success path, so the filter has
                // to be cleared here as well.
                this.sirrahIsiConnectivity.SetFilter((int[])null);
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, {0}Request: {1}{2}Invalid response from device, response object is null",
                    Environment.NewLine,
                    BitConverter.ToString(reqMessage.Contents).Replace("-", ","),
                    Environment.NewLine));

                // Callers see the same exception type as for bad status bytes elsewhere in this
                // class. The FuseException is kept as the inner exception.
                throw new InvalidResponseException("Invalid response from device, response contains no data.", fe);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                // Reached when the reply data is too short or too long for the slice above. The
                // logged Contents come from whatever SendAndReceive returned.
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response format, response: {0}{1}",
                    Environment.NewLine,
                    BitConverter.ToString(respMessage.Contents).Replace("-", ",")));

                // This is the same exception type that ParseVersionResponse and
                // ParseProductionInfoResponse raise for a payload they cannot slice.
                throw new InvalidResponseParametersException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid response format"), aoore);
            }

            return rpcInfo;
        }

        /// <summary>
        /// Reads the type designator (third line of RPC0 information).
        /// </summary>
        /// <returns>Type designator or empty string</returns>
        public string ReadTypeDesignator()
        {
            // Each call performs a full RPC0 exchange and takes the third '\n'-separated line. For
            // "A\nB\nC\nD" the result is "C". A '\r' before the newline stays on the end of the
            // line, because only '\n' splits.
            string typeDesignator = string.Empty;
            string rpcInfo = this.ReadRpc0();
            string[] rpcLines = rpcInfo.Split(new char[] { '\n' });
            // Fewer than three lines, including an empty RPC0 text (which splits into one empty
            // line), leaves the empty string as the result instead of throwing.
            if (rpcLines.Length >= 3)
            {
                typeDesignator = rpcLines[2];
            }

            return typeDesignator;
        }

        /// <summary>
        /// Production read of the PSN target. It needs Initialize, because ReadProductionInfo and
        /// its parser look up the tables.
        /// </summary>
        public string ReadPsn()
        {
            return this.ReadProductionInfo(ProductionInfoTarget.Psn);
        }

        /// <summary>
        /// Same production read path with the ProductCode target. ProductionInfoResponse returns
        /// the text of the first subblock only, or the empty string if that subblock's id differs.
        /// </summary>
        public string ReadProductCode()
        {
            return this.ReadProductionInfo(ProductionInfoTarget.ProductCode);
        }

        /// <summary>
        /// Basic product code through the same production read path and parser as ReadProductCode.
        /// </summary>
        public string ReadBasicProductCode()
        {
            return this.ReadProductionInfo(ProductionInfoTarget.BasicProductCode);
        }

        /// <summary>
        /// Module code through the same production read path. An empty string means the first
        /// subblock did not match or its length byte was zero.
        /// </summary>
        public string ReadModuleCode()
        {
            return this.ReadProductionInfo(ProductionInfoTarget.ModuleCode);
        }

        /// <summary>
        /// IMEI read. This path uses no lookup table, so it works before Initialize. It throws
        /// InvalidResponseException on a wrong id, status, subblock id or length byte.
        /// </summary>
        public string ReadImei()
        {
            return this.ReadSerialNumberInfo(SerialNumberTarget.ImeiPlain);
        }

        /// <summary>
        /// Second IMEI, through the same request path as ReadImei but with the Imei2Plain target
        /// byte.
        /// </summary>
        public string ReadImei2()
        {
            return this.ReadSerialNumberInfo(SerialNumberTarget.Imei2Plain);
        }

        /// <summary>
        /// Reads the public id from device.
        /// </summary>
        /// <returns>Public id as hex string</returns>
        public string ReadPublicId()
        {
            // Send security read request message
            IsiMessage reqMessage = new IsiMessage()
            {
                Resource = 8,
                MessageId = SecReadReq,
                IsiData = new byte[] { 0x00, 0x0B }
            };

            // The reply is validated in a fixed order: message id, status byte (only 0x01
            // continues), subblock id at IsiData[2], then length byte at IsiData[5]. Each failing
            // check is traced and then throws InvalidResponseException.
            IsiMessage respMessage = this.sirrahIsiConnectivity.SendAndReceive(reqMessage, this.defaultWaitTimeout);
            // If the message id is wrong, the first data byte is still cast to ResponseStatus for
            // the trace and exception text. A value the enum does not define prints as its number.
            if (respMessage[IsiMessage.MessageIdIndex] != SecReadResp)
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString(),
                    Environment.NewLine,
                    BitConverter.ToString(reqMessage.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(respMessage.Contents).Replace("-", ",")));

                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}",
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString()));
            }

            // Check if Response failed
            switch (respMessage[IsiMessage.FirstDataByteIndex])
            {
                case 0x00: // SEC_STATUS_FAIL
                    Tracer<SirrahInfo>.WriteError("SEC_STATUS_FAIL (0x00) received");
                    throw new InvalidResponseException("SEC_STATUS_FAIL (0x00) received from device");
                case 0x01: // SEC_STATUS_OK
                    Tracer<SirrahInfo>.WriteInformation("SEC_STATUS_OK received from device");
                    break;
                // Any status byte other than the two handled above is rejected as well. The trace
                // records the raw value in decimal.
                default:
                    Tracer<SirrahInfo>.WriteInformation(
                        "Reponse byte (FirstDataByteIndex):" + respMessage[IsiMessage.FirstDataByteIndex] + " 0x00 expected");
                    throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture,
                        "Invalid response from device, device responded: {0}, 0x01 (SEC_STATUS_OK) expected",
                        ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString()));
            }

            // Check for right subblock
            if (respMessage.IsiData[2] != SecPublicIdSb)
            {
                // The subblock id is checked before the length because the length byte belongs to
                // the subblock layout.
                Tracer<SirrahInfo>.WriteError("SEC_PUBLIC_ID_SB (0x07) not received");
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture,
                    "SEC_PUBLIC_ID_SB (0x07) not received, device responded: {0}",
                    respMessage.IsiData[2]));
            }

            // Check public id length
            if (respMessage.IsiData[5] != PublicIdSbLen)
            {
                // The length is checked exactly. A reply with more data still passes if this byte
                // is 24, and only the next 20 bytes are used.
                Tracer<SirrahInfo>.WriteError("Public Id length is wrong, 0x18 expected");
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture,
                    "Public Id length is wrong: {0}, 0x18 expected",
                    respMessage.IsiData[5]));
            }

            // Encodes the 20 bytes after the six leading data bytes as uppercase hex with no
            // separators, giving 40 characters; bytes 0A 1B ... become "0A1B...". If fewer than 26
            // data bytes arrived, Take yields what exists and the string is shorter.
            return BitConverter.ToString(respMessage.IsiData.Skip(6).Take(20).ToArray()).Replace("-", string.Empty);
        }

        /// <summary>
        /// Software version through the version read path with the Mcusw target.
        /// VersionInfoResponse returns the text of the first matching subblock, one byte shorter
        /// than its length byte.
        /// </summary>
        public string ReadSwVersion()
        {
            return this.ReadVersionInfo(VersionInfoTarget.Mcusw);
        }

        /// <summary>
        /// Hardware id. For the Hw subblock, VersionInfoResponse reads exactly four characters
        /// regardless of the length byte, as long as that byte is nonzero.
        /// </summary>
        public string ReadHwId()
        {
            return this.ReadVersionInfo(VersionInfoTarget.Hw);
        }

        /// <summary>
        /// CreateProductionInfoMessageFromString rejects a string whose length differs from
        /// ProductionSnStrLen with ArgumentException, before anything is sent.
        /// </summary>
        public void WritePsn(string psn)
        {
            this.WriteProductionInfo(ProductionInfoTarget.Psn, psn);
        }

        /// <summary>
        /// The product code may be from Min to ProductCodeStrLen characters long. Otherwise
        /// ArgumentException is thrown and no message is sent.
        /// </summary>
        public void WriteProductCode(string productCode)
        {
            this.WriteProductionInfo(ProductionInfoTarget.ProductCode, productCode);
        }

        /// <summary>
        /// The basic product code may be from Min to BasicProductCodeStrLen characters long,
        /// checked before sending.
        /// </summary>
        public void WriteBasicProductCode(string basicProductCode)
        {
            this.WriteProductionInfo(ProductionInfoTarget.BasicProductCode, basicProductCode);
        }

        /// <summary>
        /// The module code may be from Min to ModuleCodeStrLen characters long, checked before
        /// sending.
        /// </summary>
        public void WriteModuleCode(string moduleCode)
        {
            this.WriteProductionInfo(ProductionInfoTarget.ModuleCode, moduleCode);
        }

        /// <summary>
        /// The HW id is sent as given in an InfoWriteReq built by
        /// CreateVersionInfoMessageFromString. No length check is made on it first.
        /// </summary>
        public void WriteHwId(string hwId)
        {
            this.WriteVersionInfo(VersionInfoTarget.Hw, hwId);
        }
             
        // Private methods

        private static string GetAsciiString(byte[] byData, int posStringIndex, int stringLength)
        {
            // Bytes above 0x7F decode as '?' with Encoding.ASCII. An index or count outside the
            // array throws ArgumentOutOfRangeException, which the Parse* wrappers and ReadRpc0
            // turn into InvalidResponseParametersException.
            return Encoding.ASCII.GetString(byData, posStringIndex, stringLength);
        }

        /// <summary>
        /// Handles subblock's string. Some of the InfoRead subblocks
        /// don't have string within so this method must be overloaded for them
        /// to work properly. For more info check documentation.
        /// </summary>
        /// <param name="infoReadResp">The response received from PNS.</param>
        /// <param name="posOfSubBlockFirstByte">The first position on PnsPep's byte array related to the start of the subblock.</param>
        /// <param name="posOfInfoStringLengthByte">The offset from posOfSubBlockFirstByte param of the byte that indicates the length of the information string.</param>
        /// <param name="posOfInfoStringStart">The offset from posOfSubBlockFirstByte param, where the actual information string starts.</param>
        /// <param name="responseSubblock">The subblock to parse. See enum for possible variables.</param>
        /// <param name="found">If found is set to false after calling the method, DO NOT USE the return value.</param>
        /// <param name="fixedLengthInfoString">Information string length position</param>
        /// <param name="infoStringLen">Expected infoString length</param>
        private static string HandleSubblockString(
            IsiMessage infoReadResp,
            int posOfSubBlockFirstByte,
            int posOfInfoStringLengthByte,
            int posOfInfoStringStart,
            byte responseSubblock,
            out bool found,
            bool fixedLengthInfoString,
            int infoStringLen)
        {
            // posOfSubBlockFirstByte points one byte before the subblock, so the id is read at +1.
            // Text is returned only when that id matches and the length byte at the given offset
            // is nonzero. Otherwise found stays false and the empty string comes back.
            string retVal = String.Empty;
            found = false;

            // If the response is according what we ordered and it contains data
            if (infoReadResp.IsiData[posOfSubBlockFirstByte + 1] == responseSubblock
                && infoReadResp.IsiData[posOfSubBlockFirstByte + posOfInfoStringLengthByte] > 0)
            {
                // Fixed mode uses the length byte only for the nonzero test and reads
                // infoStringLen - 1 bytes. With infoStringLen 5, as VersionInfoResponse passes for
                // Hw, that is four characters.
                if (fixedLengthInfoString)
                {
                    retVal = GetAsciiString(
                        infoReadResp.IsiData,
                        posOfSubBlockFirstByte + posOfInfoStringStart,
                        infoStringLen - 1);
                }
                else
                {
                    // Variable mode reads one byte fewer than the length byte states, matching the
                    // builders below, which store text length plus one. A length byte of 13 yields
                    // 12 characters. A length byte of 1 yields the empty string with found set to
                    // true.
                    retVal = GetAsciiString(
                        infoReadResp.IsiData,
                        posOfSubBlockFirstByte + posOfInfoStringStart,
                        infoReadResp.IsiData[posOfSubBlockFirstByte + posOfInfoStringLengthByte] - 1);
                }

                found = true;
            }

            return retVal;
        }

        /// <summary>
        /// Formats a 16-bit value as two big-endian hex bytes joined by '.', so 0x0312 becomes
        /// "03.12". BitConverter.GetBytes follows the host's byte order, hence the reverse on
        /// little-endian hosts.
        /// </summary>
        private static string GetStringRepresentationOfBytesFromInt16(short data)
        {
            byte[] byteArray = BitConverter.GetBytes(data);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(byteArray);
            }

            return BitConverter.ToString(byteArray).Replace("-", ".");
        }

        /// <summary>
        /// Reads four bytes at position as a big-endian signed integer; 00 00 27 DB gives 10203. If
        /// fewer than four bytes remain after position, Array.Copy throws ArgumentException, which
        /// the parse wrappers do not catch.
        /// </summary>
        private static Int32 GetInt32FromByteTable(byte[] byData, int position)
        {
            byte[] succByte = new byte[4];
            Array.Copy(byData, position, succByte, 0, 4);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(succByte);
            }

            return BitConverter.ToInt32(succByte, 0);
        }

        /// <summary>
        /// Unsigned form of the same big-endian read. FF FF FF FE gives 4294967294 instead of the
        /// -2 that the signed version returns.
        /// </summary>
        private static UInt32 GetUInt32FromByteTable(byte[] byData, int position)
        {            
            byte[] succByte = new byte[ 4 ];
            Array.Copy( byData, position, succByte, 0, 4 );
            if ( BitConverter.IsLittleEndian )
            {
                Array.Reverse( succByte );
            }                       

            return BitConverter.ToUInt32( succByte, 0 );
        }

        /// <summary>
        /// Two-byte big-endian read, so 01 02 gives 258 on either host byte order.
        /// </summary>
        private static UInt16 GetUInt16FromByteTable(byte[] byData, int position)
        {
            byte[] succByte = new byte[2];
            Array.Copy(byData, position, succByte, 0, 2);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(succByte);
            }

            return BitConverter.ToUInt16(succByte, 0);
        }

        // Convert a byte array to a BCD string
        private static string BcdStringFromByteArray(byte[] byData, int length, int position)
        {
            // Writes each byte as two hex digits with the low nibble first, so 21 43 gives "1234".
            // A nibble of F stays as the letter: 21 F3 gives "123F". Each byte adds two
            // characters, so length bytes give 2 × length characters.
            string bcdString = string.Empty;
            byte[] subByte = new byte[1];
            
            for (int i = 0; i < length; i++)
            {
                Array.Copy(byData, position, subByte, 0, 1);
                string byteInHex = BitConverter.ToString(subByte);
                // BitConverter.ToString of one byte is always two uppercase hex digits, so
                // reversing the characters swaps the nibbles.
                string flipedString = new string(byteInHex.ToCharArray().Reverse().ToArray());
                bcdString += flipedString;

                position++;
            }

            return bcdString;
        }

        /// <summary>
        /// Reads serial number info from device and parses the response
        /// </summary>
        /// <param name="serialNumberTarget">Serial number target to be read</param>
        private string ReadSerialNumberInfo(SerialNumberTarget serialNumberTarget)
        {
            // send info read request message
            IsiMessage infoReadReq = new IsiMessage()
            {
                Resource = SecReadReq,
                MessageId = (byte)IsiMsgId.SerialNumberReadReq,
                IsiData = new byte[] { (byte)serialNumberTarget }
            };

            // The request data is the single target byte. The reply must carry the serial number
            // response id and an Ok status, and its IMEI subblock is checked and sliced directly,
            // not through a parser table.
            IsiMessage infoReadResp = this.sirrahIsiConnectivity.SendAndReceive(infoReadReq, this.defaultWaitTimeout);
            if (infoReadResp[IsiMessage.MessageIdIndex] != (byte)IsiMsgId.SerialNumberReadResp)
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)infoReadResp[IsiMessage.FirstDataByteIndex]).ToString(),
                    Environment.NewLine,
                    BitConverter.ToString(infoReadReq.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(infoReadResp.Contents).Replace("-", ",")));

                throw new InvalidResponseException("Invalid response from device, device responded: " +
                    ((ResponseStatus)infoReadResp[IsiMessage.FirstDataByteIndex]).ToString());
            }

            // Check if Response failed
            switch (infoReadResp[IsiMessage.FirstDataByteIndex])
            {
                case (byte)ResponseStatus.Ok: // Response OK
                    Tracer<SirrahInfo>.WriteInformation("INFO_OK received from device");
                    break;
                case (byte)ResponseStatus.Fail:
                    Tracer<SirrahInfo>.WriteError(
                        "INFO_FAIL (0x01) received");
                    throw new InvalidResponseException(
                        "INFO_FAIL (0x01) response from device");
                // Status values other than Ok and Fail are treated as errors too.
                default:
                    Tracer<SirrahInfo>.WriteInformation(
                        "Reponse byte (FirstDataByteIndex):" + infoReadResp[IsiMessage.FirstDataByteIndex] + " 0x00 expected");
                    throw new InvalidResponseException(
                        "Invalid response from device, device responded: " +
                        ((ResponseStatus)infoReadResp[IsiMessage.FirstDataByteIndex]).ToString() +
                        ", 0x00 expected");
            }

            // Check for right subblock
            if (infoReadResp.IsiData[2] != (byte)SerialNumberSubblock.ImeiPlain 
                && infoReadResp.IsiData[2] != (byte)SerialNumberSubblock.Imei2Plain)
            {
                Tracer<SirrahInfo>.WriteError(
                    "INFO_SB_SN_IMEI_PLAIN (0x41) or INFO_SB_SN_IMEI2_PLAIN (0x7A) not received");
                throw new InvalidResponseException(
                    "INFO_SB_SN_IMEI_PLAIN (0x41) or INFO_SB_SN_IMEI2_PLAIN (0x7A) not received, device responded: " +
                    infoReadResp.IsiData[2]);
            }

            // Check Imei length
            if (infoReadResp.IsiData[5] != SirrahInfo.InfoSbSnImeiStrLen)
            {
                // IsiData[5] is the string length byte and must be exactly 16. After this check,
                // 15 ASCII characters are taken from IsiData[6], one fewer than the length byte,
                // as in HandleSubblockString.
                Tracer<SirrahInfo>.WriteError(
                    "Imei length is wrong, 0x10 expected");
                throw new InvalidResponseException(
                    "Imei length is wrong: " + infoReadResp.IsiData[5] + ", 0x10 expected");
            }

            // Parse & return info
            return GetAsciiString(infoReadResp.IsiData, 6, 15);
        }

        /// <summary>
        /// Reads version info from device and
        /// calls relevant method to handle the response
        /// </summary>
        /// <param name="versionInfo">Version info target to be read</param>
        private string ReadVersionInfo(VersionInfoTarget versionInfo)
        {
            // Send product info read request message
            IsiMessage reqMessage = new IsiMessage();
            // The request carries the target as a big-endian 16-bit selector in the first two of
            // six data bytes. The other four bytes stay zero.
            reqMessage.Resource = SecReadReq;
            reqMessage.MessageId = (byte)IsiMsgId.InfoReadReq;
            // Data var first 2 byte is critical here
            byte[] reqSelectorBytes = BitConverter.GetBytes((short)versionInfo);
            
            // If processor is intel (little endian) then data is sent in next direction (swap)
            if (BitConverter.IsLittleEndian)
            {
                // For a target value of 0x0102, GetBytes gives 02 01 on a little-endian host.
                // Reversing that yields 01 02, so the wire order is the same on every host.
                Array.Reverse(reqSelectorBytes);
            }

            // Six bytes are allocated but only the first two are written. C# zero-fills the other
            // four.
            byte[] isiData = new byte[6];
            Array.Copy(reqSelectorBytes, 0, isiData, 0, 2);
            reqMessage.IsiData = isiData;
            
            IsiMessage respMessage = this.sirrahIsiConnectivity.SendAndReceive(reqMessage, defaultWaitTimeout);
            // The condition holds exactly when the id is not InfoReadResp or the status byte is
            // not Ok. Either case is traced with both messages as comma-separated hex and then
            // thrown.
            if (respMessage[IsiMessage.MessageIdIndex] != (byte)IsiMsgId.InfoReadResp
                || (respMessage[IsiMessage.MessageIdIndex] == (byte)IsiMsgId.InfoReadResp
                    && respMessage[IsiMessage.FirstDataByteIndex] != (byte)ResponseStatus.Ok))
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString(),
                    Environment.NewLine,
                    BitConverter.ToString(reqMessage.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(respMessage.Contents).Replace("-", ",")));

                throw new InvalidResponseException("Invalid response from device, device responded: " +
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString());
            }

            // The decoding step is picked from versionInfos by target, so this path needs
            // Initialize. A target missing from the table throws KeyNotFoundException there.
            return this.ParseVersionResponse(versionInfo, respMessage);
        }

        /// <summary>
        /// Writes (sets) Version Info to device
        /// </summary>
        /// <param name="versionInfoTarget">Target to set</param>
        /// <param name="versionInfo">Data to set</param>        
        private void WriteVersionInfo(VersionInfoTarget versionInfoTarget, string versionInfo)
        {
            // Send respective message
            IsiMessage reqMessage = this.versionInfoIsiMessages[versionInfoTarget].Invoke(
                this.versionTargetSubblocks[versionInfoTarget], versionInfo);

            // The builder above has already turned the string into a request. A reply that is not
            // InfoWriteResp with status Ok throws InvalidResponseException, and nothing is
            // returned on success.
            IsiMessage respMessage = this.sirrahIsiConnectivity.SendAndReceive(
                reqMessage, this.defaultWaitTimeout);
            if (respMessage[IsiMessage.MessageIdIndex] != (byte)IsiMsgId.InfoWriteResp
                || (respMessage[IsiMessage.MessageIdIndex] == (byte)IsiMsgId.InfoWriteResp
                    && respMessage[IsiMessage.FirstDataByteIndex] != (byte)ResponseStatus.Ok))
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString(),
                    Environment.NewLine,
                    BitConverter.ToString(reqMessage.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(respMessage.Contents).Replace("-", ",")));

                throw new InvalidResponseException("Invalid response from device, device responded: " +
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString());
            }
        }

        /// <summary>
        /// Parses version info response
        /// </summary>
        /// <param name="versionInfoTarget">version info target</param>
        /// <param name="versionReadResp">response from device</param>
        /// <returns>parsed type</returns>
        private string ParseVersionResponse(
            VersionInfoTarget versionInfoTarget,
            IsiMessage versionReadResp)
        {
            // Slice errors from the parser, meaning ArgumentOutOfRangeException from
            // Encoding.GetString or Array.Copy, become InvalidResponseParametersException.
            // IndexOutOfRangeException from indexing a short reply, ArgumentException from
            // Array.Copy and KeyNotFoundException for an unregistered target pass through
            // unchanged.
            try
            {
                return this.versionInfos[versionInfoTarget].Invoke(
                    this.versionTargetSubblocks[versionInfoTarget], versionReadResp);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response format, response: {0}{1}",
                    Environment.NewLine,
                    BitConverter.ToString(versionReadResp.Contents).Replace("-", ",")));

                throw new InvalidResponseParametersException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid response format"), aoore);
            }
        }

        /// <summary>
        /// Creates production info read response isi message version info from string
        /// </summary>
        /// <param name="productionInfoSubblock">which subblock type to create</param>
        /// <param name="prodInfo">the info</param>
        /// <returns>isi message</returns>
        private IsiMessage CreateProductionInfoMessageFromString(
            ProductionInfoSubblocks productionInfoSubblock,
            string prodInfo)
        {
            // Validates the string length against the subblock's limit. It then builds a
            // ProductionInfoWriteReq whose data is two fixed bytes followed by one subblock padded
            // to a multiple of four. Subblock types other than the four cases below pass without
            // any length check.
            bool errorsFound = false;
            string errorText = string.Empty;
            switch (productionInfoSubblock)
            {
                case ProductionInfoSubblocks.PsnSubblock:
                    // The PSN must match ProductionSnStrLen exactly. The enum value is cast to
                    // byte for the comparison.
                    if (prodInfo.Length != (byte)InfoStringLength.ProductionSnStrLen)
                    {
                        errorText = "given length " + prodInfo.Length.ToString(
                            CultureInfo.InvariantCulture) + ", required " +
                            InfoStringLength.ProductionSnStrLen.ToString();
                        errorsFound = true;
                    }
                    break;
                case ProductionInfoSubblocks.ProductCode:
                    // The product code accepts any length from Min to ProductCodeStrLen, both ends
                    // included.
                    if (prodInfo.Length < (byte)InfoStringLength.Min ||
                        prodInfo.Length > (byte)InfoStringLength.ProductCodeStrLen)
                    {
                        errorText = "given length " + prodInfo.Length.ToString(
                            CultureInfo.InvariantCulture) + ", required " +
                            (byte)InfoStringLength.Min + " to " +
                            InfoStringLength.ProductCodeStrLen.ToString();
                        errorsFound = true;
                    }
                    break;
                case ProductionInfoSubblocks.BasicProductCode:
                    // Same inclusive range check, with BasicProductCodeStrLen as the upper limit.
                    if (prodInfo.Length < (byte)InfoStringLength.Min ||
                        prodInfo.Length > (byte)InfoStringLength.BasicProductCodeStrLen)
                    {
                        errorText = "given length " + prodInfo.Length.ToString(
                            CultureInfo.InvariantCulture) + ", required " +
                            (byte)InfoStringLength.Min + " to " +
                            InfoStringLength.BasicProductCodeStrLen.ToString();
                        errorsFound = true;
                    }
                    break;
                case ProductionInfoSubblocks.ModuleCode:
                    // Same inclusive range check, with ModuleCodeStrLen as the upper limit.
                    if (prodInfo.Length < (byte)InfoStringLength.Min ||
                        prodInfo.Length > (byte)InfoStringLength.ModuleCodeStrLen)
                    {
                        errorText = "given length " + prodInfo.Length.ToString(
                            CultureInfo.InvariantCulture) + ", required " +
                            (byte)InfoStringLength.Min + " to " +
                            InfoStringLength.ModuleCodeStrLen.ToString();
                        errorsFound = true;
                    }
                    break;
            }

            // The message is not built and nothing is sent. The ArgumentException names prodInfo
            // as the offending parameter.
            if (errorsFound)
            {
                Tracer<SirrahInfo>.WriteError(
                    string.Format(CultureInfo.InvariantCulture, "Wrong length of argument \"String prodInfo\": " + errorText));

                throw new ArgumentException("Wrong length of argument: " + errorText, "prodInfo");
            }

            // Create version info write isi message
            IsiMessage reqMessage = new IsiMessage();
            reqMessage.Resource = SecReadReq;
            reqMessage.MessageId = (byte)IsiMsgId.ProductionInfoWriteReq;
            // Subblock size is four header bytes, the text and one trailing zero byte, rounded up
            // to a multiple of four. A 12-character string gives 17, which is padded to 20.
            int sbLen = 4 + prodInfo.Length + 1;
            while (sbLen % 4 != 0)
            {
                sbLen++; // Adjust length bytes until is divisible by 4
            }

            // Make subblock
            byte[] reqSubblock = new byte[sbLen];
            // Header layout is id, total subblock length, a zero byte, then text length plus one.
            // For the 12-character example the header is id, 20, 0, 13.
            reqSubblock[0] = (byte)productionInfoSubblock;
            // The cast keeps only the low eight bits, so an unchecked long string wraps. For
            // example, 252 characters give 257, padded to 260 and stored as 4.
            reqSubblock[1] = (byte)(sbLen);
            reqSubblock[2] = 0;
            reqSubblock[3] = (byte)(prodInfo.Length + 1);

            // Convert the data to bytes
            byte[] infoStringAscii = Encoding.ASCII.GetBytes(prodInfo);

            // isiData is the two fixed bytes plus the padded subblock, 22 bytes in the example.
            // Encoding.ASCII writes at most one byte per character, substituting '?' for non-ASCII
            // ones, so the text always fits after the four header bytes.
            byte[] isiData = new byte[2 + sbLen];
            isiData[0] = 0x00;
            isiData[1] = 0x01;

            // Copy data
            Array.Copy(infoStringAscii, 0, reqSubblock, 4, infoStringAscii.Length);

            // The bytes after the text stay zero. They supply the extra byte counted in
            // reqSubblock[3] and the padding up to the multiple of four.
            Array.Copy(reqSubblock, 0, isiData, 2, sbLen);

            reqMessage.IsiData = isiData;
            return reqMessage;
        }

        /// <summary>
        /// Creates version info read response isi message version info from string
        /// </summary>
        /// <param name="versionInfoType">which subblock type to create</param>
        /// <param name="versionInfo">the info</param>
        /// <returns>isi message</returns>
        private IsiMessage CreateVersionInfoMessageFromString(
            VersionInfoResponseSubblock versionInfoType,
            string versionInfo)
        {
            // Create version info write isi message
            IsiMessage reqMessage = new IsiMessage();
            // Same layout as the production write builder, but with InfoWriteReq as the message id
            // and no length validation. For "AB12", 4 + 4 + 1 = 9 is padded to 12, the header is
            // id, 12, 0, 5, and isiData is 14 bytes.
            reqMessage.Resource = SecReadReq;
            reqMessage.MessageId = (byte)IsiMsgId.InfoWriteReq;
            int sbLen = 4 + versionInfo.Length + 1;
            // At most three increments are needed, since the remainder modulo 4 is between 1 and 3
            // when the loop runs.
            while (sbLen % 4 != 0)
            {
                sbLen++; // Adjust length bytes until is divisible by 4
            }
            
            // Make subblock
            byte[] reqSubblock = new byte[sbLen];
            reqSubblock[0] = (byte)versionInfoType;
            reqSubblock[1] = (byte)(sbLen);
            reqSubblock[2] = 0;
            reqSubblock[3] = (byte)(versionInfo.Length + 1);

            // Convert the data to bytes
            byte[] infoStringAscii = Encoding.ASCII.GetBytes(versionInfo);

            // The first two data bytes are the same fixed pair the production builder writes. The
            // padded subblock follows from index 2.
            byte[] isiData = new byte[2 + sbLen];
            isiData[0] = 0x00;
            isiData[1] = 0x01;

            // Copy data
            Array.Copy(infoStringAscii, 0, reqSubblock, 4, infoStringAscii.Length);

            Array.Copy(reqSubblock, 0, isiData, 2, sbLen);

            reqMessage.IsiData = isiData;
            return reqMessage;
        }

        /// <summary>
        /// Extracts SubBlock Subblock from IsiMessage Message.Data and
        /// calls relevant method to handle extracted subblock
        /// </summary>
        /// <param name="productionInfo">Production Info Type to be read</param>
        private string ReadProductionInfo(ProductionInfoTarget productionInfo)
        {
            // Send info read request message
            IsiMessage reqMessage = new IsiMessage();
            // Unlike ReadVersionInfo, the request data is exactly the two-byte big-endian selector
            // with nothing after it.
            reqMessage.Resource = SecReadReq;
            reqMessage.MessageId = (byte)IsiMsgId.ProductionInfoReadReq;

            // Data var first 2 byte is critical here
            byte[] reqSelectorBytes = BitConverter.GetBytes((short)productionInfo);
            
            // If processor is intel (little endian) then data is sent in next direction (swap)
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(reqSelectorBytes);
            }

            reqMessage.IsiData = reqSelectorBytes;
            IsiMessage respMessage = this.sirrahIsiConnectivity.SendAndReceive(reqMessage, defaultWaitTimeout);
            // The reply is rejected unless it is ProductionInfoReadResp with status Ok. The trace
            // carries both messages in comma-separated hex.
            if (respMessage[IsiMessage.MessageIdIndex] != (byte)IsiMsgId.ProductionInfoReadResp
                || (respMessage[IsiMessage.MessageIdIndex] == (byte)IsiMsgId.ProductionInfoReadResp
                    && respMessage[IsiMessage.FirstDataByteIndex] != (byte)ResponseStatus.Ok))
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString(),
                    Environment.NewLine,
                    BitConverter.ToString(reqMessage.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(respMessage.Contents).Replace("-", ",")));

                throw new InvalidResponseException("Invalid response from device, device responded: " +
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString());
            }

            // Decoding is picked by target through productionInfos and
            // productionInfoTargetSubblocks, both filled by Initialize.
            return this.ParseProductionInfoResponse(productionInfo, respMessage);            
        }
        
        /// <summary>
        /// Writes (sets) Production Info to device
        /// </summary>
        /// <param name="productionInfoType">Production info target to set</param>
        /// <param name="productInfo">Data to set</param>        
        private void WriteProductionInfo(ProductionInfoTarget productionInfoType, string productInfo)
        {
            // Send respective message
            IsiMessage reqMessage = this.productionInfoIsiMessages[
                productionInfoType].Invoke(
                    this.productionInfoTargetSubblocks[
                        productionInfoType], productInfo);

            // The builder has already checked the length and built the request. Targets without a
            // builder throw KeyNotFoundException before sending; Psn, ProductCode,
            // BasicProductCode and ModuleCode are the registered ones. A reply other than
            // ProductionInfoWriteResp with status Ok throws.
            IsiMessage respMessage = this.sirrahIsiConnectivity.SendAndReceive(reqMessage, this.defaultWaitTimeout);
            if (respMessage[IsiMessage.MessageIdIndex] != (byte)IsiMsgId.ProductionInfoWriteResp
                || (respMessage[IsiMessage.MessageIdIndex] == (byte)IsiMsgId.ProductionInfoWriteResp
                    && respMessage[IsiMessage.FirstDataByteIndex] != (byte)ResponseStatus.Ok))
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString(),
                    Environment.NewLine,
                    BitConverter.ToString(reqMessage.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(respMessage.Contents).Replace("-", ",")));

                throw new InvalidResponseException("Invalid response from device, device responded: " +
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString());
            }
        }

        /// <summary>
        /// Parses production info response
        /// </summary>
        /// <param name="productionInfoType">production info target</param>
        /// <param name="prodInfoResp">response from device</param>
        /// <returns>parsed type</returns>
        private string ParseProductionInfoResponse(
            ProductionInfoTarget productionInfoType,
            IsiMessage prodInfoResp)
        {
            // Applies the same exception translation as ParseVersionResponse, for the production
            // tables. Only ArgumentOutOfRangeException is converted.
            try
            {
                return this.productionInfos[productionInfoType].Invoke(
                    this.productionInfoTargetSubblocks[productionInfoType], prodInfoResp);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                Tracer<SirrahInfo>.WriteError(string.Format(CultureInfo.InvariantCulture,
                    "Invalid response format, response: {0}{1}",
                    Environment.NewLine,
                    BitConverter.ToString(prodInfoResp.Contents).Replace("-", ",")));

                throw new InvalidResponseParametersException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid response format"), aoore);
            }
        }
        
        private string VersionInfoResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage versionReadResp)
        {
            // Walks up to IsiData[1] subblocks, stepping by each subblock's length byte at pos +
            // 2, and stops at the first one whose id matches. If none matches, the empty string
            // from the last attempt is returned.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            // A count of zero skips the loop entirely and yields the empty string.
            int iteratorLen = versionReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            int len = 0;
            bool fixedLenInfoStr = false;

            // Hw text is read in fixed mode with length 5, which means four characters, whatever
            // the length byte holds.
            if (versionInfoResponseSubblock == VersionInfoResponseSubblock.Hw)
            {
                fixedLenInfoStr = true;
                len = 5;
            }

            // If the first subblock's length byte is 12, the second subblock is examined at pos 13
            // with its id at IsiData[14]. A length byte of 0 leaves pos unchanged, so the same
            // subblock is tried until the count runs out.
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                outputInfoString = HandleSubblockString(
                    versionReadResp,
                    posOfSubBlockFirstByte,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)versionInfoResponseSubblock,
                    out found,
                    fixedLenInfoStr,
                    len);

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + versionReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string ProductionInfoResponse(
            ProductionInfoSubblocks productionInfoSubblock,
            IsiMessage productionInfoResp)
        {
            // Only the first subblock is examined. The loop bound is fixed at one whatever
            // IsiData[1] holds, so a reply whose first subblock has another id returns the empty
            // string.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;

            // This element represents elements in subblock
            // productInfoResp.IsiData[posOfSubBlockFirstByte] 
            // Is always 1 if response is ok.
            // IsiData[1] = element count
            // Due to this it is not array
            var found = false;
            for (int i = 0; i < 1 && !found; i++)
            {
                outputInfoString = HandleSubblockString(
                    productionInfoResp,
                    posOfSubBlockFirstByte,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)productionInfoSubblock,
                    out found, false, 0);

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + productionInfoResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string ProductInfoResponse(
            ProductInfoSubblocks productInfoSubblock,
            IsiMessage productInfoResp)
        {
            // The same generic search as VersionInfoResponse without the fixed-length case. It
            // returns the text of the first subblock whose id matches, or the empty string.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = productInfoResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                outputInfoString = HandleSubblockString(
                    productInfoResp,
                    posOfSubBlockFirstByte,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)productInfoSubblock,
                    out found, false, 0);

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + productInfoResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfoByDspCoreSrvResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // Searches for the requested id. On each subblock that does not match, it also tries
            // reading that subblock as the 0x64 extension using the extended offsets, but resets
            // found so the search goes on. The result is the requested text if found, otherwise
            // whatever the extension attempt on the last examined subblock gave.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                outputInfoString = HandleSubblockString(
                    prodInfoReadResp,
                    posOfSubBlockFirstByte,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)versionInfoResponseSubblock,
                    out found, false, 0);

                // outputInfoString is overwritten on every pass. An extension string read from an
                // early subblock is therefore replaced by the empty result of a later subblock
                // that is neither the target nor 0x64.
                if (!found)
                {
                    // Extension subblock (0x64)
                    outputInfoString = HandleSubblockString(
                        prodInfoReadResp,
                        posOfSubBlockFirstByte,
                        (int)ProductionInfoResponseSubblock.ExtInfoStringLengthIndex,
                        (int)ProductionInfoResponseSubblock.ExtInfoStringStart,
                        0x64,
                        out found, false, 0);
                    found = false; // Need to loop until versionInfoResponseSubblock is found
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string ProductionInfoPsnSecureChipResponse(
        ProductionInfoSubblocks productionInfoSubblock,
            IsiMessage productionInfoResp)
        {
            // Follows the same pattern as VersionInfoByDspCoreSrvResponse with 0x59 as the
            // fallback id and the normal offsets. The result is the requested subblock's text, or
            // else the fallback read from the last subblock examined.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = productionInfoResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                outputInfoString = HandleSubblockString(
                    productionInfoResp,
                    posOfSubBlockFirstByte,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)productionInfoSubblock,
                    out found, false, 0);

                if (!found)
                {
                    // PSN subblock (0x59)
                    outputInfoString = HandleSubblockString(
                        productionInfoResp,
                        posOfSubBlockFirstByte,
                        (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                        (int)ProductionInfoResponseSubblock.InfoStringStart,
                        0x59,
                        out found, false, 0);
                    found = false; // Need to loop until productionInfoSubblock is found
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + productionInfoResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfo2NaviscrollResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // For the first matching subblock with a nonzero length byte, the single byte at +13
            // is widened to Int16 and printed as two hex bytes. The high byte is therefore always
            // 00, so byte 0x2C gives "00.2C".
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)versionInfoResponseSubblock
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    Int16 successVal = (Int16)prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 13];

                    outputInfoString = GetStringRepresentationOfBytesFromInt16(successVal);

                    found = true;
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfo2CwsChipIdResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // Same formatting as the Naviscroll parser, but the byte is taken at +3, right after
            // the length byte. For example, 0x41 gives "00.41".
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)versionInfoResponseSubblock
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    Int16 successVal = (Int16)prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 3];

                    outputInfoString = GetStringRepresentationOfBytesFromInt16(successVal);

                    found = true;
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfo2TouchSensorIdResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // Formats the matching subblock as "major,serial,minor": the byte at +3, the bytes at
            // +4 and +5 joined by '.', then the byte at +6. Bytes 01 12 34 02 give "01,12.34,02".
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)VersionInfoResponseSubblock.TouchSensorId
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    byte[] majorVersionTable = new byte[1];
                    byte[] minorVersionTable = new byte[1];
                    byte[] serialNumberTable = new byte[2];

                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 4, serialNumberTable, 0, 2);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 3, majorVersionTable, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 6, minorVersionTable, 0, 1);

                    outputInfoString = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2}",
                        BitConverter.ToString(majorVersionTable),
                        BitConverter.ToString(serialNumberTable).Replace("-", "."),
                        BitConverter.ToString(minorVersionTable));

                    found = true;
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfo2ProximityIdResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // Prints the bytes at +3, +4 and +5 as two-digit hex separated by commas, so 0A 00 FF
            // gives "0A,00,FF".
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)versionInfoResponseSubblock
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    byte[] tempVal1 = new byte[1];
                    byte[] tempVal2 = new byte[1];
                    byte[] tempVal3 = new byte[1];

                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 3, tempVal1, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 4, tempVal2, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 5, tempVal3, 0, 1);

                    outputInfoString = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2}",
                        BitConverter.ToString(tempVal1),
                        BitConverter.ToString(tempVal2),
                        BitConverter.ToString(tempVal3));

                    found = true;
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfo2NfcResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)VersionInfoResponseSubblock.NfcVersion
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    byte[] unknown3 = new byte[4];
                    byte[] unknown4 = new byte[4];
                    byte[] unknown5 = new byte[4];
                    byte[] unknown6 = new byte[4];
                    byte[] unknown7 = new byte[1];
                    byte[] unknown8 = new byte[1];

                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 3, unknown6, 0, 4);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 7, unknown3, 0, 4);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 11, unknown5, 0, 4);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 15, unknown4, 0, 4);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 19, unknown7, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 20, unknown8, 0, 1);

                    // The output order follows the offsets, not the variable names: unknown6,
                    // unknown3, unknown5, unknown4, unknown7, unknown8.
                    outputInfoString = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}",
                        BitConverter.ToString(unknown6).Replace("-", "."),
                        BitConverter.ToString(unknown3).Replace("-", "."),
                        BitConverter.ToString(unknown5).Replace("-", "."),
                        BitConverter.ToString(unknown4).Replace("-", "."),
                        BitConverter.ToString(unknown7),
                        BitConverter.ToString(unknown8));

                    found = true;
                }

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string VersionInfo2FwidResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // Uses 16-bit big-endian fields: the subblock length at +3/+4, which must be nonzero
            // to match, and the string length at +5/+6. The text starts at +7 and is one byte
            // shorter than that length, so 00 0A gives nine characters.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)VersionInfoResponseSubblock.FwidVersion
                    && ((prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 3] << 8) 
                    | prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 4]) > 0)
                {
                    int len = (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 5] << 8)
                        | prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 6];

                    outputInfoString = GetAsciiString(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 7, len - 1);

                    found = true;
                    posOfSubBlockFirstByte += ((prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 3] << 8)
                    | prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 4]);
                }
            }

            return outputInfoString;
        }

        private string VersionInfo2MagnetometerResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            // Prints the four single bytes at +3 to +6 in hex, comma-separated, so 01 02 0A FF
            // gives "01,02,0A,FF".
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)versionInfoResponseSubblock
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    byte[] tempVal1 = new byte[1];
                    byte[] tempVal2 = new byte[1];
                    byte[] tempVal3 = new byte[1];
                    byte[] tempVal4 = new byte[1];

                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 3, tempVal1, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 4, tempVal2, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 5, tempVal3, 0, 1);
                    Array.Copy(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 6, tempVal4, 0, 1);

                    outputInfoString = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
                        BitConverter.ToString(tempVal1),
                        BitConverter.ToString(tempVal2),
                        BitConverter.ToString(tempVal3),
                        BitConverter.ToString(tempVal4));

                    found = true;

                    // Move position to next SubBlock
                    posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
                }
            }

            return outputInfoString;            
        }

        private string VersionInfo2HwDriverResponse(
            VersionInfoResponseSubblock versionInfoResponseSubblock,
            IsiMessage prodInfoReadResp)
        {
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = prodInfoReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                if (prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 1] == (byte)versionInfoResponseSubblock
                    && prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2] > 0)
                {
                    // Reads a big-endian Int32 at +5 and splits its decimal digits into pairs. For
                    // example, 10203 gives build 3, minor 2 and major 1, printed "01.02.03". A
                    // major part above 99 keeps all its digits: 1234567 prints "123.45.67".
                    int successVal = GetInt32FromByteTable(prodInfoReadResp.IsiData, posOfSubBlockFirstByte + 5);
                    int buildVersion = successVal % 100;
                    successVal = successVal / 100;
                    int minorVersion = successVal % 100;
                    int majorVersion = successVal / 100;

                    outputInfoString = String.Format(CultureInfo.InvariantCulture, 
                        "{0:d2}.{1:d2}.{2:d2}", 
                        majorVersion, 
                        minorVersion, 
                        buildVersion);

                    found = true;

                    // Move position to next SubBlock
                    posOfSubBlockFirstByte = posOfSubBlockFirstByte + prodInfoReadResp.IsiData[posOfSubBlockFirstByte + 2];
                }
            }

            return outputInfoString;
        }

        private string ProductionInfoLongPsnResponse(ProductionInfoSubblocks productionInfoSubblock, IsiMessage productionInfoResp)
        {
            // Returns the requested subblock's text or, failing that, the text of a 0x4D subblock.
            // Unlike the DSP and secure chip parsers, a fallback hit keeps found true and ends the
            // search.
            string retVal = string.Empty;
            int pos = 1;
            int iterateLen = productionInfoResp.IsiData[pos];

            var found = false;
            for (int i = 0; i < iterateLen && !found; i++)
            {
                retVal = HandleSubblockString(
                    productionInfoResp,
                    pos,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)productionInfoSubblock,
                    out found, false, 0);

                if (!found)
                {
                    // Long PSN subblock (0x4D)
                    retVal = HandleSubblockString(
                        productionInfoResp,
                        pos,
                        (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                        (int)ProductionInfoResponseSubblock.InfoStringStart,
                        0x4D,
                        out found, false, 0);
                }

                // Move position to next SubBlock
                pos = pos + productionInfoResp.IsiData[pos + 2];
            }

            return retVal;
        }

        private string ProductionInfoSnDefaultResponse(ProductionInfoSubblocks productionInfoSubblock, IsiMessage productionInfoResp)
        {
            // Matches the requested id only when the length byte equals SnDefaultLen exactly. It
            // then returns the single byte at +3 as a decimal string, so 0x2A gives "42".
            string retVal = string.Empty;
            int pos = 1;
            int iterateLen = productionInfoResp.IsiData[pos];

            var found = false;
            for (int i = 0; i < iterateLen && !found; i++)
            {
                if (productionInfoResp.IsiData[pos + 1] == (byte)productionInfoSubblock
                    && productionInfoResp.IsiData[pos + 2] == (byte)ProductionInfoResponseSubblock.SnDefaultLen)
                {
                    Int32 sn = productionInfoResp.IsiData[pos + 3];
                    retVal = sn.ToString(CultureInfo.InvariantCulture);
                    found = true;
                }

                // Move position to next SubBlock
                pos = pos + productionInfoResp.IsiData[pos + 2];
            }

            return retVal;
        }

        private string SerialNumberResponse(
            SerialNumberSubblock serialNumberSubblock,
            IsiMessage imeiReadResp)
        {
            // Generic text search over up to IsiData[1] subblocks, as in ProductInfoResponse. The
            // first subblock with a matching id and a nonzero length wins.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = imeiReadResp.IsiData[posOfSubBlockFirstByte];

            var found = false;
            for (int i = 0; i < iteratorLen && !found; i++)
            {
                outputInfoString = HandleSubblockString(
                    imeiReadResp,
                    posOfSubBlockFirstByte,
                    (int)ProductionInfoResponseSubblock.InfoStringLengthIndex,
                    (int)ProductionInfoResponseSubblock.InfoStringStart,
                    (byte)serialNumberSubblock,
                    out found, false, 0);

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + imeiReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private string SerialNumberSpareSvResponse(SerialNumberSubblock serialNumberSubblock,
            IsiMessage imeiReadResp)
        {
            // Visits every subblock without checking its id and appends the BCD digits of each, so
            // two subblocks give their digits back to back. The byte at +4 sets how many bytes are
            // converted, two digits each, starting one past InfoStringLengthIndex.
            string outputInfoString = string.Empty;
            int posOfSubBlockFirstByte = 1;
            int iteratorLen = imeiReadResp.IsiData[posOfSubBlockFirstByte];

            for (int i = 0; i < iteratorLen; i++)
            {
                outputInfoString += BcdStringFromByteArray(
                    imeiReadResp.IsiData,
                    (int)imeiReadResp.IsiData[posOfSubBlockFirstByte + 4],
                    posOfSubBlockFirstByte + (int)ProductionInfoResponseSubblock.InfoStringLengthIndex + 1);

                // Move position to next SubBlock
                posOfSubBlockFirstByte = posOfSubBlockFirstByte + imeiReadResp.IsiData[posOfSubBlockFirstByte + 2];
            }

            return outputInfoString;
        }

        private void CreateDictionaries()
        {
             // INFOTARGET_VERSION_INFO
            versionTargetSubblocks = new Dictionary<VersionInfoTarget, VersionInfoResponseSubblock>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so a target entered
            // twice in one table makes Initialize fail. Keys compare by enum value, not by member
            // name.
            versionTargetSubblocks.Add(VersionInfoTarget.Mcusw, VersionInfoResponseSubblock.Mcusw);
            versionTargetSubblocks.Add(VersionInfoTarget.Hw, VersionInfoResponseSubblock.Hw);
            versionTargetSubblocks.Add(VersionInfoTarget.Wlan, VersionInfoResponseSubblock.Wlan);
            versionTargetSubblocks.Add(VersionInfoTarget.SimSwitch, VersionInfoResponseSubblock.SimSwitch);
            versionTargetSubblocks.Add(VersionInfoTarget.Gps, VersionInfoResponseSubblock.Gps);
            versionTargetSubblocks.Add(VersionInfoTarget.Pmu, VersionInfoResponseSubblock.Pmu);
            versionTargetSubblocks.Add(VersionInfoTarget.BtMcm, VersionInfoResponseSubblock.Ppm);
            versionTargetSubblocks.Add(VersionInfoTarget.Dsp, VersionInfoResponseSubblock.Dsp);
            versionTargetSubblocks.Add(VersionInfoTarget.Ppm, VersionInfoResponseSubblock.Ppm);
            versionTargetSubblocks.Add(VersionInfoTarget.Lcd, VersionInfoResponseSubblock.Lcd);
            versionTargetSubblocks.Add(VersionInfoTarget.Rfic, VersionInfoResponseSubblock.Rfic);
            versionTargetSubblocks.Add(VersionInfoTarget.Pci, VersionInfoResponseSubblock.Pci);
            versionTargetSubblocks.Add(VersionInfoTarget.Memory, VersionInfoResponseSubblock.Memory);

            // ParseVersionResponse indexes both this table and versionTargetSubblocks, so a new
            // first-group target needs an entry in each.
            versionInfos = new Dictionary<VersionInfoTarget, System.Func<VersionInfoResponseSubblock, IsiMessage, string>>();
            versionInfos.Add(VersionInfoTarget.Mcusw, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Hw, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Pci, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.SimSwitch, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Memory, VersionInfoResponse);
            // Rfic and Dsp use the parser that also tries the 0x64 extension subblock. All other
            // first-group targets use the generic string search.
            versionInfos.Add(VersionInfoTarget.Rfic, VersionInfoByDspCoreSrvResponse);
            versionInfos.Add(VersionInfoTarget.Dsp, VersionInfoByDspCoreSrvResponse);            
            versionInfos.Add(VersionInfoTarget.Lcd, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Ppm, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.BtMcm, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Pmu, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Wlan, VersionInfoResponse);
            versionInfos.Add(VersionInfoTarget.Gps, VersionInfoResponse);
            
            // INFOTARGET_VERSION_INFO_2
            versionTarget2Subblocks = new Dictionary<VersionInfoTarget2, VersionInfoResponseSubblock>();
            // The second version group's subblock ids, each keyed by the VersionInfoTarget2 member
            // of the same name.
            versionTarget2Subblocks.Add(VersionInfoTarget2.EmAsic, VersionInfoResponseSubblock.EmAsic);
            versionTarget2Subblocks.Add(VersionInfoTarget2.Camera, VersionInfoResponseSubblock.Camera);
            versionTarget2Subblocks.Add(VersionInfoTarget2.Bootcode, VersionInfoResponseSubblock.Bootcode);
            versionTarget2Subblocks.Add(VersionInfoTarget2.MagnetometerId, VersionInfoResponseSubblock.MagnetometerId);
            versionTarget2Subblocks.Add(VersionInfoTarget2.Variant, VersionInfoResponseSubblock.Variant);
            versionTarget2Subblocks.Add(VersionInfoTarget2.TouchSensorId, VersionInfoResponseSubblock.TouchSensorId);
            versionTarget2Subblocks.Add(VersionInfoTarget2.CwsChipId, VersionInfoResponseSubblock.CwsChipId);
            versionTarget2Subblocks.Add(VersionInfoTarget2.ProximitySensorId, VersionInfoResponseSubblock.ProximitySensorId);
            versionTarget2Subblocks.Add(VersionInfoTarget2.NfcVersion, VersionInfoResponseSubblock.NfcVersion);
            versionTarget2Subblocks.Add(VersionInfoTarget2.SystemAsic, VersionInfoResponseSubblock.SystemAsic);
            versionTarget2Subblocks.Add(VersionInfoTarget2.ContentPack, VersionInfoResponseSubblock.ContentPack);
            versionTarget2Subblocks.Add(VersionInfoTarget2.BomId, VersionInfoResponseSubblock.BomId);
            versionTarget2Subblocks.Add(VersionInfoTarget2.Naviscroll, VersionInfoResponseSubblock.Naviscroll);
            versionTarget2Subblocks.Add(VersionInfoTarget2.HwDriverVersion, VersionInfoResponseSubblock.HwDriverVersion);

            versionInfos2 = new Dictionary<VersionInfoTarget2, System.Func<VersionInfoResponseSubblock, IsiMessage, string>>();            
            versionInfos2.Add(VersionInfoTarget2.Bootcode, VersionInfoResponse);
            versionInfos2.Add(VersionInfoTarget2.Variant, VersionInfoResponse);            
            versionInfos2.Add(VersionInfoTarget2.EmAsic, VersionInfoResponse);
            versionInfos2.Add(VersionInfoTarget2.Camera, VersionInfoResponse);
            versionInfos2.Add(VersionInfoTarget2.ContentPack, VersionInfoResponse);
            versionInfos2.Add(VersionInfoTarget2.SystemAsic, VersionInfoResponse);
            versionInfos2.Add(VersionInfoTarget2.BomId, VersionInfoResponse);
            // The targets with their own byte layouts get dedicated parsers from here on. The
            // string-valued ones above use VersionInfoResponse.
            versionInfos2.Add(VersionInfoTarget2.Naviscroll, VersionInfo2NaviscrollResponse);
            versionInfos2.Add(VersionInfoTarget2.CwsChipId, VersionInfo2CwsChipIdResponse);
            versionInfos2.Add(VersionInfoTarget2.TouchSensorId, VersionInfo2TouchSensorIdResponse);
            versionInfos2.Add(VersionInfoTarget2.ProximitySensorId, VersionInfo2ProximityIdResponse);
            versionInfos2.Add(VersionInfoTarget2.NfcVersion, VersionInfo2NfcResponse);
            versionInfos2.Add(VersionInfoTarget2.FwidVersion, VersionInfo2FwidResponse);
            versionInfos2.Add(VersionInfoTarget2.MagnetometerId, VersionInfo2MagnetometerResponse);
            versionInfos2.Add(VersionInfoTarget2.HwDriverVersion, VersionInfo2HwDriverResponse);

             // INFOTARGET_SERIAL_NUMBER
            serialNumberTargetSubblocks = new Dictionary<SerialNumberTarget, SerialNumberSubblock>();
            serialNumberTargetSubblocks.Add(SerialNumberTarget.ImeiPlain, SerialNumberSubblock.ImeiPlain);
            serialNumberTargetSubblocks.Add(SerialNumberTarget.ImeiSpareToNet, SerialNumberSubblock.ImeiSpareToNet);
            serialNumberTargetSubblocks.Add(SerialNumberTarget.ImeiSvToNet, SerialNumberSubblock.ImeiSvToNet);
            serialNumberTargetSubblocks.Add(SerialNumberTarget.Imei2Plain, SerialNumberSubblock.Imei2Plain);
            serialNumberTargetSubblocks.Add(SerialNumberTarget.Imei2SpareToNet, SerialNumberSubblock.Imei2SpareToNet);
            serialNumberTargetSubblocks.Add(SerialNumberTarget.Imei2SvToNet, SerialNumberSubblock.Imei2SvToNet);
            
            serialNumberInfos = new Dictionary<SerialNumberTarget, System.Func<SerialNumberSubblock, IsiMessage, string>>();
            serialNumberInfos.Add(SerialNumberTarget.ImeiPlain, SerialNumberResponse);
            // Spare-to-net and SV-to-net targets, for both IMEIs, map to the BCD parser. The plain
            // ones map to the text parser.
            serialNumberInfos.Add(SerialNumberTarget.ImeiSpareToNet, SerialNumberSpareSvResponse);
            serialNumberInfos.Add(SerialNumberTarget.ImeiSvToNet, SerialNumberSpareSvResponse);
            serialNumberInfos.Add(SerialNumberTarget.Imei2Plain, SerialNumberResponse);
            serialNumberInfos.Add(SerialNumberTarget.Imei2SpareToNet, SerialNumberSpareSvResponse);
            serialNumberInfos.Add(SerialNumberTarget.Imei2SvToNet, SerialNumberSpareSvResponse);

            // INFOTARGET_PRODUCT_INFO
            productInfoTargetSubblocks = new Dictionary<ProductInfoTarget, ProductInfoSubblocks>();
            productInfoTargetSubblocks.Add(ProductInfoTarget.Name, ProductInfoSubblocks.Name);
            productInfoTargetSubblocks.Add(ProductInfoTarget.Category, ProductInfoSubblocks.Category);
            productInfoTargetSubblocks.Add(ProductInfoTarget.Xid, ProductInfoSubblocks.Xid);
            productInfoTargetSubblocks.Add(ProductInfoTarget.DevName, ProductInfoSubblocks.DevName);
            productInfoTargetSubblocks.Add(ProductInfoTarget.Comp01, ProductInfoSubblocks.Comp01);
            productInfoTargetSubblocks.Add(ProductInfoTarget.NameCompressed, ProductInfoSubblocks.NameCompressed);
            productInfoTargetSubblocks.Add(ProductInfoTarget.Manufacturer, ProductInfoSubblocks.Manufacturer);
            productInfoTargetSubblocks.Add(ProductInfoTarget.XcvrId, ProductInfoSubblocks.XcvrId);
            productInfoTargetSubblocks.Add(ProductInfoTarget.NumId, ProductInfoSubblocks.NumId);
            productInfoTargetSubblocks.Add(ProductInfoTarget.TypeId, ProductInfoSubblocks.TypeId);

            productInfos = new Dictionary<ProductInfoTarget, System.Func<ProductInfoSubblocks, IsiMessage, string>>();            
            productInfos.Add(ProductInfoTarget.Name, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.Category, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.Comp01, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.DevName, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.Manufacturer, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.NameCompressed, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.NumId, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.TypeId, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.XcvrId, ProductInfoResponse);
            productInfos.Add(ProductInfoTarget.Xid, ProductInfoResponse);
            
            // INFOTARGET_SN_PRODUCTION_INFO
            productionInfoTargetSubblocks = new Dictionary<ProductionInfoTarget, ProductionInfoSubblocks>();
            // Psn, ProductCode, ModuleCode and BasicProductCode have both read parsers and write
            // builders below. The remaining production targets have parsers but no builders.
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.Psn, ProductionInfoSubblocks.PsnSubblock);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.ProductCode, ProductionInfoSubblocks.ProductCode);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.ModuleCode, ProductionInfoSubblocks.ModuleCode);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.BasicProductCode, ProductionInfoSubblocks.BasicProductCode);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.FlashCode, ProductionInfoSubblocks.FlashCode);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.OrderNumber, ProductionInfoSubblocks.OrderNumber);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.Ato, ProductionInfoSubblocks.Ato);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.LongPsn, ProductionInfoSubblocks.LongPsnSubblock);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.SnDefaultType, ProductionInfoSubblocks.SnDefaultType);
            productionInfoTargetSubblocks.Add(ProductionInfoTarget.SecureChipSn, ProductionInfoSubblocks.SecureChipSn);
            
            productionInfos = new Dictionary<ProductionInfoTarget, System.Func<ProductionInfoSubblocks, IsiMessage, string>>();
            productionInfos.Add(ProductionInfoTarget.Psn, ProductionInfoResponse);
            productionInfos.Add(ProductionInfoTarget.ProductCode, ProductionInfoResponse);
            productionInfos.Add(ProductionInfoTarget.ModuleCode, ProductionInfoResponse);
            productionInfos.Add(ProductionInfoTarget.BasicProductCode, ProductionInfoResponse);
            productionInfos.Add(ProductionInfoTarget.FlashCode, ProductionInfoResponse);
            productionInfos.Add(ProductionInfoTarget.OrderNumber, ProductionInfoResponse);
            // LongPsn, SnDefaultType and SecureChipSn are the production targets whose parsers
            // walk past the first subblock.
            productionInfos.Add(ProductionInfoTarget.LongPsn, ProductionInfoLongPsnResponse);
            productionInfos.Add(ProductionInfoTarget.Ato, ProductionInfoResponse);
            productionInfos.Add(ProductionInfoTarget.SnDefaultType, ProductionInfoSnDefaultResponse);
            productionInfos.Add(ProductionInfoTarget.SecureChipSn, ProductionInfoPsnSecureChipResponse);
            
            productionInfoIsiMessages = new Dictionary<ProductionInfoTarget, System.Func<ProductionInfoSubblocks, string, IsiMessage>>();
            // WriteProductionInfo throws KeyNotFoundException for any production target missing
            // from this table.
            productionInfoIsiMessages.Add(ProductionInfoTarget.Psn, CreateProductionInfoMessageFromString);
            productionInfoIsiMessages.Add(ProductionInfoTarget.ProductCode, CreateProductionInfoMessageFromString);
            productionInfoIsiMessages.Add(ProductionInfoTarget.BasicProductCode, CreateProductionInfoMessageFromString);
            productionInfoIsiMessages.Add(ProductionInfoTarget.ModuleCode, CreateProductionInfoMessageFromString);

            versionInfoIsiMessages = new Dictionary<VersionInfoTarget, System.Func<VersionInfoResponseSubblock, string, IsiMessage>>();
            // Hw is the single version target with a builder, which is the one WriteHwId uses.
            versionInfoIsiMessages.Add(VersionInfoTarget.Hw, CreateVersionInfoMessageFromString);
        }
    }
}
