/*
 * Exposes the product type and code, looks up product information values by key, receives the
 * selected factory and source factory, and can reset.
 */
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    internal interface IProductInformationProvider
    {
        string ProductType { get; }

        string ProductCode { get; }

        IManualTypeLabelPrintModel Model { get; set; }

        string GetProductInformationValue(string productInformationKey);

        void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory);

        void Reset();
    }
}
