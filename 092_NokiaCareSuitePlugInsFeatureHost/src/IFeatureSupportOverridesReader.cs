/*
 * Fills the given overrides object, with access to the feature host.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    public interface IFeatureSupportOverridesReader
    {
        void Read(IFeatureSupportOverrides overrides, IFeatureHost featureHost);
    }
}
