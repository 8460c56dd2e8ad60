/*
 * The reads of ISirrahInfoIsi that SirrahInfo.cs does not hold: the parsed software version (the
 * first line of the MCU software version from its first digit on) and the version reads of the
 * LCD, PPM, RFIC (version info targets) and of the boot code, camera and content pack (version
 * info 2 targets, sent after a zero version info target in the same request).
 */
namespace Nokia.Sirrah.Info
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Nokia.Fuse.Messages;
    using Nokia.Sirrah.Diagnostics;

    public partial class SirrahInfo
    {
        public string ReadParsedSwVersion()
        {
            string[] parts = Regex.Split(this.ReadSwVersion(), "\n");
            Match matchResult = new Regex(@"\d+").Match(parts[0]);
            if (matchResult.Success)
            {
                return parts[0].Substring(matchResult.Index);
            }

            Tracer<SirrahInfo>.WriteError("SW version parse fail: " + parts[0]);
            throw new InvalidResponseParametersException(
                string.Format(CultureInfo.InvariantCulture, "SW version parse fail: " + parts[0]), null);
        }

        public string ReadInfoLcd()
        {
            return this.ReadVersionInfo(VersionInfoTarget.Lcd);
        }

        public string ReadInfoPpm()
        {
            return this.ReadVersionInfo(VersionInfoTarget.Ppm);
        }

        public string ReadInfoRfic()
        {
            return this.ReadVersionInfo(VersionInfoTarget.Rfic);
        }

        public string ReadInfoBootcodeVer()
        {
            return this.ReadVersionInfo2(VersionInfoTarget2.Bootcode);
        }

        public string ReadInfoCamera()
        {
            return this.ReadVersionInfo2(VersionInfoTarget2.Camera);
        }

        public string ReadInfoContentPackVersion()
        {
            return this.ReadVersionInfo2(VersionInfoTarget2.ContentPack);
        }

        public string ReadInfoUpp()
        {
            // Sirrah phones have no version info target for the UPP.
            throw new NotSupportedException("UPP version is not available on Sirrah products.");
        }

        /// <summary>
        /// Reads a version info 2 target from device and calls the relevant method to handle the response.
        /// </summary>
        /// <param name="versionInfo2">Version info 2 target to be read</param>
        private string ReadVersionInfo2(VersionInfoTarget2 versionInfo2)
        {
            IsiMessage reqMessage = new IsiMessage();
            reqMessage.Resource = SecReadReq;
            reqMessage.MessageId = (byte)IsiMsgId.InfoReadReq;
            byte[] reqSelectorBytes = BitConverter.GetBytes((int)versionInfo2);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(reqSelectorBytes);
            }

            byte[] isiData = new byte[6];
            Array.Copy(reqSelectorBytes, 0, isiData, 2, 4);
            reqMessage.IsiData = isiData;

            IsiMessage respMessage = this.sirrahIsiConnectivity.SendAndReceive(reqMessage, defaultWaitTimeout);
            if (respMessage[IsiMessage.MessageIdIndex] != (byte)IsiMsgId.InfoReadResp
                || respMessage[IsiMessage.FirstDataByteIndex] != (byte)ResponseStatus.Ok)
            {
                throw new InvalidResponseException("Invalid response from device, device responded: " +
                    ((ResponseStatus)respMessage[IsiMessage.FirstDataByteIndex]).ToString());
            }

            try
            {
                return this.versionInfos2[versionInfo2].Invoke(this.versionTarget2Subblocks[versionInfo2], respMessage);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                throw new InvalidResponseParametersException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid response format"), aoore);
            }
        }
    }
}
