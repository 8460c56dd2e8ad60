namespace Nokia.FiRe.Download
{
	using System;

	/// <summary>
	/// Holds information about file download progress.
	/// </summary>
	/// <typeparam name="TFile">
	/// The type of the file.
	/// </typeparam>
	public sealed class FileProgress<TFile> where TFile : class
	{
		readonly TFile file;

		readonly long bytesReceived;

		readonly long totalBytesToReceive;

		readonly Int32 progressPercentage;

		/// <summary>
		/// Initializes a new instance of the <see cref="FileProgress{TFile}"/> class.
		/// </summary>
		/// <param name="file">
		/// The file.
		/// </param>
		/// <param name="bytesReceived">
		/// The number of bytes received.
		/// </param>
		/// <param name="totalBytesToReceive">
		/// The total number bytes to receive.
		/// </param>
		public FileProgress(TFile file, long bytesReceived, long totalBytesToReceive)
		{
			if (file == null)
			{
				throw new ArgumentNullException("file");
			}

			this.bytesReceived = bytesReceived;
			this.totalBytesToReceive = totalBytesToReceive;
			this.progressPercentage = (Int32)(totalBytesToReceive != 0 ? (bytesReceived * 100 / totalBytesToReceive) : 0);
			this.file = file;
		}

		/// <summary>
		/// Gets the file.
		/// </summary>
		/// <value>
		/// The file.
		/// </value>
		public TFile File
		{
			get
			{
				return file;
			}
		}

		/// <summary>
		/// Gets the bytes received.
		/// </summary>
		/// <value>
		/// The bytes received.
		/// </value>
		public long BytesReceived
		{
			get
			{
				return bytesReceived;
			}
		}

		/// <summary>
		/// Gets the total bytes to receive.
		/// </summary>
		/// <value>
		/// The total bytes to receive.
		/// </value>
		public long TotalBytesToReceive
		{
			get
			{
				return totalBytesToReceive;
			}
		}

		/// <summary>
		/// Gets the progress percentage.
		/// </summary>
		/// <value>
		/// The progress percentage.
		/// </value>
		public Int32 ProgressPercentage
		{
			get
			{
				return progressPercentage;
			}
		}
	}
}
