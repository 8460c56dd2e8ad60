/*
 * Keeps a running total of download progress under a lock: the first report is stored as it is,
 * and each later report's byte counts are added to it, with the percentage recomputed from the totals.
 */
namespace Nokia.CareSuite.Downloads.Internals
{
	internal class ProgressAggregator
	{
		private readonly object syncRoot = new object();
		private DownloadProgressInfo currentProgress;

		public DownloadProgressInfo AggregateProgress(DownloadProgressInfo info)
		{
			lock (syncRoot)
			{
				if (currentProgress == null)
				{
					currentProgress = info;
				}
				else
				{
					// The percentage is taken from the combined byte counts as DownloadTaskRunner takes it,
					// so an unknown total gives no percentage.
					var bytesDownloaded = currentProgress.BytesDownloaded + info.BytesDownloaded;
					var totalBytes = currentProgress.Totalbytes + info.Totalbytes;
					currentProgress = new DownloadProgressInfo(
						bytesDownloaded,
						totalBytes,
						totalBytes == 0 ? 100 : (int?)(bytesDownloaded * 100 / totalBytes));
				}
				return currentProgress;
			}
		}
	}
}
