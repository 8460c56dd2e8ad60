namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    internal interface IApplicationFeatureSupport
    {
        /// <summary>
        /// Gets the name of the application feature.
        /// </summary>
        string FeatureName
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether or not the feature is supported.
        /// </summary>
        bool IsFeatureSupported
        {
            get;
        }

        string FeatureImplementation
        {
            get;
        }
    }
}
