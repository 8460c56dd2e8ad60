namespace Nokia.FiRe.Repository
{
	using System;

	/// <summary>
	/// Holds information about a file, its checksum and file type.
	/// </summary>
	public sealed class File5
	{
		readonly String fileName;

		readonly String relativePath;

		readonly Int64 fileSize;

		readonly String downloadUrl;

		readonly String checksum;

		readonly Int32 checksumType;

		readonly Int32 fileType;

		/// <summary>
		/// Initializes a new instance of the <see cref="File5"/> class.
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
		/// <param name="checksum">
		/// The checksum.
		/// </param>
		/// <param name="checksumType">
		/// Type of the checksum.
		/// </param>
		/// <param name="fileType">
		/// Type of the file.
		/// </param>
		public File5(String fileName, String relativePath, Int64 fileSize, String downloadUrl, String checksum, Int32 checksumType, Int32 fileType)
		{
			this.fileName = fileName;
			this.relativePath = relativePath;
			this.fileSize = fileSize;
			this.downloadUrl = downloadUrl;
			this.checksum = checksum;
			this.checksumType = checksumType;
			this.fileType = fileType;
		}

		internal File5(Repository.ServiceModel.File5 file5)
		{
			this.fileName = file5.fileName;
			this.relativePath = file5.relativePath;
			this.fileSize = file5.fileSize;
			this.downloadUrl = file5.downloadURL;
			this.checksum = file5.checksum;
			this.checksumType = file5.checksumType;
			this.fileType = file5.fileType;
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
				return this.relativePath;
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
				return this.fileSize;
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

		/// <summary>
		/// Gets the checksum.
		/// </summary>
		/// <value>
		/// The checksum.
		/// </value>
		public String Checksum
		{
			get
			{
				return checksum;
			}
		}

		/// <summary>
		/// Gets the type of the checksum.
		/// </summary>
		/// <value>
		/// The type of the checksum.
		/// </value>
		public Int32 ChecksumType
		{
			get
			{
				return checksumType;
			}
		}

		/// <summary>
		/// Gets the type of the file.
		/// </summary>
		/// <value>
		/// The type of the file.
		/// </value>
		public Int32 FileType
		{
			get
			{
				return fileType;
			}
		}
	}
}
