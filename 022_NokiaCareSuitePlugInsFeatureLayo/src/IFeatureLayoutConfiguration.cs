namespace Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader
{
    /// <summary>
    /// This interface is implemented by all feature group configuration objects.
    /// </summary>
    public interface IFeatureLayoutConfiguration
    {
        /// <summary>
        /// Gives access to the underlying feature group.
        /// </summary>
        IFeatureLayoutGroup Layout { get; }
    }
}
