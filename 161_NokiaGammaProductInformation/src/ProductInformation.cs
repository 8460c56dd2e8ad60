/*
 * Reads device identity and status values (hardware and software version, IMEI, serial number,
 * product name, product code, PSN, battery percentage and rooting detection data) and writes the
 * product code, all by exchanging request and reply messages over the injected ISI connectivity.
 * Each operation builds an IsiMessage with a resource and message ID, sends it with
 * SendAndReceive, checks the reply's message ID and status byte, and then decodes the payload.
 * Version, product and production decoding is routed through parser and subblock-ID dictionaries
 * that Initialize builds, so Initialize must run before those calls. Failures are traced and
 * raised as InvalidResponseException or InvalidResponseParametersException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nokia.Fuse.IO;
using Nokia.Fuse.Messages;
using Nokia.Gamma.Diagnostics;
using Nokia.Gamma.ProductInformation;
using Nokia.Fuse;
using Nokia.Gamma.Connectivity.Isi;
using System.Text.RegularExpressions;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// ProductInformation
    /// </summary>
    public class ProductInformation : IProductInformation
    {
        /// <summary>
        /// Every request goes out through this connection; the rooting detection read also uses it
        /// to pull follow-up reply chunks with WaitIsi.
        /// </summary>
        private readonly IGammaIsiConnectivity gammaIsiConnectivity;
        /// <summary>
        /// Reply timeout for every request except rooting detection, which waits up to three
        /// minutes for its first reply.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Subblock ID that VersionInfoResponse looks for, per version target; only Mcusw and Hw
        /// have entries, so any other target fails with KeyNotFoundException. Every dictionary here
        /// stays null until Initialize runs.
        /// </summary>
        private Dictionary<VersionInfoTarget, VersionInfoResponseSubblock> versionTargetSubblocks;
        /// <summary>
        /// Parser per version target; both entries point to VersionInfoResponse, which receives the
        /// matching ID from versionTargetSubblocks.
        /// </summary>
        private Dictionary<VersionInfoTarget, Func<VersionInfoResponseSubblock, IsiMessage, string>> versionInfos;
        private Dictionary<VersionInfoTarget, Func<VersionInfoResponseSubblock, string, IsiMessage>> versionInfoIsiMessages;
        private Dictionary<SerialNumberTarget, SerialNumberSubblock> serialNumberTargetSubblocks;
        private Dictionary<SerialNumberTarget, Func<SerialNumberSubblock, IsiMessage, string>> serialNumberInfos;
        /// <summary>
        /// Parser per product info target; only Name is mapped, and it uses ProductInfoResponse.
        /// </summary>
        private Dictionary<ProductInfoTarget, Func<ProductInfoSubblocks, IsiMessage, string>> productInfos;
        private Dictionary<ProductInfoTarget, ProductInfoSubblocks> productInfoTargetSubblocks;
        /// <summary>
        /// Parser per production info target; Psn and ProductCode both use ProductionInfoResponse,
        /// which reads only the first subblock of the reply.
        /// </summary>
        private Dictionary<ProductionInfoTarget, Func<ProductionInfoSubblocks, IsiMessage, string>> productionInfos;
        private Dictionary<ProductionInfoTarget, ProductionInfoSubblocks> productionInfoTargetSubblocks;
        /// <summary>
        /// Request builder per production info target, used by WriteProductionInfo; both entries
        /// validate the string length before building the write message.
        /// </summary>
        private Dictionary<ProductionInfoTarget, Func<ProductionInfoSubblocks, string, IsiMessage>> productionInfoIsiMessages;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformation"/> class.
        /// </summary>
        /// <param name="gammaIsiConnectivity">The ISI connectivity instance.</param>
        public ProductInformation(IGammaIsiConnectivity gammaIsiConnectivity)
        {
            // The connection is only stored here; nothing is sent until one of the read or write
            // methods runs.
            this.gammaIsiConnectivity = gammaIsiConnectivity;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Calling this again replaces every dictionary with new, identical contents, so
            // repeated calls are harmless.
            CreateDictionaries();
        }

        /// <summary>
        /// Reads the hardware identifier (HW ID).
        /// </summary>
        /// <returns>
        /// Hardware ID string.
        /// </returns>
        public string ReadHwId()
        {
            // The Hw subblock is decoded with a fixed length instead of the device's length byte;
            // see VersionInfoResponse.
            return ReadVersionInfo(VersionInfoTarget.Hw);
        }

        /// <summary>
        /// Reads the IMEI.
        /// </summary>
        /// <returns>IMEI string.</returns>
        public string ReadImei()
        {
            // ReadSerialNumberInfo checks the reply status and the first subblock ID itself, then
            // decodes the first subblock's string.
            return ReadSerialNumberInfo(SerialNumberTarget.ImeiPlain);
        }

        /// <summary>
        /// Reads the IMEI2.
        /// </summary>
        /// <returns>IMEI2 string.</returns>
        public string ReadImei2()
        {
            return ReadSerialNumberInfo(SerialNumberTarget.Imei2Plain);
        }

        /// <summary>
        /// Reads the parsed SW version.
        /// </summary>
        /// <returns>
        /// Parsed SW version string.
        /// </returns>
        public string ReadParsedSwVersion()
        {
            // The raw reply holds several lines separated by '\n'; only the first line is parsed.
            string swRaw = ReadVersionInfo(VersionInfoTarget.Mcusw);
            return ParseSwVersion(swRaw);
        }

        /// <summary>
        /// Reads the product code.
        /// </summary>
        /// <returns>
        /// Product code string.
        /// </returns>
        public string ReadProductCode()
        {
            // The reply must carry the 0x4E subblock ID, which ReadProductionInfo checks before
            // decoding.
            return ReadProductionInfo(ProductionInfoTarget.ProductCode);
        }

        /// <summary>
        /// Reads the name of the product.
        /// </summary>
        /// <returns>
        /// Product name string.
        /// </returns>
        public string ReadProductName()
        {
            // The cast cannot fail for a successful read, because the only mapped parser returns a
            // string.
            return (string)ReadProductInfo(ProductInfoTarget.Name);
        }

        /// <summary>
        /// Reads the Product Serial Number (PSN).
        /// </summary>
        /// <returns>Product Serial Number string.</returns>
        public string ReadPsn()
        {
            return ReadProductionInfo(ProductionInfoTarget.Psn);
        }

        /// <summary>
        /// Reads the serial number.
        /// </summary>
        /// <returns>Serial number string.</returns>
        public string ReadSerialNumber()
        {
            // ReadSerialNumberInfo builds its request from the target directly and does not
            // consult the dictionaries, so this target works even though it has no dictionary
            // entry.
            return ReadSerialNumberInfo(SerialNumberTarget.InfoSnDefault);
        }

        /// <summary>
        /// Reads software version.
        /// </summary>
        /// <returns>Software version string</returns>
        public string ReadSwVersion()
        {
            return ReadVersionInfo(VersionInfoTarget.Mcusw);
        }

        /// <summary>
        /// Reads the type designator.
        /// </summary>
        /// <returns>Type designator string.</returns>
        /// <exception cref="Nokia.Gamma.Connectivity.Isi.InvalidResponseParametersException">when SW version format is invalid.</exception>
        public string ReadTypeDesignator()
        {
            string typeDesignator;
            // The type designator is the third '\n'-separated line of the raw SW version; for
            // example "a\nb\nc" splits into three parts and yields "c".
            string[] swVersionParts = ReadSwVersion().Split('\n');
            if (swVersionParts.Length >= 3)
            {
                typeDesignator = swVersionParts[2];
            }
            else
            {
                // Fewer than three lines, for example "a\nb", means the reply cannot contain a
                // type designator, so the read fails.
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid SW version format"));
                throw new InvalidResponseParametersException(string.Format(CultureInfo.InvariantCulture, "Invalid SW version format"));
            }
            return typeDesignator;
        }

        /// <summary>
        /// Reads remaining battery percentage
        /// </summary>
        /// <returns>
        /// Battery percentage value
        /// </returns>
        public uint ReadRemainingBatteryPercentage()
        {
            // Any failure in the reply raises an exception, so a returned value is always within 0
            // to 100.
            return ReadMonitoringInfo(MonitoringInfoBitmask.BatteryPercentage);
        }

        /// <summary>
        /// Writes the product code.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        public void WriteProductCode(string productCode)
        {
            // The length check in CreateProductionInfoMessageFromString runs before anything is
            // sent, so a bad length raises ArgumentException without contacting the device.
            WriteProductionInfo(ProductionInfoTarget.ProductCode, productCode);
        }

        /// <summary>
        /// Reads the rooting detection info response.
        /// </summary>
        public byte[] ReadRootingDetectionInfo()
        {
            // The result is the concatenated payload of every reply chunk in arrival order.
            return GetRootingInfo();
        }

        private static string GetAsciiString(byte[] byData, int posStringIndex, int stringLength)
        {
            // Encoding.ASCII turns bytes above 0x7F into '?', and it throws
            // ArgumentOutOfRangeException when the start and count reach past the array or the
            // count is negative.
            return Encoding.ASCII.GetString(byData, posStringIndex, stringLength);
        }

        /// <summary>
        /// Decodes one NUL-terminated ASCII string subblock. posOfSubBlockFirstByte points one byte
        /// before the subblock, so the ID is at +1, the subblock length at +2, the string length
        /// (including NUL) at +4 and the text at +5. found reports whether the ID matched and the
        /// length was nonzero.
        /// </summary>
        private static string HandleSubblockString(IsiMessage infoReadResp,
            int posOfSubBlockFirstByte,
            int posOfInfoStringLengthByte,
            int posOfInfoStringStart,
            byte responseSubblock,
            out bool found,
            bool fixedLengthInfoString,
            int infoStringLen)
        {
            string retVal = String.Empty;
            found = false;

            // A different ID means this subblock belongs to another info type, so the caller moves
            // on with found still false and an empty string.
            if (infoReadResp.IsiData[posOfSubBlockFirstByte + 1] == responseSubblock)
            {
                // A zero string length is treated as not found, so the caller keeps scanning the
                // remaining subblocks.
                if (infoReadResp.IsiData[posOfSubBlockFirstByte + posOfInfoStringLengthByte] > 0)
                {
                    if (fixedLengthInfoString)
                    {
                        // In fixed-length mode the device's length byte only decides whether a
                        // string is present; the decode length comes from infoStringLen, with the
                        // NUL subtracted.
                        retVal = GetAsciiString(
                            infoReadResp.IsiData,
                            posOfSubBlockFirstByte + posOfInfoStringStart,
                            infoStringLen - 1);
                    }
                    else
                    {
                        // The length byte counts the terminating NUL, so one byte less is decoded;
                        // for example a length byte of 11 gives a 10-character string.
                        retVal = GetAsciiString(
                            infoReadResp.IsiData,
                            posOfSubBlockFirstByte + posOfInfoStringStart,
                            infoReadResp.IsiData[posOfSubBlockFirstByte + posOfInfoStringLengthByte] - 1);
                    }
                    // Set only after decoding succeeds, so an exception from GetAsciiString leaves
                    // found false.
                    found = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Fills the target-to-subblock and target-to-delegate maps that the parse and write paths
        /// look up by key; a target without an entry fails with KeyNotFoundException at lookup.
        /// </summary>
        private void CreateDictionaries()
        {
            versionTargetSubblocks = new Dictionary<VersionInfoTarget, VersionInfoResponseSubblock>()
            {
                { VersionInfoTarget.Mcusw, VersionInfoResponseSubblock.Mcusw },
                { VersionInfoTarget.Hw, VersionInfoResponseSubblock.Hw }
            };

            versionInfos = new Dictionary<VersionInfoTarget, Func<VersionInfoResponseSubblock, IsiMessage, string>>()
            {
                { VersionInfoTarget.Mcusw, VersionInfoResponse },
                { VersionInfoTarget.Hw, VersionInfoResponse }
            };

            serialNumberTargetSubblocks = new Dictionary<SerialNumberTarget, SerialNumberSubblock>()
            {
                { SerialNumberTarget.ImeiPlain, SerialNumberSubblock.ImeiPlain },
                { SerialNumberTarget.Imei2Plain, SerialNumberSubblock.Imei2Plain },
            };

            serialNumberInfos = new Dictionary<SerialNumberTarget, Func<SerialNumberSubblock, IsiMessage, string>>()
            {
                { SerialNumberTarget.ImeiPlain, SerialNumberResponse },
                { SerialNumberTarget.Imei2Plain, SerialNumberResponse }
            };

            productInfoTargetSubblocks = new Dictionary<ProductInfoTarget, ProductInfoSubblocks>()
            {
                { ProductInfoTarget.Name, ProductInfoSubblocks.Name },
            };

            productInfos = new Dictionary<ProductInfoTarget, Func<ProductInfoSubblocks, IsiMessage, string>>()
            {
                { ProductInfoTarget.Name, ProductInfoResponse }
            };

            productionInfoTargetSubblocks = new Dictionary<ProductionInfoTarget, ProductionInfoSubblocks>()
            {
               { ProductionInfoTarget.Psn, ProductionInfoSubblocks.PsnSubblock },
               { ProductionInfoTarget.ProductCode, ProductionInfoSubblocks.ProductCode },
            };

            productionInfos = new Dictionary<ProductionInfoTarget, Func<ProductionInfoSubblocks, IsiMessage, string>>()
            {
                { ProductionInfoTarget.Psn, ProductionInfoResponse },
                { ProductionInfoTarget.ProductCode, ProductionInfoResponse }
            };

            productionInfoIsiMessages = new Dictionary<ProductionInfoTarget, Func<ProductionInfoSubblocks, string, IsiMessage>>()
            {
                { ProductionInfoTarget.Psn, CreateProductionInfoMessageFromString },
                { ProductionInfoTarget.ProductCode, CreateProductionInfoMessageFromString }
            };
        }

        /// <summary>
        /// Validates the string length for the subblock type and builds the write request: a
        /// two-byte header (zero byte, subblock count 1) followed by one subblock holding ID, total
        /// length, a zero byte, string length plus NUL, the ASCII text and zero padding. Subblock
        /// types outside the switch get no length check.
        /// </summary>
        private IsiMessage CreateProductionInfoMessageFromString(ProductionInfoSubblocks productionInfoType, string prodInfo)
        {
            bool lengthError = false;
            string lengthErrorMessage = String.Empty;

            // product code must be between 2 and 15 chars
            switch (productionInfoType)
            {
                case ProductionInfoSubblocks.PsnSubblock:
                    // The PSN must have exactly the configured length; any other length is
                    // rejected.
                    if (prodInfo.Length != (int)InfoStringLength.ProductionSnStrLen)
                    {
                        lengthErrorMessage = "given length " + prodInfo.Length.ToString(CultureInfo.InvariantCulture) + ", required " + InfoStringLength.ProductionSnStrLen;
                        lengthError = true;
                    }
                    break;
                case ProductionInfoSubblocks.ProductCode:
                    // Product codes must fall in the inclusive range from
                    // InfoStringLength.ProductCode to InfoStringLength.Max.
                    if ((prodInfo.Length < (int)InfoStringLength.ProductCode) || (prodInfo.Length > (int)InfoStringLength.Max))
                    {
                        lengthErrorMessage = "given length " + prodInfo.Length.ToString(CultureInfo.InvariantCulture) + ", required " + (int)InfoStringLength.ProductCode + " to " + InfoStringLength.Max;
                        lengthError = true;
                    }
                    break;
                // BasicProductCode and ModuleCode follow the same inclusive range rule as
                // ProductCode.
                case ProductionInfoSubblocks.BasicProductCode:
                    if ((prodInfo.Length < (int)InfoStringLength.ProductCode) || (prodInfo.Length > (int)InfoStringLength.Max))
                    {
                        lengthErrorMessage = "given length " + prodInfo.Length.ToString(CultureInfo.InvariantCulture) + ", required " + (int)InfoStringLength.ProductCode + " to " + InfoStringLength.Max;
                        lengthError = true;
                    }
                    break;
                case ProductionInfoSubblocks.ModuleCode:
                    if ((prodInfo.Length < (int)InfoStringLength.ProductCode) || (prodInfo.Length > (int)InfoStringLength.Max))
                    {
                        lengthErrorMessage = "given length " + prodInfo.Length.ToString(CultureInfo.InvariantCulture) + ", required " + (int)InfoStringLength.ProductCode + " to " + InfoStringLength.Max;
                        lengthError = true;
                    }
                    break;
            }
            // The error is traced and thrown before the message is built, so no partial request is
            // ever produced.
            if (lengthError)
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Wrong length of argument \"String prodInfo\": " + lengthErrorMessage));
                throw new ArgumentException("Wrong length of argument: " + lengthErrorMessage, "prodInfo");
            }

            // generate the ISI msg
            IsiMessage msg = new IsiMessage
                {
                    Resource = 27,
                    MessageId = 13
                };

            // For example, a 10-character string gives 4 + 10 + 1 = 15 bytes, which the loop below
            // pads to 16.
            int dataLen = 4 + prodInfo.Length + 1; // sub block header + string + "\0"

            // add padding
            while ((dataLen % 4) != 0)
            {
                // Rounds up to the next multiple of four; a length that is already a multiple,
                // such as 16, stays unchanged.
                dataLen++;
            }

            // A new array is zero-filled, so the terminating NUL and the padding bytes need no
            // explicit writes.
            byte[] subBlock = new byte[dataLen];
            subBlock[0] = (byte)productionInfoType;
            // The total length must fit in one byte; the validated lengths keep it small.
            subBlock[1] = (byte)dataLen;
            subBlock[2] = 0;
            // The stored string length includes the NUL, matching the "-1" that
            // HandleSubblockString subtracts when reading.
            subBlock[3] = (byte)(prodInfo.Length + 1);
            byte[] strTable = Encoding.ASCII.GetBytes(prodInfo);

            // Payload is the two header bytes plus the padded subblock; for the 10-character
            // example that is 18 bytes, with the text starting at offset 6.
            byte[] isiData = new byte[2 + dataLen];
            isiData[0] = 0;
            isiData[1] = 1; // write only subblock

            // copy contents of ASCII table to data
            Array.Copy(strTable, 0, subBlock, 4, strTable.Length);
            // The subblock is copied after the text has been placed in it, so isiData gets the
            // finished subblock.
            Array.Copy(subBlock, 0, isiData, 2, dataLen);

            msg.IsiData = isiData;
            return msg;
        }

        /// <summary>
        /// Looks up the parser and subblock ID for the target and runs it; any exception, including
        /// a missing key, is traced with the raw reply bytes and rethrown as
        /// InvalidResponseParametersException with the original as inner exception.
        /// </summary>
        private object ParseProductInfoResponse(ProductInfoTarget productInfoType, IsiMessage productInfoResp)
        {
            try
            {
                return productInfos[productInfoType].Invoke(productInfoTargetSubblocks[productInfoType], productInfoResp);
            }
            catch (Exception e) // All exceptions go into 1 error handler
            {
                // The reply bytes are logged comma-separated, for example "01,02,03" instead of
                // "01-02-03".
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response format, response: {0}{1}", Environment.NewLine, BitConverter.ToString(productInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseParametersException(string.Format(CultureInfo.InvariantCulture, "Invalid response format"), e);
            }
        }

        /// <summary>
        /// Only ArgumentOutOfRangeException, which GetAsciiString raises for a length pointing past
        /// the data, is wrapped as InvalidResponseParametersException; other exceptions pass
        /// through unchanged.
        /// </summary>
        private string ParseProductionInfoResponse(ProductionInfoTarget productionInfoType, IsiMessage prodInfoResp)
        {
            try
            {
                return productionInfos[productionInfoType].Invoke(productionInfoTargetSubblocks[productionInfoType], prodInfoResp);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response format, response: {0}{1}", Environment.NewLine, BitConverter.ToString(prodInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseParametersException(string.Format(CultureInfo.InvariantCulture, "Invalid response format"), ex);
            }
        }

        /// <summary>
        /// Returns the first line starting at its first run of digits; for example "V 12.34\nx"
        /// gives "12.34". A first line without any digit is traced and raised as
        /// InvalidResponseParametersException.
        /// </summary>
        private string ParseSwVersion(string swVersion)
        {
            string[] parts = Regex.Split(swVersion, "\n");
            Regex productIdRegExp = new Regex(@"\d+");
            Match matchResult = productIdRegExp.Match(parts[0]);
            if (matchResult.Success)
            {
                // The first occurrence of the matched digits is the match itself, since any
                // earlier copy would have been the leftmost match.
                int startIndex = parts[0].IndexOf(matchResult.Value, StringComparison.Ordinal);
                return parts[0].Substring(startIndex);
            }
            Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "SW version parse fail: " + parts[0]));
            throw new InvalidResponseParametersException(string.Format(CultureInfo.InvariantCulture, "SW version parse fail: " + parts[0]));
        }

        /// <summary>
        /// Same wrapping rule as ParseProductionInfoResponse: only ArgumentOutOfRangeException from
        /// string decoding becomes InvalidResponseParametersException.
        /// </summary>
        private string ParseVersionResponse(VersionInfoTarget versionInfoTarget, IsiMessage versionReadResp)
        {
            try
            {
                return versionInfos[versionInfoTarget].Invoke(versionTargetSubblocks[versionInfoTarget], versionReadResp);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response format, response: {0}{1}", Environment.NewLine, BitConverter.ToString(versionReadResp.Contents).Replace("-", ",")));
                throw new InvalidResponseParametersException(string.Format(CultureInfo.InvariantCulture, "Invalid response format"), ex);
            }
        }

        /// <summary>
        /// Only BatteryPercentage is decoded; any other mask returns 0 without looking at the
        /// reply.
        /// </summary>
        private uint ParseMonitoringInfoResponse(MonitoringInfoBitmask infoMask, IsiMessage monitoringInfoResp)
        {
            uint retVal = 0;

            switch (infoMask)
            {
                case MonitoringInfoBitmask.BatteryPercentage:
                    retVal = GetBatteryPercentage(monitoringInfoResp);
                    break;
                default:
                    // nothing to do
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Expects the subblock count at IsiData[1], the first subblock ID at IsiData[2] and the
        /// percentage byte at IsiData[4]; only the first subblock is inspected.
        /// </summary>
        private uint GetBatteryPercentage(IsiMessage monitoringInfoResp)
        {
            uint retVal = 0;

            int posOfSubBlocksCount = 1;
            int posOfSubBlockFirstByte = 2;
            int posOfInfoValue = 4;

            int subBlocksCount = monitoringInfoResp.IsiData[posOfSubBlocksCount];

            // A count of zero means the device sent no value, which is raised as
            // InvalidResponseException rather than returned as 0.
            if (subBlocksCount > 0)
            {
                // The subblock ID must equal the byte value of the requested mask, which ties the
                // reply to this request.
                if (monitoringInfoResp.IsiData[posOfSubBlockFirstByte] != (byte)MonitoringInfoBitmask.BatteryPercentage)
                {
                    Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid subblock ID from device, Request: {0}{1}Response: {2}", 
                        BitConverter.ToString(monitoringInfoResp.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(monitoringInfoResp.Contents).Replace("-", ",")));
                    throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid subblock ID from device: {0}", monitoringInfoResp.IsiData[posOfSubBlockFirstByte]));
                }

                retVal = monitoringInfoResp.IsiData[posOfInfoValue];
                // Values from 101 to 255 are rejected as impossible percentages, so 0 to 100 are
                // the only results.
                if (retVal > 100)
                {
                    Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid battery percentage from device: {0}, {1}Request: {2}{3}Response: {4}", retVal, 
                        Environment.NewLine, BitConverter.ToString(monitoringInfoResp.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(monitoringInfoResp.Contents).Replace("-", ",")));
                    throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", retVal));
                }
            }
            else
            {
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, subblocks count is {0}", subBlocksCount));
            }
            return retVal;
        }

        /// <summary>
        /// Scans up to the number of subblocks stated at IsiData[1] for the requested ID and
        /// returns its string, or an empty string when no subblock matches or the count is zero.
        /// </summary>
        private string ProductInfoResponse(ProductInfoSubblocks productInfoSubblock, IsiMessage productInfoResp)
        {
            string retVal = String.Empty;
            // Starting at 1 puts the subblock ID at IsiData[2], because HandleSubblockString reads
            // the ID one byte past this position.
            int subBlockPos = 1;
            int blocks = productInfoResp.IsiData[subBlockPos];
            bool found = false;
            for (var i = 0; i < blocks && !found; i++)
            {
                retVal = HandleSubblockString(
                    productInfoResp,
                    subBlockPos,
                    4,
                    5,
                    (byte)productInfoSubblock,
                    out found,
                    false,
                    0);

                // Advances by the current subblock's length byte; for example a 16-byte subblock
                // at position 1 moves the next check to position 17.
                subBlockPos = subBlockPos + productInfoResp.IsiData[subBlockPos + 2];
            }

            return retVal;
        }

        /// <summary>
        /// Examines only the first subblock, with the same layout as the other string parsers, and
        /// returns an empty string when its ID does not match.
        /// </summary>
        private string ProductionInfoResponse(ProductionInfoSubblocks productionInfoSubblock, IsiMessage productionInfoResp)
        {
            string retVal = String.Empty;
            int subBlockPos = 1;
            int allBlocks = 1; // 1 subblock for Product Code and PSN
            bool found = false;
            for (var i = 0; i < allBlocks && !found; i++)
            {
                retVal = HandleSubblockString(
                    productionInfoResp,
                    subBlockPos,
                    4,
                    5,
                    (byte)productionInfoSubblock,
                    out found,
                    false,
                    0);
                // The advance has no effect on the result, because the loop runs once.
                subBlockPos = subBlockPos + productionInfoResp.IsiData[subBlockPos + 2];
            }
            return retVal;
        }

        /// <summary>
        /// Sends the product info request with the target byte and a zero byte, checks the reply,
        /// and hands it to ParseProductInfoResponse; Initialize must have run.
        /// </summary>
        private object ReadProductInfo(ProductInfoTarget productInfoType)
        {
            IsiMessage productInfoReq = new IsiMessage
                                            {
                                                Resource = 27,
                                                MessageId = 21,
                                                IsiData = new byte[] { (byte)productInfoType, 0x00 }
                                            };

            IsiMessage productInfoResp = gammaIsiConnectivity.SendAndReceive(productInfoReq, defaultWaitTimeout);

            // Passes only when the reply has message ID 22 and a first data byte of 0x00; anything
            // else is logged with both messages and raised.
            if (productInfoResp[IsiMessage.MessageIdIndex] != 22 || (productInfoResp[IsiMessage.MessageIdIndex] == 22 && productInfoResp[IsiMessage.FirstDataByteIndex] != 0x00))
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", (ResponseStatus)productInfoResp[IsiMessage.FirstDataByteIndex], Environment.NewLine, BitConverter.ToString(productInfoReq.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(productInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", (ResponseStatus)productInfoResp[IsiMessage.FirstDataByteIndex]));
            }

            return ParseProductInfoResponse(productInfoType, productInfoResp);
        }

        /// <summary>
        /// Sends the target as a two-byte big-endian value, checks the reply, then checks the first
        /// subblock ID before decoding.
        /// </summary>
        private string ReadProductionInfo(ProductionInfoTarget productionInfoType)
        {
            IsiMessage productionInfoReq = new IsiMessage
            {
                Resource = 27,
                MessageId = 11
            };

            // BitConverter follows host byte order, so on a little-endian host the bytes are
            // reversed; for example 0x0102 becomes { 0x01, 0x02 }.
            byte[] productionInfoType_bytes = BitConverter.GetBytes((ushort)productionInfoType);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(productionInfoType_bytes);
            }
            productionInfoReq.IsiData = productionInfoType_bytes;

            IsiMessage productionInfoResp = gammaIsiConnectivity.SendAndReceive(productionInfoReq, defaultWaitTimeout);

            // Passes only when the reply has message ID 12 and a first data byte of 0x00.
            if (productionInfoResp[IsiMessage.MessageIdIndex] != 12 || (productionInfoResp[IsiMessage.MessageIdIndex] == 12 && productionInfoResp[IsiMessage.FirstDataByteIndex] != 0x00))
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", (ResponseStatus)productionInfoResp[IsiMessage.FirstDataByteIndex], Environment.NewLine, BitConverter.ToString(productionInfoReq.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(productionInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", (ResponseStatus)productionInfoResp[IsiMessage.FirstDataByteIndex]));
            }

            // IsiData[2] is the first subblock ID; a mismatch means the device answered about a
            // different info type.
            switch (productionInfoType)
            {
                case ProductionInfoTarget.Psn:
                    if (productionInfoResp.IsiData[2] != 0x4d) // PSN
                    {
                        Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid sub block id from device, device responded: " + productionInfoResp.IsiData[2] + " ,expected: 0x4D"));
                        throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid sub block id from device, device responded: " + productionInfoResp.IsiData[2] + " ,expected: 0x4D"));
                    }
                    break;
                case ProductionInfoTarget.ProductCode:
                    if (productionInfoResp.IsiData[2] != 0x4e) // product code
                    {
                        Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid sub block id from device, device responded: " + productionInfoResp.IsiData[2] + " ,expected: 0x4E"));
                        throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid sub block id from device, device responded: " + productionInfoResp.IsiData[2] + " ,expected: 0x4E"));
                    }
                    break;
            }
            // Runs after the ID check, so the parser only sees a reply whose first subblock
            // matches the target.
            return ParseProductionInfoResponse(productionInfoType, productionInfoResp);
        }

        /// <summary>
        /// Unlike the other reads, this checks the reply status and subblock ID itself and decodes
        /// the first subblock directly, without the dictionaries or a subblock scan.
        /// </summary>
        private string ReadSerialNumberInfo(SerialNumberTarget serialNumberTarget)
        {
            IsiMessage serialNumberInfoReq = new IsiMessage
            {
                Resource = 27,
                MessageId = 0,
                IsiData = new byte[] { (byte)serialNumberTarget }
            };
            IsiMessage serialNumberInfoResp = gammaIsiConnectivity.SendAndReceive(serialNumberInfoReq, defaultWaitTimeout);

            // The message ID is checked first; the status byte gets its own switch below so that
            // the fail code 0x01 has a distinct message.
            if (serialNumberInfoResp[IsiMessage.MessageIdIndex] != 1)
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", (ResponseStatus)serialNumberInfoResp[IsiMessage.FirstDataByteIndex], Environment.NewLine, BitConverter.ToString(serialNumberInfoReq.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(serialNumberInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", (ResponseStatus)serialNumberInfoResp[IsiMessage.FirstDataByteIndex]));
            }

            // 0x00 is the only status that lets decoding go on; 0x01 and every other value throw.
            byte resp = serialNumberInfoResp[IsiMessage.FirstDataByteIndex];
            switch (resp)
            {
                case 0x00:
                    Tracer<ProductInformation>.WriteInformation("INFO_OK received from device");
                    break;
                case 0x01:
                    Tracer<ProductInformation>.WriteError("INFO_FAIL (0x01) received");
                    throw new InvalidResponseException("INFO_FAIL (0x01) response from device");
                default:
                    Tracer<ProductInformation>.WriteInformation("Reponse byte (FirstDataByteIndex):" + serialNumberInfoResp[IsiMessage.FirstDataByteIndex] + " 0x00 expected");
                    throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}, 0x00 expected", (ResponseStatus)serialNumberInfoResp[IsiMessage.FirstDataByteIndex]));
            }

            // Any of the three accepted IDs passes for any target, so the ID is not matched
            // against the requested target.
            if (serialNumberInfoResp.IsiData[2] != (byte)0x41 && serialNumberInfoResp.IsiData[2] != (byte)0x7a && serialNumberInfoResp.IsiData[2] != (byte)0x5d )
            {
                Tracer<ProductInformation>.WriteError("INFO_SB_SN_IMEI_PLAIN (0x41), INFO_SB_SN_IMEI2_PLAIN (0x7A) or INFO_SB_SN_DEFAULT (0x5D) not received");
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "INFO_SB_SN_IMEI_PLAIN (0x41), INFO_SB_SN_IMEI2_PLAIN (0x7A) or INFO_SB_SN_DEFAULT (0x5D) not received, device responded: {0}", serialNumberInfoResp.IsiData[2]));
            }

            // The string length byte at IsiData[5] includes the NUL and the text starts at
            // IsiData[6], the same offsets HandleSubblockString uses for the first subblock.
            return GetAsciiString(serialNumberInfoResp.IsiData, 6, serialNumberInfoResp.IsiData[5] - 1);
        }

        /// <summary>
        /// Sends a six-byte request (big-endian target in the first two bytes, zeros after), checks
        /// the reply, and hands it to ParseVersionResponse.
        /// </summary>
        private string ReadVersionInfo(VersionInfoTarget versionInfoTarget)
        {
            IsiMessage versionInfoReq = new IsiMessage
            {
                Resource = 27,
                MessageId = 7
            };

            // The target is sent big-endian; on a little-endian host the two bytes from
            // BitConverter are reversed.
            byte[] versionInfoTarget_bytes = BitConverter.GetBytes((ushort)versionInfoTarget);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(versionInfoTarget_bytes);
            }
            // A zero-filled six-byte buffer gives the two target bytes followed by four zero
            // bytes.
            byte[] filler = new byte[6];
            Array.Copy(versionInfoTarget_bytes, 0, filler, 0, 2);
            versionInfoReq.IsiData = filler;

            IsiMessage versionInfoResp = gammaIsiConnectivity.SendAndReceive(versionInfoReq, defaultWaitTimeout);

            // Passes only when the reply has message ID 8 and a first data byte of 0x00.
            if (versionInfoResp[IsiMessage.MessageIdIndex] != 8 || (versionInfoResp[IsiMessage.MessageIdIndex] == 8 && versionInfoResp[IsiMessage.FirstDataByteIndex] != 0x00))
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", (ResponseStatus)versionInfoResp[IsiMessage.FirstDataByteIndex], Environment.NewLine, BitConverter.ToString(versionInfoReq.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(versionInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", (ResponseStatus)versionInfoResp[IsiMessage.FirstDataByteIndex]));
            }

            return ParseVersionResponse(versionInfoTarget, versionInfoResp);
        }

        /// <summary>
        /// Sends the mask byte and a zero byte on resource 23 and hands an accepted reply to
        /// ParseMonitoringInfoResponse.
        /// </summary>
        private uint ReadMonitoringInfo(MonitoringInfoBitmask infoMask)
        {
            IsiMessage infoReq = new IsiMessage
            {
                Resource = 23,
                MessageId = 10,
                IsiData = new byte[] { (byte)infoMask, 0x00 }
            };

            IsiMessage infoResp = gammaIsiConnectivity.SendAndReceive(infoReq, defaultWaitTimeout);

            // This reply signals success with 0x01 in the first data byte, unlike the 0x00 used by
            // the other reads.
            if (infoResp[IsiMessage.MessageIdIndex] != 11 || 
                (infoResp[IsiMessage.MessageIdIndex] == 11 && infoResp[IsiMessage.FirstDataByteIndex] != 0x01))
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", 
                    (MonitoringInfoResponseStatus)infoResp[IsiMessage.FirstDataByteIndex], Environment.NewLine, BitConverter.ToString(infoReq.Contents).Replace("-", ","), 
                    Environment.NewLine, BitConverter.ToString(infoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", 
                    (MonitoringInfoResponseStatus)infoResp[IsiMessage.FirstDataByteIndex]));
            }
            return ParseMonitoringInfoResponse(infoMask, infoResp);
        }

        /// <summary>
        /// Sends one request and then collects reply chunks until one carries the last-chunk
        /// status, appending each chunk's payload; a wrong message ID or any other status aborts
        /// with InvalidResponseException.
        /// </summary>
        private byte[] GetRootingInfo()
        {
            IsiMessage rootingInfoReq = new IsiMessage
            {
                Resource = 27,
                MessageId = 68
            };

            // The first reply gets three minutes instead of the default five seconds.
            IsiMessage rootingInfoResp = gammaIsiConnectivity.SendAndReceive(rootingInfoReq, TimeSpan.FromMinutes(3));

            const byte LAST_CHUNCK_OF_DATA = 0x01;
            const byte NEXT_CHUNCK_OF_DATA = 0x02;
            List<byte> allData = new List<byte>();

            // The loop ends only by the last-chunk break or by an exception.
            while (true)
            {
                //Check message id in received message.
                if (rootingInfoResp[IsiMessage.MessageIdIndex] != 69)
                {
                    Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device: Request: {0}{1}Response: {2}",
                                                                      BitConverter.ToString(rootingInfoReq.Contents).Replace("-", ","), Environment.NewLine,
                                                                      BitConverter.ToString(rootingInfoResp.Contents).Replace("-", ",")));
                    throw new InvalidResponseException(string.Format("Received wrong message ID. Wanted {0}, got {1}", (byte)69, rootingInfoResp[IsiMessage.MessageIdIndex]));
                }

                //Check status of the rooting detection.
                if (rootingInfoResp[IsiMessage.MessageIdIndex + 1] != LAST_CHUNCK_OF_DATA &&
                    rootingInfoResp[IsiMessage.MessageIdIndex + 1] != NEXT_CHUNCK_OF_DATA)
                {
                    Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                                                                        rootingInfoResp[IsiMessage.MessageIdIndex + 1], Environment.NewLine,
                                                                        BitConverter.ToString(rootingInfoReq.Contents).Replace("-", ","), Environment.NewLine,
                                                                        BitConverter.ToString(rootingInfoResp.Contents).Replace("-", ",")));
                    throw new InvalidResponseException(string.Format("Device reported error: {0}", (RootingDetectionStatus)rootingInfoResp[IsiMessage.MessageIdIndex + 1]));
                }

                // The chunk size sits big-endian in IsiData[1..2]; reversing before ToUInt16
                // decodes it on a little-endian host, so bytes 0x01, 0x2C give 300.
                int chunkSize = BitConverter.ToUInt16(rootingInfoResp.IsiData.Skip(1).Take(2).Reverse().ToArray(), 0);
                // Payload starts at IsiData[3]; Take stops at the end of the data, so a size
                // larger than what arrived adds only the bytes present.
                allData.AddRange(rootingInfoResp.IsiData.Skip(3).Take(chunkSize));

                //Last chunck of data. Stop reading.
                if (rootingInfoResp[IsiMessage.MessageIdIndex + 1] == LAST_CHUNCK_OF_DATA)
                    break;

                // Later chunks arrive without a new request; each goes through the same ID and
                // status checks at the top of the loop.
                rootingInfoResp = gammaIsiConnectivity.WaitIsi();
            }

            return allData.ToArray();
        }

        /// <summary>
        /// Scans the subblocks stated at IsiData[1] for the requested serial number ID, with the
        /// same layout and empty-string result as ProductInfoResponse.
        /// </summary>
        private string SerialNumberResponse(SerialNumberSubblock serialNumberSubblock, IsiMessage imeiReadResp)
        {
            string retVal = String.Empty;
            int subBlockPos = 1;
            int blocks = imeiReadResp.IsiData[subBlockPos];
            bool found = false;
            for (var i = 0; i < blocks && !found; i++)
            {
                retVal = HandleSubblockString(
                    imeiReadResp,
                    subBlockPos,
                    4,
                    5,
                    (byte)serialNumberSubblock,
                    out found,
                    false,
                    0);

                subBlockPos = subBlockPos + imeiReadResp.IsiData[subBlockPos + 2];
            }
            return retVal;
        }

        /// <summary>
        /// Scans the subblocks stated at IsiData[1] for the requested version ID; Hw is decoded
        /// with the fixed length and others with the device's length byte. Returns an empty string
        /// when nothing matches.
        /// </summary>
        private string VersionInfoResponse(VersionInfoResponseSubblock versionInfoResponseSubblock, IsiMessage versionReadResp)
        {
            string retVal = String.Empty;

            int subBlockPos = 1;
            int blocks = versionReadResp.IsiData[subBlockPos];

            bool found = false;
            int infoStringLen = 0;
            bool fixedLength = false;

            // Only Hw uses a fixed decode length, InfoStringLength.HwVersionStrLen minus the NUL. Other
            // subblocks trust the device's length byte.
            switch (versionInfoResponseSubblock)
            {
                case VersionInfoResponseSubblock.Hw:
                    fixedLength = true;
                    infoStringLen = (int)InfoStringLength.HwVersionStrLen;
                    break;
                default:
                    // nothing to do
                    break;
            }

            for (var i = 0; i < blocks && !found; i++)
            {
                retVal = HandleSubblockString(
                    versionReadResp,
                    subBlockPos,
                    4,
                    5,
                    (byte)versionInfoResponseSubblock,
                    out found,
                    fixedLength,
                    infoStringLen);

                // Advances by the current subblock's length byte, so a zero length would re-check
                // the same position on the next pass until the stated count runs out.
                subBlockPos = subBlockPos + versionReadResp.IsiData[subBlockPos + 2];
            }

            return retVal;
        }

        /// <summary>
        /// Builds the write request through the dictionary builder (which may throw
        /// ArgumentException for a bad length), sends it, and accepts only message ID 14 with a
        /// 0x00 status byte.
        /// </summary>
        private void WriteProductionInfo(ProductionInfoTarget productionInfoType, string productInfo)
        {
            // A target without a builder or subblock entry throws KeyNotFoundException here,
            // before anything is sent.
            IsiMessage productionInfoReq = productionInfoIsiMessages[productionInfoType].Invoke(productionInfoTargetSubblocks[productionInfoType], productInfo);
            IsiMessage productionInfoResp = gammaIsiConnectivity.SendAndReceive(productionInfoReq, defaultWaitTimeout);

            if (productionInfoResp[IsiMessage.MessageIdIndex] != 14 || (productionInfoResp[IsiMessage.MessageIdIndex] == 14 && productionInfoResp[IsiMessage.FirstDataByteIndex] != 0x00))
            {
                Tracer<ProductInformation>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", (ResponseStatus)productionInfoResp[IsiMessage.FirstDataByteIndex], Environment.NewLine, BitConverter.ToString(productionInfoReq.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(productionInfoResp.Contents).Replace("-", ",")));
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}", (ResponseStatus)productionInfoResp[IsiMessage.FirstDataByteIndex]));
            }
        }
    }
}
