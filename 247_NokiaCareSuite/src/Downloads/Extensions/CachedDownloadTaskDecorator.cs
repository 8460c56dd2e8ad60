/*
 * Reads the addresses of the wrapped task once and keeps each file name and size after its first
 * read, so that the download manager, which asks for them several times, sees the same content.
 */
namespace Nokia.CareSuite.Downloads.Extensions {
    using System.Collections.Generic;
    using System.Linq;

    public sealed class CachedDownloadTaskDecorator : DownloadTaskDecoratorBase {
        private readonly object syncRoot = new object();
        private readonly Dictionary<string, string> fileNames = new Dictionary<string, string>();
        private readonly Dictionary<string, long?> fileSizes = new Dictionary<string, long?>();
        private string[] addresses;

        public CachedDownloadTaskDecorator(DownloadTask downloadTask)
            : base(downloadTask) {
        }

        public override IEnumerable<string> GetAddresses() {
            lock (this.syncRoot) {
                if (this.addresses == null) {
                    this.addresses = base.GetAddresses().ToArray();
                }

                return this.addresses;
            }
        }

        public override string GetFileName(string address) {
            lock (this.syncRoot) {
                string fileName;
                if (!this.fileNames.TryGetValue(address, out fileName)) {
                    fileName = base.GetFileName(address);
                    this.fileNames.Add(address, fileName);
                }

                return fileName;
            }
        }

        public override long? GetFileSize(string address) {
            lock (this.syncRoot) {
                long? fileSize;
                if (!this.fileSizes.TryGetValue(address, out fileSize)) {
                    fileSize = base.GetFileSize(address);
                    this.fileSizes.Add(address, fileSize);
                }

                return fileSize;
            }
        }
    }
}
