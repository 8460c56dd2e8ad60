using System;
using System.Collections.Generic;

namespace Nokia.Enterprise.Repository.Firmware
{
    /// <summary>
    /// GetListOfAllSoftwareVersionsState 
    /// </summary>
    internal class GetListOfAllSoftwareVersionsState : RepositoryState
    {
        private string productType;
        private string[] softwareVersions;

        public GetListOfAllSoftwareVersionsState(FirmwareRepository repository, string productType, AsyncCallback userCallback, Object userStateObject)
            : base(repository, userCallback, userStateObject)
        {
            this.productType = productType;
            this.VariantsOfSw = new List<VariantVersionInfo>();
        }

        /// <summary>
        /// Product type
        /// </summary>
        public string ProductType
        {
            get { return productType; }
        }

        /// <summary>
        /// All Software versions for the product code / product type
        /// </summary>
        public string[] SoftwareVersions
        {
            get { return softwareVersions; }
            set { softwareVersions = value; }
        }

        /// <summary>
        /// List of softwareversion->variantids mappings. The VariantVersionInfo class
        /// contains both software version and variant ID.
        /// </summary>
        public List<VariantVersionInfo> VariantsOfSw { get; set; }
    }

    /// <summary>
    /// GetListOfSoftwareVersionsState
    /// </summary>
    internal class GetListOfSoftwareVersionsState : GetListOfAllSoftwareVersionsState
    {
        private string productCode;

        public GetListOfSoftwareVersionsState(FirmwareRepository repository, string productCode, string productType, AsyncCallback userCallback, Object userStateObject)
            : base(repository, productType, userCallback, userStateObject)
        {
            this.productCode = productCode;
        }

        /// <summary>
        /// Product code
        /// </summary>
        public string ProductCode
        {
            get { return productCode; }
        }
    }
}
