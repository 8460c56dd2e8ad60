/*
 * Fluent helpers that wrap a download task in decorators adding caching, a description or a target
 * folder. A further helper lists the file name for each address.
 */
namespace Nokia.CareSuite.Downloads {
    using System.Collections.Generic;
    using System.Linq;

    using Nokia.CareSuite.Downloads.Extensions;

    public static class DownloadTaskExtensionMethods {
        public static DownloadTask WithCache(this DownloadTask downloadTask) {
            return new CachedDownloadTaskDecorator(downloadTask);
        }

        public static DownloadTask WithDescription(this DownloadTask downloadTask, string description) {
            return new DescriptionDownloadTaskDecorator(downloadTask, description);
        }

        public static DownloadTask WithDownloadPath(this DownloadTask downloadTask, string path) {
            return new DownloadPathDownloadTaskDecorator(downloadTask, path);
        }

        /// <summary>
        /// Names come from GetFileName, so they reflect any decorators already applied, such as a
        /// download path.
        /// </summary>
        public static IEnumerable<string> GetFileNames(this DownloadTask downloadTask) {
            return downloadTask.GetAddresses().Select(downloadTask.GetFileName);
        }
    }
}
