/*
 * The product information plug-ins of the Papi phones, over the Product API's product of the Papi
 * adaptation: the reader of the connected phone's identity (which the shell's data package
 * selection and crash files workflow ask for), and the software version normalizer and comparer
 * (which the software update policy asks for), after the product's own parsing and comparison of
 * software versions.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature("Product Information Reader", typeof(Properties.Resources), "Reader_DisplayName", "Feature_Icon")]
    public sealed class PapiProductInformationReader : IProductInformationReader
    {
        private readonly IPapi papi;

        [CLSCompliant(false)]
        [ImportingConstructor]
        public PapiProductInformationReader(IPapi papi)
        {
            this.papi = papi;
        }

        public string GetProductType()
        {
            return Read(information => information.Type);
        }

        public string GetProductCode()
        {
            return Read(information => information.ProductCode);
        }

        public string GetSoftwareVersion()
        {
            return Read(information => information.SwVersion);
        }

        public string GetImei()
        {
            return Read(information => ((IProductInfo15)papi.GetProduct().ProductInformation.ProductInfo).ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI));
        }

        private string Read(Func<IProductDetectionInformation3, string> read)
        {
            if (!papi.IsProductConnected || !papi.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                return read(papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation);
            }
            catch (COMException exception)
            {
                Tracer<PapiProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading the product information failed.", exception);
            }
        }
    }

    [PlugIn]
    [Feature("Software Version Normalizer", typeof(Properties.Resources), "Normalizer_DisplayName", "Feature_Icon")]
    public sealed class PapiSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        private readonly IPapi papi;

        [CLSCompliant(false)]
        [ImportingConstructor]
        public PapiSoftwareVersionNormalizer(IPapi papi)
        {
            this.papi = papi;
        }

        /// <summary>The version part of a software version (its first line, without a leading "V ").</summary>
        public string Normalize(string softwareVersion)
        {
            try
            {
                return ((IProductDetection3)papi.GetProduct().ProductInformation.ProductDetection).ParseSwVersion(softwareVersion);
            }
            catch (Exception exception)
            {
                throw new ProductInformationException("The software version can't be normalized: " + softwareVersion, exception);
            }
        }
    }

    [PlugIn]
    [Feature("Software Version Comparer", typeof(Properties.Resources), "Comparer_DisplayName", "Feature_Icon")]
    public sealed class PapiSoftwareVersionComparer : ISoftwareVersionComparer
    {
        private readonly IPapi papi;

        [CLSCompliant(false)]
        [ImportingConstructor]
        public PapiSoftwareVersionComparer(IPapi papi)
        {
            this.papi = papi;
        }

        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            try
            {
                switch (((IProductDetection3)papi.GetProduct().ProductInformation.ProductDetection).CompareVersions(software1, software2))
                {
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultGreaterThan:
                        return SoftwareVersionComparisonResult.FirstVersionIsGreater;
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultLessThan:
                        return SoftwareVersionComparisonResult.SecondVersionIsGreater;
                    default:
                        return SoftwareVersionComparisonResult.VersionsAreEqual;
                }
            }
            catch (Exception exception)
            {
                Tracer<PapiSoftwareVersionComparer>.WriteError(exception);
                return SoftwareVersionComparisonResult.ComparisonError;
            }
        }
    }
}
