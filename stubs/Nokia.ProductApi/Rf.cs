/*
 * Stand-in for the RF parts of the Product API (PAPI) of the Papi phones: the GSM and WCDMA bands
 * that the product supports (papi.gsm.bands, papi.wcdma.bands: band names separated by commas, e.g.
 * GSM900, GSM1800 and I, VIII), answered from the simulated phone of STANDIN_PHONE (the Bluetooth
 * device address is read by the non-cellular wireless part, TypeLabelReads.cs).
 * Only the members that the code calls.
 */
namespace Nokia.ProductApi.CommonRf
{
    public enum EnumGsmBand
    {
        eGsmBandGSM850 = 0,
        eGsmBandGSM900 = 1,
        eGsmBandGSM1800 = 2,
        eGsmBandGSM1900 = 3,
    }

    public enum EnumWcdmaBand
    {
        eWcdmaBandI = 1,
        eWcdmaBandII = 2,
        eWcdmaBandIII = 3,
        eWcdmaBandIV = 4,
        eWcdmaBandV = 5,
        eWcdmaBandVI = 6,
        eWcdmaBandVIII = 8,
    }
}

namespace Nokia.ProductApi.GsmRf
{
    using Nokia.ProductApi.CommonRf;

    public interface IGsmRfInfo2
    {
        int SupportedBandCount { get; }

        EnumGsmBand[] SupportedBand { get; }

        void ReadFromProduct();
    }

    public interface IGsmRf5
    {
        IGsmRfInfo2 GsmRfInfo { get; }
    }

    public interface GsmRf : IGsmRf5
    {
    }
}

namespace Nokia.ProductApi.WcdmaRf
{
    using Nokia.ProductApi.CommonRf;

    public interface IWcdmaBandInfo
    {
        EnumWcdmaBand Band { get; }
    }

    public interface WcdmaRfInfo
    {
        int SupportedBandCount { get; }

        IWcdmaBandInfo get_SupportedBand(int index);

        void ReadFromProduct();
    }

    public interface IWcdmaRf7
    {
        WcdmaRfInfo WcdmaRfInfo { get; }
    }

    public interface WcdmaRf : IWcdmaRf7
    {
    }
}

namespace Nokia.ProductApi
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Nokia.ProductApi.CommonRf;
    using Nokia.ProductApi.GsmRf;
    using Nokia.ProductApi.WcdmaRf;

    internal sealed class RfClass : GsmRf.GsmRf, IGsmRfInfo2, WcdmaRf.WcdmaRf, WcdmaRfInfo
    {
        private readonly PapiPhone phone;
        private EnumGsmBand[] gsmBands = new EnumGsmBand[0];
        private EnumWcdmaBand[] wcdmaBands = new EnumWcdmaBand[0];

        public RfClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public IGsmRfInfo2 GsmRfInfo
        {
            get { return this; }
        }

        public WcdmaRfInfo WcdmaRfInfo
        {
            get { return this; }
        }

        public EnumGsmBand[] SupportedBand
        {
            get { return this.gsmBands; }
        }

        int IGsmRfInfo2.SupportedBandCount
        {
            get { return this.gsmBands.Length; }
        }

        int WcdmaRfInfo.SupportedBandCount
        {
            get { return this.wcdmaBands.Length; }
        }

        void IGsmRfInfo2.ReadFromProduct()
        {
            this.gsmBands = this.ReadBands<EnumGsmBand>("papi.gsm.bands", "eGsmBand");
        }

        void WcdmaRfInfo.ReadFromProduct()
        {
            this.wcdmaBands = this.ReadBands<EnumWcdmaBand>("papi.wcdma.bands", "eWcdmaBand");
        }

        public IWcdmaBandInfo get_SupportedBand(int index)
        {
            return new BandInfo(this.wcdmaBands[index]);
        }

        private T[] ReadBands<T>(string key, string prefix)
        {
            return this.ReadRequired(key).Split(',')
                .Select(band => (T)Enum.Parse(typeof(T), prefix + band.Trim(), true)).ToArray();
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

        private sealed class BandInfo : IWcdmaBandInfo
        {
            public BandInfo(EnumWcdmaBand band)
            {
                this.Band = band;
            }

            public EnumWcdmaBand Band { get; private set; }
        }
    }
}
