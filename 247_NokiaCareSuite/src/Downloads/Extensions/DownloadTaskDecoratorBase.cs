/*
 * Base of the download task decorators: every member passes through to the wrapped task, so a
 * decorator overrides only the member it changes.
 */
namespace Nokia.CareSuite.Downloads.Extensions {
    using System.Collections.Generic;

    public abstract class DownloadTaskDecoratorBase : DownloadTask {
        private readonly DownloadTask downloadTask;

        protected DownloadTaskDecoratorBase(DownloadTask downloadTask) {
            this.downloadTask = downloadTask;
        }

        public override IEnumerable<string> GetAddresses() {
            return this.downloadTask.GetAddresses();
        }

        public override string GetFileName(string address) {
            return this.downloadTask.GetFileName(address);
        }

        public override long? GetFileSize(string address) {
            return this.downloadTask.GetFileSize(address);
        }

        public override string GetDescription() {
            return this.downloadTask.GetDescription();
        }
    }
}
