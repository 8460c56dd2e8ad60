namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using System.Globalization;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// The trace of a data package download: equal for the same product type, code, software and
    /// variant version.
    /// </summary>
    internal static class DataPackageInfoExtensions
    {
        public static object GetDataPackageTrace(this DataPackageInfo dataPackage)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}|{1}|{2}|{3}",
                dataPackage.ProductType,
                dataPackage.ProductCode,
                dataPackage.SoftwareVersion,
                dataPackage.VariantVersion).ToUpperInvariant();
        }
    }
}
