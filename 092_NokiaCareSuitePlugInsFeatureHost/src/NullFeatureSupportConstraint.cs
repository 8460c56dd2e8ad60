namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;


    internal sealed class NullFeatureSupportConstraint : IFeatureSupportConstraint
    {
        public static readonly NullFeatureSupportConstraint Instance = new NullFeatureSupportConstraint();


        private NullFeatureSupportConstraint() {}


        #region Implementation of IFeatureSupportConstraint

        /// <summary>
        /// Determines whether a feature implementation satisfies the supplied constraint.
        /// </summary>
        /// <param name="implementation">A feature implementation.</param>
        /// <param name="configuration">A feature support configuration.</param>
        /// <returns><c>true</c> if the feature implementation satisfies the constraint, otherwise <c>false</c>.</returns>
        public bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
        {
            return true;
        }

        #endregion
    }
}
