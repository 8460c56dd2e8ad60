/*
 * Names the four sections that the view shows and the presenter reads.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    public enum ProductInformationType
    {
        Basic,
        Sim,
        LifeTime,
        Extended
    }
}
