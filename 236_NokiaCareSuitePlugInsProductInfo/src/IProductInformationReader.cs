/*
 * Reads a phone's type, product code, software version and IMEI as strings.
 */
namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    public interface IProductInformationReader
    {
        string GetProductType();

        string GetProductCode();

        string GetSoftwareVersion();

        string GetImei();
    }
}
