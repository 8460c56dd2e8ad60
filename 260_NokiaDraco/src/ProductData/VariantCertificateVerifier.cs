using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.Draco.Diagnostics;
using System.Reflection;
using Nokia.Draco.VariantPackage;

namespace Nokia.Draco.ProductData
{

    /// <summary>
    /// Implementation of variant certificate verifier 
    /// </summary>
    public class VariantCertificateVerifier : VerifierBase
    {
        /// <summary>
        /// Initializes a new instance of the VariantCertificateVerifier class.
        /// </summary>
        /// <param name="connection">connection instance</param>
        /// <param name="info">verifier info</param>
        /// <param name="vplPath">variant package to be parsed</param>
        public VariantCertificateVerifier(IDracoConnection connection, VerifierInfo info, string vplPath)
            : base(connection, info, vplPath)
        {
        }

        /// <summary>
        /// Exception class
        /// </summary>
        public class VariantCertificateVerifierException : Exception
        {
            /// <summary>
            /// Initializes a new instance of the VariantCertificateVerifierException class
            /// </summary>
            /// <param name="message">the message</param>
            public VariantCertificateVerifierException(string message)
                : base(message)
            {
                Tracer<VariantCertificateVerifier>.WriteError(message);
            }

            /// <summary>
            /// Initializes a new instance of the VariantCertificateVerifierException class
            /// </summary>
            /// <param name="format">the format</param>
            /// <param name="args">values injected into format</param>
            public VariantCertificateVerifierException(string format, params object[] args)
                : base(String.Format(format, args))
            {
                Tracer<VariantCertificateVerifier>.WriteError(String.Format(format, args));
            }
        }

        /// <summary>
        /// Different device resources
        /// </summary>
        internal enum DeviceResource : byte
        {
            PhoneInfo = 0x1B
        }

        /// <summary>
        /// Different message ids
        /// </summary>
        internal enum MessageId : byte
        {
            ProductRatBandReadReq = 0x2E,
            ProductRatBandReadResp = 0x2F
        }

        /// <summary>
        /// Different band position
        /// </summary>
        internal enum BandPos : int
        {
            Gsm = 0,
            Wcdma = 1,
            Wcdma_RxDiv = 2,
            Eurtran = 3
        }

        /// <summary>
        /// RAT infos
        /// </summary>
        internal enum RatInfo : uint
        {
            None = 0x00,
            Gsm = 0x01,
            Wcdma = 0x02,
            WcdmaRxDiv = 0x04,
            Eutran = 0x08
        }

        /// <summary>
        /// Gsm bands
        /// </summary>
        [Flags]
        internal enum GsmBands : int
        {
            None = 0,
            Gsm850 = 0x01,
            Gsm900 = 0x02,
            Gsm1800 = 0x04,
            Gsm1900 = 0x08
        }

        /// <summary>
        /// Wcdma bands 
        /// </summary>
        [Flags]
        internal enum WcdmaBands : uint
        {
            None = 0,
            WcdmaFddBand1 = 0x1,
            WcdmaFddBand2 = 0x2,
            WcdmaFddBand3 = 0x4,
            WcdmaFddBand4 = 0x8,
            WcdmaFddBand5 = 0x10,
            WcdmaFddBand6 = 0x20,
            WcdmaFddBand7 = 0x40,
            WcdmaFddBand8 = 0x80,
            WcdmaFddBand9 = 0x100,
            WcdmaFddBand10 = 0x200,
            WcdmaFddBand11 = 0x400,
            WcdmaFddBand12 = 0x800,
            WcdmaFddBand13 = 0x1000,
            WcdmaFddBand14 = 0x2000,
            WcdmaFddBand15 = 0x4000,
            WcdmaFddBand16 = 0x8000,
            WcdmaFddBand17 = 0x10000,
            WcdmaFddBand18 = 0x20000,
            WcdmaFddBand19 = 0x40000,
            WcdmaFddBand20 = 0x80000,
            WcdmaFddBand21 = 0x100000,
            WcdmaFddBand22 = 0x200000,
            WcdmaFddBand23 = 0x400000,
            WcdmaFddBand24 = 0x800000,
            WcdmaFddBand25 = 0x1000000,
            WcdmaFddBand26 = 0x2000000,
            WcdmaFddBand27 = 0x4000000,
            WcdmaFddBand28 = 0x8000000,
            WcdmaFddBand29 = 0x10000000,
            WcdmaFddBand30 = 0x20000000,
            WcdmaFddBand31 = 0x40000000,
            WcdmaFddBand32 = 0x80000000
        }

        /// <summary>
        /// Supported bands
        /// </summary>
        public class SupportedBands
        {
            internal IEnumerable<GsmBands> GsmBands { get; set; }
            internal IEnumerable<WcdmaBands> WcdmaBands { get; set; }
        }

        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Create new instance of VariantCertificateVerifier
        /// </summary>
        /// <param name="connection">conection instance</param>
        /// <param name="info">verifier info</param>
        /// <param name="vplPath">vpl file</param>
        /// <returns></returns>
        public static VerifierBase CreateInstance(IDracoConnection connection, VerifierInfo info, string vplPath)
        {
            return new VariantCertificateVerifier(connection, info, vplPath);
        }

        /// <summary>
        /// Verifies the supported bands
        /// </summary>
        /// <returns></returns>
        public override VerificationResult Verify()
        {
            //Get reference data from vpl file.
            var result = vplParser.Query("SettingsData/VariantCertificateVerifier/SupportedBands", false, true).Cast<System.Xml.Linq.XElement>();
            var reference = from r in result.Descendants() select r.Name;

            var bandInfo = ReadBandInfo();
            var actualvalue = bandInfo.GsmBands.Select(b => b.ToString()).Concat(bandInfo.WcdmaBands.Select(b => b.ToString()));
            var isMatch = new VerificationResult() { ReferenceData = String.Join(";", reference), ActualData = String.Join(";", actualvalue) };
            isMatch.Result = isMatch.ReferenceData == isMatch.ActualData;

            return isMatch;
        }

        /// <summary>
        /// Reads the supported band information from the device.
        /// </summary>
        /// <returns>The supported gsm and wcdma bands</returns>
        private SupportedBands ReadBandInfo()
        {
            Tracer<VariantCertificateVerifier>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var requestCommand = new byte[] { 0x00, 0x00 };
            var isiRequest = new IsiMessage() { Resource = (byte)DeviceResource.PhoneInfo, MessageId = (byte)MessageId.ProductRatBandReadReq, IsiData = requestCommand.ToArray() };

            var isiResponse = messaging.SendAndReceive(isiRequest, defaultWaitTimeout);

            if (isiResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.ProductRatBandReadResp)
            {
                throw new VariantCertificateVerifierException("Unable read band info, wrong message id: got {0}, expected {1}", isiResponse[IsiMessage.MessageIdIndex], (byte)MessageId.ProductRatBandReadResp);
            }
            if (isiResponse.IsiData[0] != 0x00)
            {
                throw new VariantCertificateVerifierException("Unable read band info: error code {0}", isiResponse.IsiData[0]);
            }
            if (isiResponse.IsiData[1] != 1)
            {
                throw new VariantCertificateVerifierException("Unable read band info: no data returned");
            }

            ///First 6 bytes are some other parameters.Followed 4 bytes will have information about bands supported,rest is band infomations.
            ///Bit will set for those TLVs containing band info.
            uint tlvMask = BitConverter.ToUInt32(isiResponse.IsiData.Skip(6).Take(4).Reverse().ToArray(), 0);
            /// 8 is constant RF info item size,
            /// 4 is constant single item size, value length + length field size,
            var numberOfBands = (isiResponse.IsiData[4] - 8) / 4;

            var bands = new List<uint>();
            GsmBands gsmBands = GsmBands.None;
            WcdmaBands wcdmaBands = WcdmaBands.None;

            /// 10 is constant, number of bands are given by item length field
            for (var i = 0; i < numberOfBands; i++)
            {
                bands.Add(BitConverter.ToUInt32(isiResponse.IsiData.Skip(10 + i * 4).Take(4).Reverse().ToArray(), 0));
            }

            if ((tlvMask & (uint)RatInfo.Gsm) != 0)
            {
                gsmBands = (GsmBands)bands[(int)BandPos.Gsm];
            }
            if ((tlvMask & (uint)RatInfo.Wcdma) != 0)
            {
                wcdmaBands = (WcdmaBands)bands[(int)BandPos.Wcdma];
            }

            var actualgsmBands = new List<GsmBands>();
            if (gsmBands != GsmBands.None)
            {
                actualgsmBands.AddRange(Enum.GetValues(typeof(GsmBands)).Cast<GsmBands>().Where(band => (gsmBands & band) != 0));
            }

            var actualwcdmaBands = new List<WcdmaBands>();
            if (wcdmaBands != WcdmaBands.None)
            {
                actualwcdmaBands.AddRange(Enum.GetValues(typeof(WcdmaBands)).Cast<WcdmaBands>().Where(band => (wcdmaBands & band) != 0));
            }

            return new SupportedBands() { GsmBands = actualgsmBands, WcdmaBands = actualwcdmaBands };
        }
    }
}
