using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Provides information about product type and code.
    /// </summary>
    internal interface IProductInformationProvider
    {
        /// <summary>
        /// Gets current product type.
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Gets current product code.
        /// </summary>
        string ProductCode { get; }

        /// <summary>
        /// Gets information about product.
        /// </summary>
        string GetProductInformationValue(string productInformationKey);

        /// <summary>
        /// Sets currently selected factory.
        /// </summary>
        void SetFactoryInfo(
            FactoryInfo factory,
            FactoryInfo sourceFactory);

        /// <summary>
        /// Resets product identification.
        /// </summary>
        void Reset();
    }
}
