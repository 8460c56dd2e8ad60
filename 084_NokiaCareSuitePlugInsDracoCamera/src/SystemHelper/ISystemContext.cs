using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration.SystemHelper
{
    /// <summary>
    /// The system calls of the model: work items and directory listings.
    /// </summary>
    internal interface ISystemContext
    {
        void QueueWorkItem(WaitCallback method);

        string[] GetDirectoryFiles(string directoryPath, string searchPattern, SearchOption searchOption);

        string[] GetDirectorySubdirectories(string directoryPath, string searchPattern, SearchOption searchOption);
    }

    /// <summary>
    /// Runs the system calls of the model on the thread pool and the file system.
    /// </summary>
    internal sealed class SystemContext : ISystemContext
    {
        public void QueueWorkItem(WaitCallback method)
        {
            ThreadPool.QueueUserWorkItem(method);
        }

        public string[] GetDirectoryFiles(string directoryPath, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetFiles(directoryPath, searchPattern, searchOption);
        }

        public string[] GetDirectorySubdirectories(string directoryPath, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetDirectories(directoryPath, searchPattern, searchOption);
        }
    }
}
