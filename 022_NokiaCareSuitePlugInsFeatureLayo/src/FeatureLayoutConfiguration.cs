namespace Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader
{
    /// <summary>
    /// This class implements the <code>IFeatureLayoutConfiguration</code> interface providing 
    /// feature group configuration. The instance of the <code>IFeatureLayoutGroup</code> interface 
    /// provides access to the underlying feature groups and features.
    /// </summary>
    public sealed class FeatureLayoutConfiguration: IFeatureLayoutConfiguration
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of the <code>FeatureLayoutConfiguration</code> class using 
        /// the provided feature group.
        /// </summary>
        /// <param name="featureGroup">Feature group to initialize the configuration.</param>
        public FeatureLayoutConfiguration(IFeatureLayoutGroup featureGroup)
        {
            Layout = featureGroup;
        }
        #endregion

        #region Properties
        /// <summary>
        /// See the <code>IFeatureLayoutConfiguration</code> interface definition.
        /// </summary>
        public IFeatureLayoutGroup Layout
        {
            get;
            private set;
        }
        #endregion
    }
}
