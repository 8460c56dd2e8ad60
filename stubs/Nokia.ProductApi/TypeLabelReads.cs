/*
 * Stand-in for the reads of the Product API (PAPI) that a Papi phone's type label takes beyond the
 * identity reads: the hardware id (papi.hwid), the WLAN MAC address (papi.wlan.mac), the IP
 * pass-through addresses (papi.ippassthrough: two addresses separated by ','), the Bluetooth device
 * address (papi.bluetooth.address, hex) and the WiMAX MAC address (papi.wimax.mac), answered from the
 * simulated phone of STANDIN_PHONE (a COMException for a value the phone file doesn't have); and the
 * folder of the loaded data package, whose packing list and configurations are read from their
 * root element. Only the members that the code calls.
 */
namespace Nokia.ProductApi.ProductInformation
{
    public interface IIpPassThroughAddresses
    {
        string IpPassThroughAddress1 { get; }

        string IpPassThroughAddress2 { get; }
    }

    public partial interface ProductInfo
    {
        IIpPassThroughAddresses ReadIpPassThroughAddresses();
    }

    internal sealed partial class ProductInformationClass : IIpPassThroughAddresses
    {
        public string IpPassThroughAddress1
        {
            get { return this.ReadRequired("papi.ippassthrough").Split(',')[0].Trim(); }
        }

        public string IpPassThroughAddress2
        {
            get
            {
                var addresses = this.ReadRequired("papi.ippassthrough").Split(',');
                return addresses.Length > 1 ? addresses[1].Trim() : null;
            }
        }

        public IIpPassThroughAddresses ReadIpPassThroughAddresses()
        {
            this.ReadRequired("papi.ippassthrough");
            return this;
        }
    }
}

namespace Nokia.ProductApi.NonCellularWireless
{
    using System.Runtime.InteropServices;

    public enum EnumBtProductType
    {
        BT_PRODUCT_TYPE_I_SA_1_01 = 0,
        BT_PRODUCT_TYPE_EPOC_1_01,
        BT_PRODUCT_TYPE_I_SA_BC_02,
        BT_PRODUCT_TYPE_EPOC_BC_02,
        BT_PRODUCT_TYPE_I_SA_TI,
        BT_PRODUCT_TYPE_EPOC_TI,
        BT_PRODUCT_TYPE_I_SA_BROADCOM,
        BT_PRODUCT_TYPE_EPOC_BROADCOM,
    }

    public interface IBluetoothLocals4
    {
        EnumBtProductType ProductType { get; set; }

        string ReadDeviceAddressUncrypted();
    }

    public interface IBluetoothLocals6
    {
        string ReadDeviceAddressUncrypted();
    }

    public interface IWiMaxDeviceInfoData
    {
        string MacAddress { get; }
    }

    public interface IWiMaxTests
    {
        IWiMaxDeviceInfoData ReadDeviceInfo();
    }

    public interface IWiMax
    {
        IWiMaxTests WiMaxTests { get; }
    }

    public interface NonCellularWireless
    {
        object BluetoothLocals { get; }

        IWiMax WiMax { get; }
    }

    internal sealed class NonCellularWirelessClass : NonCellularWireless, IBluetoothLocals4, IBluetoothLocals6, IWiMax, IWiMaxTests, IWiMaxDeviceInfoData
    {
        private readonly PapiPhone phone;

        public NonCellularWirelessClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public object BluetoothLocals
        {
            get { return this; }
        }

        public IWiMax WiMax
        {
            get { return this; }
        }

        public IWiMaxTests WiMaxTests
        {
            get { return this; }
        }

        /// <summary>Gets or sets the Bluetooth product type that the reads go by (kept only).</summary>
        public EnumBtProductType ProductType { get; set; }

        public string MacAddress
        {
            get { return this.ReadValue("papi.wimax.mac"); }
        }

        public string ReadDeviceAddressUncrypted()
        {
            return this.ReadValue("papi.bluetooth.address");
        }

        public IWiMaxDeviceInfoData ReadDeviceInfo()
        {
            this.ReadValue("papi.wimax.mac");
            return this;
        }

        private string ReadValue(string key)
        {
            var value = this.phone.Read(key);
            if (value == null)
            {
                throw new COMException("The value is not available: " + key, unchecked((int)0x80004005));
            }

            return value;
        }
    }
}

namespace Nokia.ProductApi.Product
{
    using Nokia.ProductApi.NonCellularWireless;

    public partial interface IProduct
    {
        NonCellularWireless NonCellularWireless { get; }
    }

    public partial class ProductClass
    {
        private NonCellularWirelessClass nonCellularWireless;

        public NonCellularWireless NonCellularWireless
        {
            get { return this.nonCellularWireless ?? (this.nonCellularWireless = new NonCellularWirelessClass(this.phone)); }
        }
    }
}

namespace Nokia.ProductApi.Framework
{
    using System.Collections;
    using System.IO;
    using System.Xml;

    public interface ITaConfiguration2 : ITaConfiguration
    {
    }

    public partial interface TaConfiguration : ITaConfiguration2
    {
    }

    public partial interface TaConfigurationNodes : IEnumerable
    {
    }

    public partial interface ITaDataPackage
    {
        /// <summary>Gets the folder of the data package, ending with a path separator.</summary>
        string Directory { get; }
    }

    internal sealed partial class TaFrameworkClass
    {
        public string Directory
        {
            get { return Path.GetDirectoryName(this.variantConfigurationPath) + Path.DirectorySeparatorChar; }
        }
    }

    internal sealed partial class TaConfigurationNode
    {
        private sealed partial class Nodes
        {
            public IEnumerator GetEnumerator()
            {
                foreach (XmlNode node in this.list)
                {
                    yield return new TaConfigurationNode(node);
                }
            }
        }
    }
}
