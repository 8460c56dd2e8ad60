/*
 * Looks up the application's default support entry for a feature by name.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    internal interface IApplicationFeatureSupportConfiguration
    {
        IApplicationFeatureSupport GetFeatureSupport(string featureName);
    }
}
