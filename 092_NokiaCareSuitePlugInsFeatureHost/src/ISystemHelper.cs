using System;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// ISystemHelper interface.
    /// </summary>
    internal interface ISystemHelper
    {
        /// <summary>
        /// Gets the type of the feature.
        /// </summary>
        /// <param name="qualifiedAssemblyName"> The qualified assembly name. </param>
        /// <returns> The feature type. </returns>
        Type GetFeatureType(string qualifiedAssemblyName);

        /// <summary>
        /// Verifies that the file with specified path exists.
        /// </summary>
        /// <param name="filePath"> Path to the file. </param>
        /// <returns> True if file exists. </returns>
        bool FileExists(string filePath);

        /// <summary>
        /// Gets the file stream.
        /// </summary>
        /// <param name="filePath"> Path to the file. </param>
        /// <param name="mode"> Open mode. </param>
        /// <param name="access"> Access mode. </param>
        /// <param name="share"> Share mode. </param>
        /// <returns> Created file stream. </returns>
        System.IO.Stream GetFileStream(string filePath, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share);

        /// <summary>
        /// Gets the assembly qualified name.
        /// </summary>
        /// <param name="type"> The type. </param>
        /// <returns> The assembly qualified name. </returns>
        string GetAssemblyQualifiedName(Type type);
    }
}
