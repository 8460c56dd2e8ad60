namespace FiRe.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using File = System.IO.File;
    using System.Linq;
    using Nokia.FiRe.Download;
    using Nokia.FiRe.Repository;
    using Xunit;

    public sealed class DownloadClientTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture fixture;

        public DownloadClientTests(RepositoryFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void DownloadsAVariantPackageWithProgress()
        {
            var client = new RepositoryClient { AccessProperties = this.fixture.SignIn() };
            var variant = client.GetListOfAllLatestVariants2(
                RepositoryFixture.ProductType, RepositoryFixture.ProductCode,
                SwVersionInclusion.LatestSwVersion, string.Empty, FileListInclusion.AllFiles).Single();
            string target = Path.Combine(this.fixture.Folder, "downloaded");
            var progress = new Progress();

            new DownloadClient { Proxy = null }.DownloadVariant6Async(target, variant, progress).Wait(TimeSpan.FromMinutes(1));

            string source = Path.Combine(this.fixture.Folder, RepositoryFixture.ProductType, RepositoryFixture.ProductCode);
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "content", "firmware.bin")), File.ReadAllBytes(Path.Combine(target, "content", "firmware.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "059Z001.vpl")), File.ReadAllBytes(Path.Combine(target, "059Z001.vpl")));
            Assert.Equal(2, progress.Completed.Count);
            Assert.Equal(300000L, progress.LastBytes["firmware.bin"]);
        }

        private sealed class Progress : IBatchProgress<File4>
        {
            public readonly List<string> Completed = new List<string>();
            public readonly Dictionary<string, long> LastBytes = new Dictionary<string, long>();

            public void ReportFileDownloadStarted(File4 file)
            {
            }

            public void ReportFileDownloadProgress(FileProgress<File4> fileProgress)
            {
                this.LastBytes[fileProgress.File.FileName] = fileProgress.BytesReceived;
            }

            public void ReportFileDownloadCompleted(File4 file)
            {
                this.Completed.Add(file.FileName);
            }
        }
    }
}
