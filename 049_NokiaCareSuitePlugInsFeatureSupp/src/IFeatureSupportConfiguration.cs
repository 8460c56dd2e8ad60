/*
 * Read-only view of the parsed feature list, with lookup by predicate or by name and typed
 * extension reading for a named feature.
 */
using System;
using System.Collections.ObjectModel;
namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public interface IFeatureSupportConfiguration
    {
        ReadOnlyCollection<IFeatureSupportInfo> SupportedFeatures
        {
            get;
        }

        IFeatureSupportInfo GetFeatureSupport(Predicate<IFeatureSupportInfo> match);

        bool IsFeatureSupported(string featureName);
        
        TResult Read<TResult>(string featureName);
    }
}
