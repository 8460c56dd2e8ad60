namespace Nokia.CareSuite.PlugIns.PelravikTypeLabelPrint
{
    /// <summary>
    /// Gives the values of the type label's fields, read from the product or taken from the factory records.
    /// </summary>
    internal interface IProductInformationProvider
    {
        string ProductType { get; }

        string ProductCode { get; }

        string GetProductInformationValue(string productInformationKey);

        void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory);

        void Reset();
    }
}
