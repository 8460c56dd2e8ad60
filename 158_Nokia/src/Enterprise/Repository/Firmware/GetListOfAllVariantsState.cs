/*
 * Holds a query for the list of variant packages during an asynchronous repository call. Product
 * type, software version and certificate info are fixed at construction and passed on with the
 * repository, callback and user state to the RepositoryState base.
 */
namespace Nokia.Enterprise.Repository.Firmware
{
	using System;
	using System.Collections.Generic;

	class GetListOfAllVariantsState : RepositoryState
	{
        private string productType;
        private string softwareVersion;
        private string certificateInfo;
		private List<VariantPackageInfo> variants;

        public GetListOfAllVariantsState(FirmwareRepository repository, string productType, string softwareVersion,
            string certificateInfo, AsyncCallback userCallback, object userStateObject)
            : base(repository, userCallback, userStateObject)
        {
            this.productType = productType;
            this.softwareVersion = softwareVersion;
            this.certificateInfo = certificateInfo;
        }

        public string ProductType
		{
            get { return productType; }
        }

        public string SoftwareVersion
 		{
            get { return softwareVersion; }
        }

        public string CertificateInfo
 		{
			get { return certificateInfo; }
		}

		/// <summary>
		/// Null until assigned, and only code in this assembly can assign it through the internal
		/// setter.
		/// </summary>
		public List<VariantPackageInfo> Variants 
		{
			get 
			{
				return variants;
			}
			internal set 
			{
				this.variants = value;
			}
		}
	}
}
