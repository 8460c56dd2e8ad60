using System;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Implements a simple feature support constraint based on a 
    /// predicate over the feature implementation and the configuration.
    /// </summary>
    public sealed class PredicateFeatureSupportConstraint : IFeatureSupportConstraint
    {
        private readonly Func<FeatureImplementation, IFeatureSupportConfiguration, bool> match; 
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PredicateFeatureSupportConstraint"/> class.
        /// </summary>
        /// <param name="match">The predicate to use for the matching.</param>
        public PredicateFeatureSupportConstraint(Func<FeatureImplementation, IFeatureSupportConfiguration, bool> match)
        {
            this.match = match;
        }

        /// <summary>
        /// Checks whether the given constraint is satisfied with the given configuration.
        /// </summary>
        /// <param name="implementation">The feature implementation metadata.</param>
        /// <param name="configuration">The configuration.</param>
        /// <returns>
        /// Returns a value indicating whether the constraint is satisfied.
        /// </returns>
        public bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
        {
            return this.match(implementation, configuration);
        }
    }
}
