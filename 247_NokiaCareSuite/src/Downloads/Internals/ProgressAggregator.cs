/*
 * Keeps a running total of download progress under a lock: the first report is stored as it is,
 * and each later report is added to it field by field.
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
					// Percentages add up too, so reports of 30 and 50 give 80.
					currentProgress = new DownloadProgressInfo(
						currentProgress.BytesDownloaded + info.BytesDownloaded,
						currentProgress.Totalbytes + info.Totalbytes,
						currentProgress.ProgressPercentage + info.ProgressPercentage);
				}
				return currentProgress;
			}
		}
	}
}
