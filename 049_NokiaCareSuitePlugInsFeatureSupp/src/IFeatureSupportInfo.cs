/*
 * Per-feature data: name, support flag, implementation string and typed access to extra settings.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public interface IFeatureSupportInfo
    {
        string FeatureName
        {
            get;
        }

        bool IsFeatureSupported
        {
            get;
        }

        string FeatureImplementation
        {
            get;
        }

        TResult Read<TResult>();
    }
}
