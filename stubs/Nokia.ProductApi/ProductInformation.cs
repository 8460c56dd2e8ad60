/*
 * Stand-in for the product information part of the Product API (PAPI) of the Papi phones:
 * detection, identity reads and the product state (mode), answered from the simulated phone of
 * STANDIN_PHONE (stubs/README.md lists the keys). Only the members that the code calls.
 */
namespace Nokia.ProductApi.ProductInformation
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public enum EnumInfoProduct
    {
        PRODUCT_NAME = 0,
        EnumInfoProductProductName = 1,
        ProductSerialNumber = 2,
        EnumInfoProductUserFriendlyName = 3,
    }

    public enum EnumProductInformationType
    {
        EnumProductPSN = 0,
    }

    public enum EnumProductDetectionOption
    {
        EnumProductDetectionOption_Normal = 0,
    }

    public enum EnumProductState
    {
        PRODUCT_STATE_UNKNOWN = 0,
        PRODUCT_STATE_NORMAL,
        PRODUCT_STATE_LOCAL,
        PRODUCT_STATE_TEST,
        PRODUCT_STATE_RFINACTIVE,
        PRODUCT_STATE_ALARM,
        PRODUCT_STATE_CHARGING,
        PRODUCT_STATE_DISCHARGING,
        PRODUCT_STATE_IDWRITE,
        PRODUCT_STATE_POWEROFF,
        PRODUCT_STATE_RELIABILITY,
        PRODUCT_STATE_SELFTESTFAIL,
        PRODUCT_STATE_SW_DOWNLOAD,
        PRODUCT_STATE_SW_RESET,
        PRODUCT_STATE_TRANSITION,
        PRODUCT_STATE_WARRANTY,
    }

    public enum EnumSwVersionCompareResult
    {
        EnumSwVersionCompareResultLessThan = 0,
        EnumSwVersionCompareResultEqual = 1,
        EnumSwVersionCompareResultGreaterThan = 2,
    }

    public interface IProductInformation
    {
        ProductDetection ProductDetection { get; }

        ProductInfo ProductInfo { get; }

        IProductState ProductState { get; }

        Rpc0 Rpc0 { get; }

        MobileCrash MobileCrash { get; }

        XFile XFile { get; }
    }

    public interface ProductInformation : IProductInformation
    {
    }

    public interface IProductDetection
    {
        IProductDetectionAvailability ProductDetectionAvailability { get; }

        ProductDetectionInformation ProductDetectionInformation { get; }
    }

    public interface IProductDetection3 : IProductDetection
    {
        void SetRetryValues(EnumProductInformationType informationType, int retries, int delay);

        string ParseSwVersion(string swVersion);

        EnumSwVersionCompareResult CompareVersions(string swVersion1, string swVersion2);
    }

    public interface IProductDetectionControl3
    {
        bool AutomaticDetection { get; set; }

        void ClearForcedOption(EnumProductDetectionOption option);

        void DetectProduct();
    }

    public interface ProductDetection : IProductDetection3, IProductDetectionControl3
    {
    }

    public interface IProductDetectionInformation
    {
        bool IsSosSupported { get; }
    }

    public partial interface IProductDetectionInformation3 : IProductDetectionInformation
    {
        string ProductCode { get; }

        string Type { get; }

        string SwVersion { get; }

        string SwVersionParsed { get; }

        string HwId { get; }
    }

    public partial interface ProductDetectionInformation : IProductDetectionInformation3
    {
    }

    public interface IProductInfo
    {
        string ReadProductInfo(EnumInfoProduct info);
    }

    public partial interface ProductInfo : IProductInfo17
    {
    }

    public interface IProductState
    {
        EnumProductState WaitForOnline(int timeout);
    }

    public interface IProductState9 : IProductState
    {
        EnumProductState GetProductState();

        void StartSetState(EnumProductState state);
    }

    internal sealed partial class ProductInformationClass : ProductInformation, ProductDetection, ProductDetectionInformation, ProductInfo, IProductState9
    {
        private static readonly Dictionary<EnumInfoProduct, string> InfoKeys = new Dictionary<EnumInfoProduct, string>
        {
            { EnumInfoProduct.PRODUCT_NAME, "product.name" },
            { EnumInfoProduct.EnumInfoProductProductName, "product.name" },
            { EnumInfoProduct.EnumInfoProductUserFriendlyName, "product.name" },
            { EnumInfoProduct.ProductSerialNumber, "papi.serialnumber" },
        };

        private readonly PapiPhone phone;

        public ProductInformationClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public ProductDetection ProductDetection
        {
            get { return this; }
        }

        public ProductInfo ProductInfo
        {
            get { return this; }
        }

        public IProductState ProductState
        {
            get { return this; }
        }

        public ProductDetectionInformation ProductDetectionInformation
        {
            get { return this; }
        }

        public bool AutomaticDetection
        {
            get { return this.phone.AutomaticDetection; }
            set { this.phone.AutomaticDetection = value; }
        }

        public string ProductCode
        {
            get { return this.phone.Read("papi.productcode"); }
        }

        public string Type
        {
            get { return this.phone.Read("product.series"); }
        }

        public string SwVersion
        {
            get { return this.phone.Read("software.version"); }
        }

        /// <summary>
        /// The version part of the software version: its first line, without a leading "V ".
        /// </summary>
        public string SwVersionParsed
        {
            get { return this.ParseSwVersion(this.SwVersion); }
        }

        /// <summary>Whether the product supports SOS (papi.sos = true).</summary>
        public bool IsSosSupported
        {
            get { return string.Equals(this.phone.Read("papi.sos"), "true", StringComparison.OrdinalIgnoreCase); }
        }

        public void SetRetryValues(EnumProductInformationType informationType, int retries, int delay)
        {
        }

        public string ParseSwVersion(string swVersion)
        {
            if (string.IsNullOrEmpty(swVersion))
            {
                throw new ArgumentException("No software version to parse.", "swVersion");
            }

            var version = swVersion.Replace("\\n", "\n").Split('\n')[0].Trim();
            return version.StartsWith("V ", StringComparison.Ordinal) ? version.Substring(2).Trim() : version;
        }

        /// <summary>Compares two parsed versions part by part (numbers as numbers), e.g. 10.50 is newer than 9.70.</summary>
        public EnumSwVersionCompareResult CompareVersions(string swVersion1, string swVersion2)
        {
            var left = swVersion1.Split('.', ' ');
            var right = swVersion2.Split('.', ' ');
            for (var i = 0; i < Math.Max(left.Length, right.Length); i++)
            {
                var a = i < left.Length ? left[i] : string.Empty;
                var b = i < right.Length ? right[i] : string.Empty;
                int x, y;
                var result = int.TryParse(a, out x) && int.TryParse(b, out y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
                if (result != 0)
                {
                    return result < 0 ? EnumSwVersionCompareResult.EnumSwVersionCompareResultLessThan : EnumSwVersionCompareResult.EnumSwVersionCompareResultGreaterThan;
                }
            }

            return EnumSwVersionCompareResult.EnumSwVersionCompareResultEqual;
        }

        public void ClearForcedOption(EnumProductDetectionOption option)
        {
        }

        public void DetectProduct()
        {
            this.phone.Detect();
        }

        public string ReadProductInfo(EnumInfoProduct info)
        {
            string key;
            if (!InfoKeys.TryGetValue(info, out key))
            {
                throw new COMException("Product information not supported.", unchecked((int)0x80004001));
            }

            return this.phone.Read(key);
        }

        /// <summary>The product state (mode) of the phone; normal unless a job has set another.</summary>
        public EnumProductState GetProductState()
        {
            var value = this.phone.Read("papi.productstate");
            EnumProductState state;
            return string.IsNullOrEmpty(value) ? EnumProductState.PRODUCT_STATE_NORMAL
                : Enum.TryParse("PRODUCT_STATE_" + value, true, out state) ? state : EnumProductState.PRODUCT_STATE_UNKNOWN;
        }

        public void StartSetState(EnumProductState state)
        {
            this.phone.Write("papi.productstate", state.ToString().Substring("PRODUCT_STATE_".Length));
        }

        public EnumProductState WaitForOnline(int timeout)
        {
            return this.GetProductState();
        }
    }
}
