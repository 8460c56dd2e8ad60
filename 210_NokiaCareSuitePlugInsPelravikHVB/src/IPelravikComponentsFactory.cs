/*
 * Abstracts creating a product-information component from an adaptation-layer connection,
 * reporting success through the bool result.
 */
namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    internal interface IPelravikComponentsFactory
    {
        bool TryCreateProductInformationComponent(Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd, out Nokia.Pelravik.Ncsd.IPelravikNcsd pelravikInformation);
    }
}
