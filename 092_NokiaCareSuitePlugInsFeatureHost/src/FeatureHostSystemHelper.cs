using System;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Provides an interface for the loading of the plug-in feature types.
    /// </summary>
    public interface IFeatureHostSystemHelper
    {
        /// <summary>
        /// Gets the feature type based on the supplied parameter.
        /// </summary>
        /// <param name="qualifiedAssemblyName">The assembly qualified name of the type to get.</param>
        /// <returns>The type specified by the parameter.</returns>
        Type GetFeatureType(string qualifiedAssemblyName);
    }

    /// <summary>
    /// Provides the plug-in feature type loading for the plug-in host.
    /// </summary>
    public class FeatureHostSystemHelper : IFeatureHostSystemHelper
    {
        /// <inheritdoc />
        public Type GetFeatureType(string qualifiedAssemblyName)
        {
            return Type.GetType(qualifiedAssemblyName);
        }
    }
}
