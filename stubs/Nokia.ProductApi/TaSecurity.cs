/*
 * Stand-in for the test framework's security part of the Product API (PAPI) of the Papi phones:
 * the SIM lock data of the phone (DCT4 and BB5 SIM lock reads, both from papi.simlock.data and
 * papi.simlock.config, hex bytes) and its R&D certification status (papi.rdcertification),
 * answered from the simulated phone of STANDIN_PHONE. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Security
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    public interface ISimlockData
    {
        byte[] SimlockData { get; }

        byte[] ConfigData { get; }
    }

    public interface SimlockData : ISimlockData
    {
    }

    public interface ISimLock
    {
        int CheckRdCertification();

        SimlockData ReadSimLock();
    }

    public interface SimLock : ISimLock
    {
    }

    public interface IDct4Simlock
    {
        SimlockData Read();
    }

    public interface Dct4Simlock : IDct4Simlock
    {
    }

    public interface ITaSecurity
    {
        SimLock SimLock { get; }
    }

    public interface ITaSecurity12 : ITaSecurity
    {
        Dct4Simlock Dct4Simlock { get; }
    }

    public interface TaSecurity : ITaSecurity12
    {
    }

    internal sealed class TaSecurityClass : TaSecurity, SimLock, Dct4Simlock
    {
        private readonly PapiPhone phone;

        public TaSecurityClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public SimLock SimLock
        {
            get { return this; }
        }

        public Dct4Simlock Dct4Simlock
        {
            get { return this; }
        }

        public int CheckRdCertification()
        {
            return int.Parse(this.ReadRequired("papi.rdcertification"), CultureInfo.InvariantCulture);
        }

        public SimlockData ReadSimLock()
        {
            return new Data(Hex(this.ReadRequired("papi.simlock.data")), Hex(this.ReadRequired("papi.simlock.config")));
        }

        public SimlockData Read()
        {
            return this.ReadSimLock();
        }

        private static byte[] Hex(string text)
        {
            var digits = new string(text.Where(Uri.IsHexDigit).ToArray());
            return Enumerable.Range(0, digits.Length / 2)
                .Select(i => byte.Parse(digits.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
        }

        private string ReadRequired(string key)
        {
            var value = this.phone.Read(key);
            if (string.IsNullOrEmpty(value))
            {
                throw new COMException("The product doesn't answer " + key, unchecked((int)0x80004005));
            }

            return value.Trim();
        }

        private sealed class Data : SimlockData
        {
            public Data(byte[] simlockData, byte[] configData)
            {
                this.SimlockData = simlockData;
                this.ConfigData = configData;
            }

            public byte[] SimlockData { get; private set; }

            public byte[] ConfigData { get; private set; }
        }
    }
}
