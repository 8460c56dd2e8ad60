using System.Threading;

namespace Nokia.CareSuite.PlugIns.CrashFilesWorkflow
{
    /// <summary>
    /// Declares methods the crash files manager must implement to be used by the crash files workflow.
    /// </summary>
    public interface ICrashFilesManager
    {
        /// <summary>
        /// Reads and deletes crash files on the device.
        /// </summary>
        /// <param name="cancellationToken">Optional token to cancel the operation.</param>
        /// <returns>The result of the operation.</returns>
        string ReadAndDeleteCrashFiles(CancellationToken cancellationToken);
    }

}
