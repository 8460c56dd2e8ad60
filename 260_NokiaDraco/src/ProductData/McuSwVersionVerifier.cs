/*
 * Checks the firmware version string read from a connected device against a reference string
 * stored in the variant package. Verify looks up the reference entry whose Version attribute
 * matches the verifier's info, then calls ReadVersionInfo, which sends one version-read request
 * over the ISI messaging channel and decodes an ASCII string from the reply. Initialize from the
 * base class must run first, because it sets the messaging channel and the package parser that
 * both steps use.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Text;

using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.Draco.Diagnostics;
using System.Reflection;

namespace Nokia.Draco.ProductData
{
    public class McuSwVersionVerifier : VerifierBase
    {
        public McuSwVersionVerifier(IDracoConnection connection, VerifierInfo info, string vplPath) :
            base(connection, info, vplPath)
        {

        }

        /// <summary>
        /// Factory with the same signature as the other verifiers, so ProductData can build any of
        /// them from an element name.
        /// </summary>
        public static VerifierBase CreateInstance(IDracoConnection connection, VerifierInfo info, string vplPath)
        {
            return new McuSwVersionVerifier(connection, info, vplPath);
        }

        public override VerificationResult Verify()
        {
            // Keeps only entries whose Version attribute equals the one in info. The query is
            // deferred, so each First() call below runs it again. First() throws
            // InvalidOperationException when no entry matches.
            var referenceVersions = from v in this.vplParser.Query("SettingsData/McuSwVersionVerifier", false, true).Cast<XElement>()
                     where (string)v.Attribute("Version") == (string)this.info.Version
                     select new { Version = (string)v.Attribute("Version"), RefData = (string)v.Element("VersionString") };

            var actualVersion = ReadVersionInfo();
            // Result uses ordinal string equality, so case and every character must match exactly.
            return new VerificationResult()
            {
                Result = actualVersion == referenceVersions.First().RefData,
                ActualData = actualVersion,
                ReferenceData = referenceVersions.First().RefData,
            };
        }

        internal enum DeviceResource : byte
        {
            PhoneInfo = 0x1b,
        }

        internal enum MessageId : byte
        {
            VersionReadReq = 0x07,
            VersionReadResp = 0x08,
        }

        public class McuSwVersionVerifierException : Exception
        {
            /// <summary>
            /// McuSwVersionVerifier exception class constructor.
            /// </summary>
            /// <param name="message">Exception message.</param>
            public McuSwVersionVerifierException(string message) :
                base(message)
            {
                Tracer<McuSwVersionVerifier>.WriteError(message);
            }

            /// <summary>
            /// McuSwVersionVerifier exception class constructor.
            /// </summary>
            /// <param name="format">The message format.</param>
            /// <param name="args">The arguments.</param>
            public McuSwVersionVerifierException(string format, params object[] args)
                : base(string.Format(format, args))
            {
                Tracer<McuSwVersionVerifier>.WriteError(string.Format(format, args));
            }
        }

        private string ReadVersionInfo()
        {
            Tracer<McuSwVersionVerifier>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            var messageBytes = new byte[]
            {
                    0x00, 0x01, 0x00, 0x00, 0x00, 0x00
            };

            var request = new IsiMessage
            {
                Resource = (byte)DeviceResource.PhoneInfo,
                MessageId = (byte)MessageId.VersionReadReq,
                IsiData = messageBytes.ToArray(),
            };

            var response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            // The reply is checked in this order: message id, then status byte 0 must be zero,
            // then byte 2 must hold the expected sub-block id. Any mismatch throws.
            if(response[IsiMessage.MessageIdIndex]!=(byte)MessageId.VersionReadResp)
            {
                throw new McuSwVersionVerifierException("Unable read version info, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex],(byte)MessageId.VersionReadResp);
            }

            if (response.IsiData[0] != 0)
            {
                throw new McuSwVersionVerifierException("Unable read version info: error code {0}", response.IsiData[0]);
            }

            if (response.IsiData[2] != 0x48)
            {
                throw new McuSwVersionVerifierException("Unable read version info: wrong subblock id: got {0}, expected {1}", response.IsiData[2], 0x48);
            }

            // Byte 5 gives a count, and len - 1 bytes are decoded starting at index 6; for len 6
            // that is indices 6 to 10. With len 0, Take(-1) yields an empty string.
            var len = response.IsiData[5];
            return Encoding.ASCII.GetString(response.IsiData.Skip(6).Take(len - 1).ToArray());
        }
    }
}
