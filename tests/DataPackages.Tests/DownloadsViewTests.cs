using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.PlugIns.Downloads;
using Xunit;

namespace DataPackages.Tests
{
    /// <summary>
    /// The downloads view over the project's download manager, as the shell's main form
    /// initializes it, while a data package downloads from the repository replacement.
    /// </summary>
    public sealed class DownloadsViewTests : IClassFixture<Repository>
    {
        private readonly Repository repository;

        public DownloadsViewTests(Repository repository)
        {
            this.repository = repository;
        }

        [Fact]
        public void ShowsTheProgressOfAStartedDownloadUntilItCompletes()
        {
            var downloadManager = Shared.CreateDownloadManager(this.repository.Server);
            using (var view = new DownloadsView())
            {
                view.CreateControl();
                view.Initialize(downloadManager);
                var grid = view.Controls.OfType<DataGridView>().Single();
                bool completed = false;
                downloadManager.DownloadCompleted += (sender, e) => completed = true;

                downloadManager.StartDownload(new VariantPackageDownloadTask(
                    Repository.ProductType, Repository.ProductCode, "10.2.3", true, true, Path.Combine(this.repository.Folder, "downloaded")));
                Shared.WaitUntil(() => completed && grid.Rows.Count == 1 && Equals(grid.Rows[0].Cells[2].Value, 100));

                DataGridViewRow row = grid.Rows[0];
                Assert.Equal("Data package", row.Cells[1].Value);
                Assert.Equal("Completed", row.Cells[2].ToolTipText);
            }
        }

        [Fact]
        public void RefusesToBeInitializedWithoutADownloadManager()
        {
            using (var view = new DownloadsView())
            {
                Assert.Throws<ArgumentNullException>(() => view.Initialize(null));
            }
        }
    }
}
