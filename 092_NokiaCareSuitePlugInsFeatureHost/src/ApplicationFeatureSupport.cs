namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    internal class ApplicationFeatureSupport : IApplicationFeatureSupport
    {
        ///<summary>
        ///Initializes a new instance of the <see cref="ApplicationFeatureSupport"/> class.
        ///</summary>
        ///<param name="featureName">Feature name.</param>
        ///<param name="featureImplementation">Feature implementation.</param>
        ///<param name="featureSupported">Is the feature supported?</param>
        public ApplicationFeatureSupport(string featureName, string featureImplementation, bool featureSupported)
        {
            FeatureName = featureName;
            FeatureImplementation = featureImplementation;
            IsFeatureSupported = featureSupported;
        }


        #region Implementation of IApplicationFeatureSupport

        public string FeatureName { get; private set; }


        public bool IsFeatureSupported { get; private set; }


        public string FeatureImplementation { get; private set; }

        #endregion
    }
}
