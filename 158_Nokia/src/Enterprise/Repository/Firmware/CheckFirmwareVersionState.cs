/*
 * Carries one firmware version check through an asynchronous repository call. The product type,
 * product code and current version are fixed when the object is built and go to the
 * RepositoryState base together with the repository, callback and user state, while the found
 * version and comparison result stay unset until code holding the state assigns them.
 */
namespace Nokia.Enterprise.Repository.Firmware
{
	using System;

	internal class CheckFirmwareVersionState : RepositoryState 
	{
        private string productType;
		private string productCode;
		private string currentVersion;
		private string foundVersion;
		private VersionComparisonResult versionComparisonResult;
        
        public CheckFirmwareVersionState(FirmwareRepository repository, string productType, string productCode, string currentVersion, AsyncCallback userCallback, object userStateObject)
			: base(repository, userCallback, userStateObject) 
		{
            this.productType = productType;
			this.productCode = productCode;
			this.currentVersion = currentVersion;
		}

        public string ProductType 
		{
            get { return productType; }
        }

        public string ProductCode 
		{
			get { return productCode; }
		}

		public string CurrentVersion 
		{
			get { return currentVersion; }
		}

		/// <summary>
		/// Null until assigned, because the constructor never sets it.
		/// </summary>
		public string FoundVersion 
		{
			get 
			{
				return foundVersion;
			}
			set 
			{
				foundVersion = value;
			}
		}

		public VersionComparisonResult VersionComparisonResult 
		{
			get 
			{
				return versionComparisonResult;
			}
			set 
			{
				versionComparisonResult = value;
			}
		}
	}
}
