/*
 * Stand-in for the label library of a Pelravik phone (the phone's label/product data service,
 * reached over the phone's connection). The phone can't be had here: the identity reads and the
 * product code write go to the simulated phone of the run (FuseLib.StandInPhone; keys in
 * stubs/README.md); the other services are not simulated.
 */
using System;
using System.Collections.Generic;
using FuseLib;
using Nokia.Pelravik.Connectivity;
using Nokia.WindowsPhone8.Definitions.OperatingMode;
using Nokia.WindowsPhone8.Definitions.Uefi;

namespace Nokia.Pelravik.Label.Label
{
    /// <summary>
    /// Creates the PelravikLabel library object over a Pelravik connection.
    /// </summary>
    public sealed class PelravikLabel : IPelravikLabel
    {
        private readonly IPelravikConnection connection;
        private bool initialized;

        private PelravikLabel(IPelravikConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates the library object over the given connection.
        /// </summary>
        public static IPelravikLabel CreateInstance(IPelravikConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new PelravikLabel(connection);
        }

        public void Initialize()
        {
            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        public void WriteCertificate(string certificateName, byte[] certificateData, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public byte[] ReadCertificate(string certificateName, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public void EraseCertificate(string certificateName, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public byte[] Challenge(byte[] terminalChallenge, byte[] asskMask, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public string ReadPSN()
        {
            return Read("pelravik.psn");
        }

        public void WritePSN(string psn)
        {
            Write("pelravik.psn", psn);
        }

        public string ReadProductCode()
        {
            return Read("pelravik.productcode");
        }

        public void WriteProductCode(string productCode)
        {
            Write("pelravik.productcode", productCode);
        }

        public string ReadBasicProductCode()
        {
            return Read("pelravik.basicproductcode");
        }

        public void WriteBasicProductCode(string basicProductCode)
        {
            Write("pelravik.basicproductcode", basicProductCode);
        }

        public string ReadModuleCode()
        {
            return Read("pelravik.modulecode");
        }

        public void WriteModuleCode(string moduleCode)
        {
            Write("pelravik.modulecode", moduleCode);
        }

        public string ReadSwVersion()
        {
            return Read("software.version");
        }

        public string ReadSerialNumber()
        {
            return Read("pelravik.serialnumber");
        }

        public string ReadHWVersion()
        {
            return Read("pelravik.hwversion");
        }

        public void WriteHWVersion(string hwVersion)
        {
            Write("pelravik.hwversion", hwVersion);
        }

        public void WritePaData(byte[] paData, byte[] asskMask, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public byte[] ReadSuperdongleChallenge(int asicIndex)
        {
            throw new NotSupportedException();
        }

        public byte[] ReadSuperdongleVerifyCommand(byte[] response, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public void VerifySuperdongleTunnel(byte[] verifyResponse, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public void WriteSimlockData(byte[] simlockData, int asicIndex)
        {
            throw new NotSupportedException();
        }

        public bool ReadSimlockActive()
        {
            throw new NotSupportedException();
        }

        public string ReadSimlockInfo()
        {
            throw new NotSupportedException();
        }

        public void WriteNvItem(int itemId, byte[] nvitemData)
        {
            throw new NotSupportedException();
        }

        public bool WriteNvItemVerify(int itemId, byte[] nvitemData)
        {
            throw new NotSupportedException();
        }

        public void WriteEfsData(string filePath, byte[] efsData)
        {
            throw new NotSupportedException();
        }

        public byte[] ReadNvItem(int itemId)
        {
            throw new NotSupportedException();
        }

        public byte[] ReadEfsData(string filePath)
        {
            throw new NotSupportedException();
        }

        public void DeleteEfsData(string filePath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The phone restarts into its operating system: it comes back on the USB in NCSD mode
        /// (interface 1).
        /// </summary>
        public void SetDeviceMode(WindowsPhone8UefiStartFlag eMode, Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ResetMethod eResetMethod)
        {
            if (eMode != WindowsPhone8UefiStartFlag.OperatingSystem)
            {
                throw new NotSupportedException();
            }

            this.CheckPhone();
            DetectionClass.Restart("Pelravik", "0421 0661", "1");
        }

        public void UnlockNvSpc(string codeString)
        {
            throw new NotSupportedException();
        }

        public void StartNviLogging()
        {
            throw new NotSupportedException();
        }

        public void StopNviLogging()
        {
            throw new NotSupportedException();
        }

        public void FlushNvData()
        {
            throw new NotSupportedException();
        }

        public string ReadPublicId()
        {
            return Read("pelravik.publicid");
        }

        public IList<string> ReadWlanMacAddress()
        {
            var macs = Read("pelravik.wlanmac");
            return macs == null ? null : new List<string>(macs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public string ReadBtId()
        {
            return Read("pelravik.btid");
        }

        public string ReadLabelAppVersion()
        {
            return Read("pelravik.labelappversion");
        }

        public void WriteCoverColor(string color)
        {
            throw new NotSupportedException();
        }

        public void SetSecurityMode(string mode)
        {
            throw new NotSupportedException();
        }

        public byte[] ValidateSecureData(int asicIndex)
        {
            throw new NotSupportedException();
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
                throw new InvalidOperationException("PelravikLabel not initialized.");
            }

            if (!StandInPhone.IsConnected || string.IsNullOrEmpty(this.connection.GetConnectionId()))
            {
                throw new InvalidOperationException("No phone connected.");
            }
        }
    }
}
