/*
 * Thin wrappers over Type.GetType and File calls, giving FeatureUtility its type lookup through
 * ISystemHelper.
 */
using System;
using System.IO;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    internal class SystemHelper : ISystemHelper
    {
        /// <summary>
        /// Returns null instead of throwing when the name can't be resolved.
        /// </summary>
        public System.Type GetFeatureType(string qualifiedAssemblyName)
        {
            return System.Type.GetType(qualifiedAssemblyName, false);
        }

        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public Stream GetFileStream(string filePath, FileMode mode, FileAccess access, FileShare share)
        {
            return File.Open(filePath, mode, access, share);
        }

        public string GetAssemblyQualifiedName(Type type)
        {
            return type.Assembly.GetName().Name;
        }
    }
}
