/*
 * Reads product details from a Pegasus phone with PN_INFO ISI messages (resource 0x1B) over the
 * ISI messaging of a Draco connection. Production data (product code, PSN) comes from
 * ProdInfoReq, names and types from ProductInfoReq, versions from VersionReadReq and the IMEI from
 * SerialNumberReadReq. Every answer carries a status byte (0 = OK) and subblocks whose string
 * length byte counts the terminating NUL. Initialize must be called before any read.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Draco.Pegasus.ProductInformation.Resources;
using Nokia.Draco.Quasar.ProductInformation;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.Pegasus.ProductInformation
{
    /// <summary>
    /// Reads product information from the device.
    /// </summary>
    public class ProductInfo : IProductInfo
    {
        private const byte PnInfo = 0x1B;

        private const ushort ProductionInfoPsn = 0x0001;
        private const ushort ProductionInfoProductCode = 0x0002;
        private const byte ProductionSubblockPsn = 0x4D;
        private const byte ProductionSubblockProductCode = 0x4E;

        private const byte ProductInfoName = 0x01;
        private const byte ProductInfoTypeId = 0x0A;

        private const ushort VersionMcusw = 0x0001;
        private const ushort VersionHw = 0x0002;
        private const byte VersionSubblockMcusw = 0x48;
        private const byte VersionSubblockHw = 0x49;

        private const byte SerialNumberImeiPlain = 0x41;

        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);
        private readonly IDracoConnection connection;
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Initializes a new instance of the ProductInfo class.
        /// </summary>
        /// <param name="connection">IDracoConnection instance.</param>
        protected ProductInfo(IDracoConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates a ProductInfo instance for the connection.
        /// </summary>
        /// <param name="connection">IDracoConnection instance.</param>
        /// <returns>An IProductInfo instance.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the connection is null.</exception>
        public static IProductInfo CreateInstance(IDracoConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new ProductInfo(connection);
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

        public string ReadProductCode()
        {
            return this.ReadProductionInfo(ProductionInfoProductCode, ProductionSubblockProductCode);
        }

        public string ReadPsn()
        {
            return this.ReadProductionInfo(ProductionInfoPsn, ProductionSubblockPsn);
        }

        public string ReadProductName()
        {
            return this.ReadProductInfo(ProductInfoName);
        }

        public string ReadProductType()
        {
            return this.ReadProductInfo(ProductInfoTypeId);
        }

        public string ReadMcuswVersion()
        {
            return this.ReadVersionInfo(VersionMcusw, VersionSubblockMcusw);
        }

        public string ReadHwVersion()
        {
            return this.ReadVersionInfo(VersionHw, VersionSubblockHw);
        }

        /// <summary>
        /// The type designator is the third line of the MCU SW version.
        /// </summary>
        public string ReadTypeDesignator()
        {
            string[] swVersionParts = this.ReadMcuswVersion().Split('\n');
            if (swVersionParts.Length < 3)
            {
                throw new InvalidResponseParametersException("Invalid SW version format");
            }

            return swVersionParts[2];
        }

        public string ReadImei()
        {
            IsiMessage response = this.SendAndCheck(
                (byte)PnInfoMessageId.SerialNumberReadReq,
                new byte[] { SerialNumberImeiPlain },
                (byte)PnInfoMessageId.SerialNumberReadResp);
            return ReadSubblockString(response, SerialNumberImeiPlain);
        }

        public string ReadRpc0() { throw new NotSupportedException(); }
        public string ReadLongPsn() { throw new NotSupportedException(); }
        public string ReadModuleCode() { throw new NotSupportedException(); }
        public string ReadBasicProductCode() { throw new NotSupportedException(); }
        public string ReadSnDefaultType() { throw new NotSupportedException(); }
        public string ReadFlashCode() { throw new NotSupportedException(); }
        public string ReadAtoInfo() { throw new NotSupportedException(); }
        public string ReadImei2() { throw new NotSupportedException(); }
        public string ReadImeiSpareToNet() { throw new NotSupportedException(); }
        public string ReadImeiSvToNet() { throw new NotSupportedException(); }
        public string ReadImei2SpareToNet() { throw new NotSupportedException(); }
        public string ReadImei2SvToNet() { throw new NotSupportedException(); }
        public string ReadOrderNumber() { throw new NotSupportedException(); }
        public string ReadDspVersion() { throw new NotSupportedException(); }
        public string ReadRficVersion() { throw new NotSupportedException(); }
        public string ReadLcdVersion() { throw new NotSupportedException(); }
        public string ReadRofsFotaidVersion() { throw new NotSupportedException(); }
        public string ReadContentPackVersion() { throw new NotSupportedException(); }
        public string ReadWlanVersion() { throw new NotSupportedException(); }
        public string ReadGpsVersion() { throw new NotSupportedException(); }
        public string ReadChargerDetVersion() { throw new NotSupportedException(); }
        public string ReadContentFotaidVersion() { throw new NotSupportedException(); }
        public string ReadSwVersion() { throw new NotSupportedException(); }
        public string ReadEmAsicVersion() { throw new NotSupportedException(); }
        public string ReadMcuswFotaidVersion() { throw new NotSupportedException(); }
        public string ReadProximitySensorIdVersion() { throw new NotSupportedException(); }
        public DetailedBatteryInfo ReadDetailedBatteryInfo() { throw new NotSupportedException(); }
        public ProductSpecificData ReadProductSpecificData() { throw new NotSupportedException(); }
        public string ReadWlanMacAddress() { throw new NotSupportedException(); }
        public string ReadBluetoothMacAddress() { throw new NotSupportedException(); }
        public ResetReasonType ReadResetReason() { throw new NotSupportedException(); }
        public ReadOnlyCollection<GsmBands> ReadGsmBands() { throw new NotSupportedException(); }
        public ReadOnlyCollection<WcdmaBand> ReadWcdmaBands() { throw new NotSupportedException(); }
        public SimStatus ReadSimStatus() { throw new NotSupportedException(); }
        public string ReadImsi() { throw new NotSupportedException(); }
        public uint ReadLifetimeInfo() { throw new NotSupportedException(); }
        public string ReadPublicId() { throw new NotSupportedException(); }
        public ReadOnlyCollection<byte> ReadServiceTag(ReadOnlyCollection<byte> challengeData) { throw new NotSupportedException(); }
        public int ReadSimSlotsNumber() { throw new NotSupportedException(); }
        public string ReadManufacturer() { throw new NotSupportedException(); }
        public string ReadProductCategory() { throw new NotSupportedException(); }
        public IsiServerVersion ReadIsiInfoServerVersion() { throw new NotSupportedException(); }

        /// <summary>
        /// Returns the string of the first subblock, which must have the expected id. Subblock
        /// layout from IsiData[2]: id, length, filler, string length with NUL, characters.
        /// </summary>
        private static string ReadSubblockString(IsiMessage response, byte subblockId)
        {
            if (response.IsiData.Length < 6 || response.IsiData[1] == 0 || response.IsiData[2] != subblockId)
            {
                throw new InvalidResponseParametersException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid sub block from device, expected: 0x{0:X2}",
                    subblockId));
            }

            int length = response.IsiData[5];
            return length > 0 ? Encoding.ASCII.GetString(response.IsiData, 6, length - 1) : string.Empty;
        }

        private static byte[] BigEndian(ushort target)
        {
            return new byte[] { (byte)(target >> 8), (byte)target };
        }

        private string ReadProductionInfo(ushort target, byte subblockId)
        {
            IsiMessage response = this.SendAndCheck(
                (byte)PnInfoMessageId.ProdInfoReq,
                BigEndian(target),
                (byte)PnInfoMessageId.ProdInfoResp);
            return ReadSubblockString(response, subblockId);
        }

        private string ReadProductInfo(byte target)
        {
            IsiMessage response = this.SendAndCheck(
                (byte)PnInfoMessageId.ProductInfoReq,
                new byte[] { target, 0x00 },
                (byte)PnInfoMessageId.ProductInfoResp);
            return ReadSubblockString(response, target);
        }

        private string ReadVersionInfo(ushort target, byte subblockId)
        {
            byte[] data = new byte[6];
            Array.Copy(BigEndian(target), data, 2);
            IsiMessage response = this.SendAndCheck(
                (byte)PnInfoMessageId.VersionReadReq,
                data,
                (byte)PnInfoMessageId.VersionReadResp);
            return ReadSubblockString(response, subblockId);
        }

        private IsiMessage SendAndCheck(byte messageId, byte[] data, byte responseId)
        {
            Tracer<ProductInfo>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": 0x{0:X2}", messageId);
            if (this.messaging == null)
            {
                throw new InvalidOperationException("ProductInfo is not initialized.");
            }

            IsiMessage request = new IsiMessage
            {
                Resource = PnInfo,
                MessageId = messageId,
                IsiData = data,
            };

            IsiMessage response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != responseId || response[IsiMessage.FirstDataByteIndex] != 0x00)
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
