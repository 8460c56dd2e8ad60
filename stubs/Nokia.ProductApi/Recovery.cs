/*
 * Stand-in for the Product API (PAPI) members that the recovery, refurbish and software reset
 * plug-ins of the Papi phones call: the programming of the phone with the software version of
 * the loaded data package, and the phone's ROFS (language pack) images that a software reset compares
 * with the data package's. A dead phone is one in flash mode (presence = PcomClosed): it has no
 * working connection, but programming reaches it and brings it back (presence = Present).
 */
namespace Nokia.ProductApi.Framework
{
    using System.Xml;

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
