/*
 * Places every file of a wrapped download task under a given folder by prefixing its file name.
 */
namespace Nokia.CareSuite.Downloads.Extensions {
    using System.IO;

    public sealed class DownloadPathDownloadTaskDecorator : DownloadTaskDecoratorBase {
        private readonly string downloadPath;

        public DownloadPathDownloadTaskDecorator(DownloadTask downloadTask, string downloadPath)
            : base(downloadTask) {
            this.downloadPath = downloadPath;
        }

        public override string GetFileName(string address) {
            string fileName = base.GetFileName(address);
            // Path.Combine returns fileName unchanged when it is already rooted, so absolute names
            // ignore the folder.
            return Path.Combine(this.downloadPath, fileName);
        }
    }
}
