/*
 * The product information reads and writes of a Delta phone as the plug-ins use them.
 */
namespace Nokia.Delta.ProductInformation
{
    /// <summary>
    /// Access to the product information of a Delta phone.
    /// </summary>
    public interface IProductInformation
    {
        void Initialize();

        string ReadBasicProductCode();

        string ReadHwId();

        string ReadModuleCode();

        string ReadProductCode();

        string ReadPsn();

        string ReadSwVersion();

        string ReadTypeDesignator();

        string ReadParsedSwVersion();

        void WriteProductCode(string productCode);

        uint ReadLabelStatus();
    }
}
