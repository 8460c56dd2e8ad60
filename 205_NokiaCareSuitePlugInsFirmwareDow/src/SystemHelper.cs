/*
 * Provides the two ISystemHelper operations. Unzip extracts a whole ZIP archive into a directory
 * with ZipForge. QueueUserWorkItem runs a parameterless action on the .NET thread pool and returns
 * whether queuing succeeded.
 */
using System;
using System.IO;
using System.Threading;
using ComponentAce.Compression.Archiver;
using ComponentAce.Compression.ZipForge;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// SystemHelper.
    /// </summary>
    internal class SystemHelper : ISystemHelper
    {
        /// <summary>
        /// SystemHelper.Unzip.
        /// </summary>
        /// <param name="zipFilePath">zipFilePath.</param>
        /// <param name="outputDirectoryPath">outputDirectoryPath.</param>
        public void Unzip(string zipFilePath, string outputDirectoryPath)
        {
            // Extracted entries are written relative to BaseDir, which is the output directory.
            using (ZipForge archiver = new ZipForge
            {
                FileName = zipFilePath,
                BaseDir = outputDirectoryPath
            })
            {
                archiver.OpenArchive(FileMode.Open, FileAccess.Read, FileShare.Read);
                // The "*" mask extracts every entry in the archive.
                archiver.ExtractFiles("*");
                archiver.CloseArchive();
            }
        }

        /// <summary>
        /// SystemHelper.QueueUserWorkItem.
        /// </summary>
        /// <param name="action">action.</param>
        /// <returns>bool.</returns>
        public bool QueueUserWorkItem(Action action)
        {
            // The wait callback ignores its state argument, so any data must be captured in the
            // action.
            WaitCallback waitCallback = _ => action();
            return ThreadPool.QueueUserWorkItem(waitCallback);
        }
    }
}
