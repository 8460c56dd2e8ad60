/*
 * Orders the data packages of a Papi product by their versions as the product's Product API
 * compares them: software versions with the product detection, variant versions with the data
 * package control. A version that the Product API can't compare makes the package corrupted.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using System.Runtime.InteropServices;
    using Nokia.ProductApi.Framework;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    /// <summary>
    /// Compares the data packages of the connected Papi product.
    /// </summary>
    public sealed class PapiDataPackageComparer : DataPackageComparer
    {
        private readonly IProduct product;

        public PapiDataPackageComparer(IProduct product, DataPackageComparisonSubjects dataPackageComparisonSubjects)
            : base(dataPackageComparisonSubjects)
        {
            this.product = product;
        }

        protected override int CompareSoftwareVersion(string left, string right)
        {
            try
            {
                var detection = (IProductDetection3)this.product.ProductInformation.ProductDetection;
                switch (detection.CompareVersions(left, right))
                {
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultLessThan:
                        return -1;
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultGreaterThan:
                        return 1;
                    default:
                        return 0;
                }
            }
            catch (COMException ex)
            {
                throw new DataPackageCorruptedException(ex.Message, ex);
            }
        }

        protected override int CompareVariantVersion(string left, string right)
        {
            try
            {
                var dataPackageControl = ((ITaFramework8)this.product.TaFramework).TaDataPackageControl;
                switch (dataPackageControl.CompareVariantVersions(right, left))
                {
                    case EnumVariantVersionCompareResult.TaVariantIsNewer:
                        return 1;
                    case EnumVariantVersionCompareResult.TaVariantIsOld:
                        return -1;
                    default:
                        return 0;
                }
            }
            catch (COMException ex)
            {
                throw new DataPackageCorruptedException(ex.Message, ex);
            }
        }
    }
}
