namespace Nokia.FiRe.Download
{
	/// <summary>
	/// Represents an object that is used to report the progress on a download batch download.
	/// Provides events that are fired when the download for a specific file is started,
	/// a specific percentage of that file has been downloaded, and when the download for
	/// the file ended.
	/// </summary>
	/// <typeparam name="TFile">The type of file whose progress is calculated.</typeparam>
	public interface IBatchProgress<TFile>
		where TFile : class
	{
		/// <summary>
		/// Reports that a file has just been started to be downloaded.
		/// </summary>
		/// <param name="file">The file that has just been started to be downloaded.</param>
		void ReportFileDownloadStarted(TFile file);

		/// <summary>
		/// Notifies that the download progress of a file has changed.
		/// </summary>
		/// <param name="fileProgress">Provides the file whose progress is reported, and the new progress of that file.</param>
		void ReportFileDownloadProgress(FileProgress<TFile> fileProgress);

		/// <summary>
		/// Notifies that the download of a file has been completed, successfully, or not.
		/// </summary>
		/// <param name="file">The file whose download has been completed.</param>
		void ReportFileDownloadCompleted(TFile file);
	}
}
