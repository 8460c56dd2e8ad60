/*
 * Parses an XML stream into a product support configuration, exported through MEF under its
 * interface. Read loads the whole document and walks from ProductSupportConfiguration to
 * SupportedProducts to every Product element in the namespace below. ReadProductSupport then turns
 * each Product element into a ProductSupportInfo.
 */
namespace Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader
{
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml;

    [Export(typeof(IProductSupportConfigurationReader))]
    public sealed class ProductSupportConfigurationReader : IProductSupportConfigurationReader
    {
        /// <summary>
        /// Every element lookup is qualified with this namespace URI, so elements in another
        /// namespace or in none are not found.
        /// </summary>
        public static readonly string ProductSupportNamespace = "urn:careconfiguration:productsupport:1";

        public IProductSupportConfiguration Read(System.IO.Stream stream)
        {
            using (var xmlReader = XmlReader.Create(stream))
            {
                var document = new XmlDocument();
                document.Load(xmlReader);

                // The indexer returns null for a missing child, so a document lacking either
                // wrapper element throws NullReferenceException on the next access.
                var productSupportConfigurationElement = document["ProductSupportConfiguration", ProductSupportNamespace];
                var supportedProducts = productSupportConfigurationElement["SupportedProducts", ProductSupportNamespace];

                // GetElementsByTagName searches all descendants, not only direct children, so
                // nested Product elements are included too.
                var productSupportInformation = supportedProducts.GetElementsByTagName("Product", ProductSupportNamespace);

                return new ProductSupportConfiguration(productSupportInformation.Cast<XmlElement>().Select(ReadProductSupport));
            }
        }

        private ProductSupportInfo ReadProductSupport(XmlElement productNode)
        {
            var productTypeNode = productNode["Type", ProductSupportNamespace];
            var supportKindNode = productNode["SupportKind", ProductSupportNamespace];
            var modelNameNode = productNode["ModelName", ProductSupportNamespace];
            var nicknameNode = productNode["Nickname", ProductSupportNamespace];
            var featureSupportConfigurationPathNode = productNode["FeatureSupportConfiguration", ProductSupportNamespace];

            // Type and SupportKind must be present, because a missing one throws here, while the
            // other three fall back to an empty string.
            var productType = productTypeNode.InnerText;
            var productAdaptationName = supportKindNode.InnerText;
            var modelName = modelNameNode != null ? modelNameNode.InnerText : string.Empty;
            var nickname = nicknameNode != null ? nicknameNode.InnerText : string.Empty;
            var featureSupportConfigurationPath = featureSupportConfigurationPathNode != null ? featureSupportConfigurationPathNode.InnerText : string.Empty;

            return new ProductSupportInfo(productType, modelName, nickname, productAdaptationName, featureSupportConfigurationPath);
        }
    }
}
