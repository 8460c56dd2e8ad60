/*
 * Declares how to fetch the latest variant package info for a product type and product code.
 */
using Nokia.Enterprise.Repository.Firmware;
namespace Nokia.CareSuite.MultiTools.Papi.OnlineRepository
{
    internal interface IOnlineDataPackageAccess
    {
        VariantPackageInfo GetLatestVariantPackageInfo(string productType, string productCode);
    }
}
