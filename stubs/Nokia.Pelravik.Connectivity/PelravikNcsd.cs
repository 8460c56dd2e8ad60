/*
 * Stand-in for the NCSD library of a Pelravik phone (the Windows Phone 8 phone's NCSD service,
 * reached over the phone's connection). The phone can't be had here: the identity reads answer
 * from the simulated phone of the run (FuseLib.StandInPhone; keys in stubs/README.md); the other
 * services are not simulated.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FuseLib;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Label.Label;
using Nokia.WindowsPhone8.Definitions;
using Nokia.WindowsPhone8.Definitions.Ncsd;
using Nokia.WindowsPhone8.Definitions.OperatingMode;
using Nokia.WindowsPhone8.Definitions.Uefi;

namespace Nokia.Pelravik.Ncsd
{
    /// <summary>
    /// Creates the PelravikNcsd library object over a Pelravik connection.
    /// </summary>
    public sealed class PelravikNcsd : IPelravikNcsd
    {
        private readonly IPelravikConnection connection;
        private bool initialized;

        private PelravikNcsd(IPelravikConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates the library object over the given connection.
        /// </summary>
        public static IPelravikNcsd CreateInstance(IPelravikConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new PelravikNcsd(connection);
        }

        public void Initialize()
        {
            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        public string ReadTypeDesignator()
        {
            return Read("product.series");
        }

        public string ReadModelName()
        {
            return Read("product.name");
        }

        public string ReadProductCode()
        {
            return Read("pelravik.productcode");
        }

        public string ReadImei()
        {
            return Read("pelravik.imei");
        }

        public string ReadPsn()
        {
            return Read("pelravik.psn");
        }

        public string ReadBasicProductCode()
        {
            throw new NotSupportedException();
        }

        public string ReadModuleCode()
        {
            throw new NotSupportedException();
        }

        public string ReadHwVersion()
        {
            return Read("pelravik.hwversion");
        }

        public string ReadSwVersion()
        {
            return Read("software.version");
        }

        public string ReadPublicId()
        {
            throw new NotSupportedException();
        }

        public string ReadNcsdVersion()
        {
            return Read("pelravik.ncsdversion");
        }

        public string ReadBtId()
        {
            throw new NotSupportedException();
        }

        public IList<string> ReadWlanMacAddress()
        {
            throw new NotSupportedException();
        }

        public SimLockActiveInfo ReadSimLockActive()
        {
            throw new NotSupportedException();
        }

        public SimLockActiveInfo ReadSimLockActiveTemp()
        {
            throw new NotSupportedException();
        }

        public int ReadBatteryLevel()
        {
            return int.Parse(this.Read("pelravik.battery"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public string ReadOperatorName()
        {
            throw new NotSupportedException();
        }

        public void SetImsTestModeSetting(bool enable)
        {
            throw new NotSupportedException();
        }

        public WindowsPhone8ImsTestModeSettings ReadImsTestModeSetting()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The phone restarts into its UEFI flash app (it comes back on the USB in UEFI mode), or
        /// into test mode (label and Chi test endpoints, interfaces 4 and 5).
        /// </summary>
        public void SetDeviceMode(WindowsPhone8UefiStartFlag eMode, WindowsPhone8ResetMethod eResetMethod)
        {
            if (eMode == WindowsPhone8UefiStartFlag.Test)
            {
                this.CheckPhone();
                DetectionClass.Restart("Chi", "0421 0660", "4", "5");
                return;
            }

            if (eMode != WindowsPhone8UefiStartFlag.FlashApp && eMode != WindowsPhone8UefiStartFlag.UefiAppFlash && eMode != WindowsPhone8UefiStartFlag.UpdateProduction)
            {
                throw new NotSupportedException();
            }

            this.Write("pelravik.uefiapp", "FlashApp");
            this.Write("product.code", "0421 066E");
            DetectionClass.Reidentify();
        }

        public void UnlockNvSpc(string codeString)
        {
            throw new NotSupportedException();
        }

        public string ReadManufacturerModelName()
        {
            throw new NotSupportedException();
        }

        public bool ReadPvkAvailable()
        {
            throw new NotSupportedException();
        }

        public string ReadMeid()
        {
            throw new NotSupportedException();
        }

        public byte[] ReadServiceTag(byte[] terminalChallenge)
        {
            throw new NotSupportedException();
        }

        public byte[] ReadServiceTag(byte[] terminalChallenge, int version)
        {
            throw new NotSupportedException();
        }

        public WindowsPhone8SecurityMode ReadSecurityMode()
        {
            throw new NotSupportedException();
        }

        public WindowsPhone8ConfigAccessMode ReadConfigAccessMode()
        {
            throw new NotSupportedException();
        }

        public bool ReadRdCertificateAvailable()
        {
            throw new NotSupportedException();
        }

        public string ReadBspVersion()
        {
            throw new NotSupportedException();
        }

        public string ReadAkVersion()
        {
            throw new NotSupportedException();
        }

        public int ReadLogFileSize(string logFileName)
        {
            throw new NotSupportedException();
        }

        public LogFileContent ReadLogFile(string logFileName, int offset, int size)
        {
            throw new NotSupportedException();
        }

        public void DeleteLogFile(string logFileName)
        {
            throw new NotSupportedException();
        }

        public void SetSecurityDriverLogLevel(WindowsPhone8SecurityDriverLogLevel eLogLevel)
        {
            throw new NotSupportedException();
        }

        public string ReadNCSdTypeDesignator()
        {
            throw new NotSupportedException();
        }

        public bool ReadProductionDoneState()
        {
            throw new NotSupportedException();
        }

        public bool ReadUefiSecureBootEnabled()
        {
            throw new NotSupportedException();
        }

        public int ReadHVBatteryAuthSuccessCount()
        {
            return int.Parse(this.Read("pelravik.hvbattery.authsuccess"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public int ReadHVBatteryAuthFailedCount()
        {
            return int.Parse(this.Read("pelravik.hvbattery.authfailed"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public int ReadHVBatteryMaxTriesCount()
        {
            return int.Parse(this.Read("pelravik.hvbattery.maxtries"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public byte[] ReadHVBatteryUid()
        {
            string uid = this.Read("pelravik.hvbattery.uid");
            return Enumerable.Range(0, uid.Length / 2).Select(i => Convert.ToByte(uid.Substring(i * 2, 2), 16)).ToArray();
        }

        public IList<string> ReadSupportedLogFiles()
        {
            throw new NotSupportedException();
        }

        public bool ReadPlatformSecureBootEnabled()
        {
            throw new NotSupportedException();
        }

        public bool ReadSecureFfuEnabled()
        {
            throw new NotSupportedException();
        }

        public bool ReadDebugDisabled()
        {
            throw new NotSupportedException();
        }

        public bool ReadSHKEnabled()
        {
            throw new NotSupportedException();
        }

        public void SetApnSettings()
        {
            throw new NotSupportedException();
        }

        public WindowsPhone8ProductOperatingMode ReadDeviceMode()
        {
            throw new NotSupportedException();
        }

        public string ReadSerialNumber(int subscriptionId)
        {
            throw new NotSupportedException();
        }

        public string ReadPrlId()
        {
            throw new NotSupportedException();
        }

        public string ReadLabelId()
        {
            throw new NotSupportedException();
        }

        public string ReadConfigurationId()
        {
            throw new NotSupportedException();
        }

        public void ResetPhone()
        {
            throw new NotSupportedException();
        }

        public IList<string> ReadSupportedTestModeBootMethods()
        {
            string methods = this.Read("pelravik.testbootmethods");
            if (methods == null)
            {
                throw new NotSupportedException();
            }

            return methods.Split(',').Select(method => method.Trim()).ToList();
        }

        private string Read(string key)
        {
            this.CheckPhone();
            return StandInPhone.Get(key);
        }

        private void Write(string key, string value)
        {
            this.CheckPhone();
            StandInPhone.Set(key, value);
        }

        private void CheckPhone()
        {
            if (!this.initialized)
            {
                throw new InvalidOperationException("PelravikNcsd not initialized.");
            }

            if (!StandInPhone.IsConnected || string.IsNullOrEmpty(this.connection.GetConnectionId()))
            {
                throw new InvalidOperationException("No phone connected.");
            }
        }
    }
}
