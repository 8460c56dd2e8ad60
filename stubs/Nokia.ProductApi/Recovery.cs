/*
 * Stand-in for the Product API (PAPI) members that the recovery, refurbish and software reset
 * plug-ins of the Papi phones call: the user actions that programming may ask for, the comparison
 * of data package variant versions, and the programming of the phone with the software version of
 * the loaded data package, and the phone's ROFS (language pack) images that a software reset compares
 * with the data package's. A dead phone is one in flash mode (presence = PcomClosed): it has no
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

    /// <summary>The second variant version compared with the first (the variant is older, the same or newer).</summary>
    public enum EnumVariantVersionCompareResult
    {
        TaVariantIsOld = 0,
        TaVariantIsSame = 1,
        TaVariantIsNewer = 2,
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
                    return result > 0 ? EnumVariantVersionCompareResult.TaVariantIsOld : EnumVariantVersionCompareResult.TaVariantIsNewer;
                }
            }

            return EnumVariantVersionCompareResult.TaVariantIsSame;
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

            if (inFlashMode)
            {
                StandInPhone.Set("presence", "Present");
            }
        }
    }
}

namespace Nokia.ProductApi.ProductInformation
{
    using System.Globalization;

    internal sealed partial class ProductInformationClass
    {
        /// <summary>The number of ROFS images on the phone (papi.rofs.count; a phone file without it has one).</summary>
        public int ReadRofsCount()
        {
            return int.Parse(this.phone.Read("papi.rofs.count") ?? "1", CultureInfo.InvariantCulture);
        }

        /// <summary>The version of ROFS image n of the phone (papi.rofs.n).</summary>
        public string ReadRofsVersion(int rofsNumber)
        {
            return this.phone.ReadRequired("papi.rofs." + rofsNumber.ToString(CultureInfo.InvariantCulture));
        }
    }
}
