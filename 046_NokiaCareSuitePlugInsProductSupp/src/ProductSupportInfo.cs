/*
 * Immutable holder for one product entry's five strings. Only this assembly can build one: the
 * reader does, and so does the empty no-match result.
 */
namespace Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader
{
    public class ProductSupportInfo : IProductSupportInfo
    {
        private readonly string productType;
        private readonly string modelName;
        private readonly string nickname;
        private readonly string productAdaptationName;
        private readonly string featureSupportConfigurationPath;

        /// <summary>
        /// Argument order is type, model name, nickname, adaptation name, feature path, and the
        /// reader passes the SupportKind text as productAdaptationName.
        /// </summary>
        internal ProductSupportInfo(string productType, string modelName, string nickname, string productAdaptationName, string featureSupportConfigurationPath)
        {
            this.productType = productType;
            this.modelName = modelName;
            this.nickname = nickname;
            this.productAdaptationName = productAdaptationName;
            this.featureSupportConfigurationPath = featureSupportConfigurationPath;
        }

        public string FeatureSupportConfigurationPath
        {
            get { return featureSupportConfigurationPath; }
        }

        public string ProductAdaptationName
        {
            get { return productAdaptationName; }
        }

        public string Nickname
        {
            get { return nickname; }
        }

        public string ModelName
        {
            get { return modelName; }
        }

        public string ProductType
        {
            get { return productType; }
        }

        public bool IsProductSupported
        {
            // An entry counts as supported only when its SupportKind text is non-empty, so the
            // all-empty no-match entry always reports false.
            get { return !string.IsNullOrEmpty(productAdaptationName); }
        }
    }
}
