using System.IO;

namespace Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader
{
    /// <summary>
    /// This interface defines a feature group reader which can read a stream of data
    /// for initializing the configuration.
    /// </summary>
    public interface IFeatureLayoutConfigurationReader
    {
        /// <summary>
        /// Reads the provided stream containing configuration data.
        /// </summary>
        /// <param name="stream">The stream to configuration data.</param>
        /// <returns>IFeatureLayoutConfiguration object representing 
        /// feature group configuration.
        /// </returns>
        IFeatureLayoutConfiguration Read(Stream stream);
    }
}
