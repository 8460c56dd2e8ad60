/*
 * Holds the parsed feature list and answers lookups over it. It always takes the first matching
 * entry, so a duplicate name is shadowed by its earlier entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public class FeatureSupportConfiguration : IFeatureSupportConfiguration
    {
        public FeatureSupportConfiguration(IEnumerable<IFeatureSupportInfo> supportedFeatures)
        {
            // Copying into a list runs any lazy query once, now, so later lookups never re-read
            // the source.
            this.SupportedFeatures = new ReadOnlyCollection<IFeatureSupportInfo>(new List<IFeatureSupportInfo>(supportedFeatures));
        }

        public ReadOnlyCollection<IFeatureSupportInfo> SupportedFeatures
        {
            get;
            private set;
        }

        public IFeatureSupportInfo GetFeatureSupport(Predicate<IFeatureSupportInfo> match)
        {
            return this.SupportedFeatures.FirstOrDefault(featureSupportInfo => match(featureSupportInfo));
        }

        public bool IsFeatureSupported(string featureName)
        {
            IFeatureSupportInfo featureSupport = this.SupportedFeatures.FirstOrDefault(p => p.FeatureName == featureName);

            // The name comparison is exact and case-sensitive. An unlisted name gives false rather
            // than an error.
            return featureSupport != null && featureSupport.IsFeatureSupported;
        }

        public TResult Read<TResult>(string featureName)
        {
            // featureName must name a listed feature, because GetFeatureSupport returns null when
            // nothing matches.
            IFeatureSupportInfo featureSupport = this.GetFeatureSupport(p => p.FeatureName == featureName);
            return featureSupport.Read<TResult>();
        }
    }
}
