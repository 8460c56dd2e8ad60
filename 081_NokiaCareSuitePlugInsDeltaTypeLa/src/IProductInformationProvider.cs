/*
 * Contract that gives the product type, the product code and other values looked up by key, once
 * it has been told the current factory and source factory.
 */
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal interface IProductInformationProvider
    {
        string ProductType { get; }

        string ProductCode { get; }

        string GetProductInformationValue(string productInformationKey);

        void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory);
    }
}
