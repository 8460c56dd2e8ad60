namespace Nokia.Draco.Quasar.ProductInformation
{
    /// <summary>
    /// Reads product information from the device.
    /// </summary>
    public interface IProductInfo : IInitializable, IReleasable
    {
        string ReadImei();
        string ReadPsn();
        string ReadProductCode();
        string ReadProductName();
        string ReadProductType();
        string ReadHwVersion();
        string ReadMcuswVersion();
    }
}
