/*
 * Contract for parsing a configuration stream into product support data.
 */
namespace Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader
{
	using System.IO;

    public interface IProductSupportConfigurationReader
    {
        IProductSupportConfiguration Read(Stream stream);
    }
}
