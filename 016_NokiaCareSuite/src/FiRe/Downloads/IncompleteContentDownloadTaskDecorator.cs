/*
 * Leaves out of a download the files that are already there in full: a file is downloaded only
 * when its local file is missing or its size differs from the size that the task gives.
 */
namespace Nokia.CareSuite.FiRe.Downloads
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Nokia.CareSuite.Downloads;
    using Nokia.CareSuite.Downloads.Extensions;

    /// <summary>
    /// Download task decorator that keeps only the files whose local copy is missing or incomplete.
    /// </summary>
    public sealed class IncompleteContentDownloadTaskDecorator : DownloadTaskDecoratorBase
    {
        public IncompleteContentDownloadTaskDecorator(DownloadTask downloadTask)
            : base(downloadTask)
        {
        }

        /// <summary>
        /// Gets the addresses of the files whose local copy is missing or has another size.
        /// </summary>
        /// <returns>The file addresses.</returns>
        public override IEnumerable<string> GetAddresses()
        {
            return base.GetAddresses().Where(address =>
            {
                var localFile = new FileInfo(this.GetFileName(address));
                return !localFile.Exists || localFile.Length != this.GetFileSize(address);
            });
        }
    }

    /// <summary>
    /// Extension methods for FiRe download tasks.
    /// </summary>
    public static class IncompleteContentExtensionMethods
    {
        /// <summary>
        /// Limits the download to the files whose local copy is missing or incomplete.
        /// </summary>
        /// <param name="downloadTask">The download task; its file names are the local files.</param>
        /// <returns>The download task.</returns>
        public static DownloadTask WithIncompleteContent(this DownloadTask downloadTask)
        {
            return new IncompleteContentDownloadTaskDecorator(downloadTask);
        }
    }
}
