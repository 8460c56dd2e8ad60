/*
 * Declares a delegate that returns a Stream for a path, mode, access and sharing setting.
 */
using System.IO;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
    internal delegate Stream FileStreamProvider(string filePath, FileMode mode, FileAccess access, FileShare share);
}
