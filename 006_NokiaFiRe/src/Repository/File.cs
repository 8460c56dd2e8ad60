namespace Nokia.FiRe.Repository
{
	using System;

	/// <summary>
	/// Holds information about a version 2 file.
	/// </summary>
	public sealed class File
	{
		readonly String fileName;

		readonly String relativePath;

		readonly Int64 fileSize;

		readonly String downloadUrl;

		/// <summary>
		/// Initializes a new instance of the <see cref="File"/> class.
		/// </summary>
		/// <param name="fileName">
		/// Name of the file.
		/// </param>
		/// <param name="relativePath">
		/// The relative path.
		/// </param>
		/// <param name="fileSize">
		/// Size of the file.
		/// </param>
		/// <param name="downloadUrl">
		/// The download URL.
		/// </param>
		public File(String fileName, String relativePath, Int64 fileSize, String downloadUrl)
		{
			this.fileName = fileName;
			this.relativePath = relativePath;
			this.fileSize = fileSize;
			this.downloadUrl = downloadUrl;
		}

		internal File(ServiceModel.File file)
		{
			this.fileName = file.fileName;
			this.relativePath = file.relativePath;
			this.fileSize = file.fileSize;
			this.downloadUrl = file.downloadURL;
		}

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <value>
		/// The name of the file.
		/// </value>
		public String FileName
		{
			get
			{
				return this.fileName;
			}
		}

		/// <summary>
		/// Gets the relative path.
		/// </summary>
		/// <value>
		/// The relative path.
		/// </value>
		public String RelativePath
		{
			get
			{
				return relativePath;
			}
		}

		/// <summary>
		/// Gets the size of the file.
		/// </summary>
		/// <value>
		/// The size of the file.
		/// </value>
		public Int64 FileSize
		{
			get
			{
				return fileSize;
			}
		}

		/// <summary>
		/// Gets the download URL.
		/// </summary>
		/// <value>
		/// The download URL.
		/// </value>
		public String DownloadUrl
		{
			get
			{
				return this.downloadUrl;
			}
		}
	}
}
