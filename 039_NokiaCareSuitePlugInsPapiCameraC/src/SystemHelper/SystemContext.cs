/*
 * Passes calls straight through to the thread pool and to System.IO directory listing behind
 * ISystemContext. Callers queue background work and list files or subdirectories through an
 * interface. The class is marked as excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration.SystemHelper
{
    [ExcludeFromCodeCoverage]
    public sealed class SystemContext : ISystemContext
    {
        public void QueueWorkItem(WaitCallback method)
        {
            ThreadPool.QueueUserWorkItem(method);
        }

        public string[] GetDirectoryFiles(string directoryPath, string searchPattern, SearchOption searchOption)
        {
            // Directory.GetFiles throws when the directory does not exist, and this method passes
            // that exception to the caller unchanged.
            return Directory.GetFiles(directoryPath, searchPattern, searchOption);
        }

        public string[] GetDirectorySubdirectories(string directoryPath, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetDirectories(directoryPath, searchPattern, searchOption);
        }
    }
}
