using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    /// <summary>
    /// Supplies the values of the connected product that fill the label, for the selected factory pair.
    /// </summary>
    internal interface IProductInformationProvider
    {
        string ProductType { get; }

        string ProductCode { get; }

        /// <summary>
        /// Looks up one product value by its label key; null where the product has none.
        /// </summary>
        string GetProductInformationValue(string productInformationKey);

        void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory);

        /// <summary>
        /// Forgets the values read from the product.
        /// </summary>
        void Reset();
    }
}
