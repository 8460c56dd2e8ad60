/*
 * Holds one variant package download request during an asynchronous repository call. Product type,
 * product code, software version, certificate info and target directory are read-only once the
 * object is built. The local file name and the optional-files flag can still be written later by
 * code holding the state.
 */
namespace Nokia.Enterprise.Repository.Firmware
{
	using System;
	
	internal class DownloadLatestVariantPackageState : RepositoryState 
	{
        private string productType;
        private string productCode;
        private string swVersion;
		private string certificateInfo;
		private string downloadDirectory;
        private string vplLocalFileName;
        private bool includeOptionalFiles;

        /// <summary>
        /// Matches the overload below with includeOptionalFiles passed as false. The flag can still
        /// be turned on later through IncludeOptionalFiles.
        /// </summary>
        internal DownloadLatestVariantPackageState(FirmwareRepository repository, string productType, string productCode,
            string swVersion, string certificateInfo, string downloadDirectory, AsyncCallback userCallback, object userStateObject)
			: base(repository, userCallback, userStateObject) 
		{
            this.productType = productType;
            this.productCode = productCode;
            this.swVersion = swVersion;
            this.certificateInfo = certificateInfo;
            this.downloadDirectory = downloadDirectory;
            includeOptionalFiles = false;
        }

        internal DownloadLatestVariantPackageState(FirmwareRepository repository, string productType, string productCode,
            string swVersion, string certificateInfo, string downloadDirectory, bool includeOptionalFiles, AsyncCallback userCallback, object userStateObject)
            : base(repository, userCallback, userStateObject)
        {
            this.productType = productType;
            this.productCode = productCode;
            this.swVersion = swVersion;
            this.certificateInfo = certificateInfo;
            this.downloadDirectory = downloadDirectory;
            this.includeOptionalFiles = includeOptionalFiles;
        }
  
        internal string ProductType 
		{
            get { return productType; }
        }

        internal string ProductCode 
		{
            get { return productCode; }
        }

        internal string SoftwareVersion 
		{
            get { return swVersion; }
        }

        internal string CertificateInfo 
		{
			get { return certificateInfo; }
		}

		internal string DownloadDirectory 
		{
            get { return downloadDirectory; }
        }

        /// <summary>
        /// Null until assigned, since neither constructor sets it.
        /// </summary>
        internal string VplLocalFileName
        {
            get { return vplLocalFileName; }
            set { vplLocalFileName = value; }
        }

        /// <summary>
        /// Writable after construction, so a later step may read a value that differs from the one
        /// passed to the constructor.
        /// </summary>
        internal bool IncludeOptionalFiles
        {
            get { return includeOptionalFiles; }
            set { includeOptionalFiles = value; }
        }
	}
}
