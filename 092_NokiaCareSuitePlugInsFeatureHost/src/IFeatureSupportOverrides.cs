/*
 * Lets a feature's support be forced on and its implementation chosen by feature name, taking
 * precedence over product configuration.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    public interface IFeatureSupportOverrides
    {
        bool IsFeatureSupportOverridden(string featureName);

        FeatureImplementation GetSelectedImplementation(string featureName);

        void SetSelectedImplementation(string featureName, FeatureImplementation selectedImplementation);
    }
}
