/*
 * Stand-in for the Product API (PAPI) members that the recovery, refurbish and software reset
 * plug-ins of the Papi phones call: the user actions that programming may ask for, the comparison
 * of data package variant versions, and the programming of the phone with the software version of
 * the loaded data package. A dead phone is one in flash mode (presence = PcomClosed): it has no
 * working connection, but programming reaches it and brings it back (presence = Present).
 */
namespace Nokia.ProductApi.Firmware
{
    /// <summary>User actions that programming asks for (the OnUserActionRequest argument).</summary>
    public enum EnumFirmwareUpdateRecoveryUserActionType
    {
        FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT = 0,
        FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT = 1,
        FUUATYPE_USBPORT_SEARCH_TIMEOUT = 2,
        FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP = 3,
        FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE = 4,
        FUUATYPE_FLASHING_ERROR_ABORT_PROCESS = 5,
        FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER = 6,
        FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP = 7,
        FUUATYPE_PHINFO_DIFF_PHASING_PORTS = 8,
        FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET = 9,
        FUUATYPE_RECONNECT_SETMODE_TIMEOUT = 10,
        FUUATYPE_RECONNECT_SETMODE_FAILED = 11,
        EnumFirmwareUpdateRecoveryUserActionTypeOkCancel = 12,
    }
}

namespace Nokia.ProductApi.Framework
{
    using System;
    using System.Xml;

    public enum EnumVariantVersionCompareResult
    {
        VARIANT_VERSION_1_NEWER = 0,
        VARIANT_VERSIONS_EQUAL = 1,
        VARIANT_VERSION_2_NEWER = 2,
    }

    internal sealed partial class TaFrameworkClass
    {
        /// <summary>The software version that the loaded data package's VPL names; null while none is loaded.</summary>
        public string LoadedSoftwareVersion
        {
            get
            {
                if (this.variantConfigurationPath == null)
                {
                    return null;
                }

                var document = new XmlDocument();
                document.Load(this.variantConfigurationPath);
                var node = document.SelectSingleNode("/VariantPackingList/Variant/VariantIdentification/SoftwareVersion");
                return node == null ? null : node.InnerText.Trim();
            }
        }

        /// <summary>Compares two variant versions part by part, numbers as numbers.</summary>
        public EnumVariantVersionCompareResult CompareVariantVersions(string variantVersion1, string variantVersion2)
        {
            var left = (variantVersion1 ?? string.Empty).Split('.');
            var right = (variantVersion2 ?? string.Empty).Split('.');
            for (var i = 0; i < Math.Max(left.Length, right.Length); i++)
            {
                var a = i < left.Length ? left[i] : string.Empty;
                var b = i < right.Length ? right[i] : string.Empty;
                int x, y;
                var result = int.TryParse(a, out x) && int.TryParse(b, out y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
                if (result != 0)
                {
                    return result > 0 ? EnumVariantVersionCompareResult.VARIANT_VERSION_1_NEWER : EnumVariantVersionCompareResult.VARIANT_VERSION_2_NEWER;
                }
            }

            return EnumVariantVersionCompareResult.VARIANT_VERSIONS_EQUAL;
        }
    }
}

namespace Nokia.ProductApi
{
    using System;
    using FuseLib;

    internal sealed partial class PapiPhone
    {
        /// <summary>
        /// Programs the phone with the given software version: a detected phone through its
        /// connection, or a dead Papi phone in flash mode. The phone then runs that software.
        /// </summary>
        public void Flash(string softwareVersion)
        {
            var inFlashMode = string.Equals(StandInPhone.Get("device"), "Papi", StringComparison.OrdinalIgnoreCase)
                && string.Equals(StandInPhone.Get("presence"), "PcomClosed", StringComparison.OrdinalIgnoreCase);
            if (!inFlashMode)
            {
                this.Read("software.version");
            }

            if (softwareVersion != null)
            {
                StandInPhone.Set("software.version", "V " + softwareVersion);
            }

            StandInPhone.Set("presence", "Present");
        }
    }
}
