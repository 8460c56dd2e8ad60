/*
 * Decides whether a feature implementation may be active and supported under a product's feature
 * configuration.
 */
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    public interface IFeatureSupportConstraint
    {
        bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration);
    }
}
