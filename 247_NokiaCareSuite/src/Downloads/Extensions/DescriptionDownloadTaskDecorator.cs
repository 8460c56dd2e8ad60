/*
 * Gives a download task the description set with WithDescription.
 */
namespace Nokia.CareSuite.Downloads.Extensions {
    public sealed class DescriptionDownloadTaskDecorator : DownloadTaskDecoratorBase {
        private readonly string description;

        public DescriptionDownloadTaskDecorator(DownloadTask downloadTask, string description)
            : base(downloadTask) {
            this.description = description;
        }

        public override string GetDescription() {
            return this.description;
        }
    }
}
