/*
 * Exposes read-only string identifiers of a product: Esn, Imei, Meid, Psn, model name and type
 * designator. No setters are declared.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    internal interface IProductInfoProvider
    {
        string Esn
        {
            get;
        }

        string Imei
        {
            get;
        }

        string Meid
        {
            get;
        }

        string ModelName
        {
            get;
        }

        string Psn
        {
            get;
        }

        string TypeDesignator
        {
            get;
        }
    }
}
