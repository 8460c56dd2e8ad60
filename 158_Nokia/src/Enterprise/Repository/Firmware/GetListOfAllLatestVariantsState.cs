/*
 * Holds the inputs and the result of one asynchronous request for the latest variants of a
 * product, on top of the repository, callback and user state kept by RepositoryState. The query
 * parameters are read-only once constructed. The Variants list starts as null and is filled
 * through its internal setter when the result is available, so readers must expect null before
 * that.
 */
namespace Nokia.Enterprise.Repository.Firmware {
    using System.Collections.Generic;

    internal class GetListOfAllLatestVariantsState : RepositoryState {
        private readonly string certificateInfo;
        private readonly string productCode;
        private readonly string productType;
        private readonly SoftwareVersionIncludeOption softwareVersionIncludeOption;
        private readonly FileIncludeOption fileIncludeOption;

        /// <summary>
        /// Not set by the constructor; stays null until the internal setter assigns it.
        /// </summary>
        private List<VariantPackageInfo> variants;

        public GetListOfAllLatestVariantsState(FirmwareRepository repository, string productType,
                                               string productCode, SoftwareVersionIncludeOption softwareVersionIncludeOption,
                                               string certificateInfo, FileIncludeOption fileIncludeOption,
                                               System.AsyncCallback userCallback, object userStateObject)
            : base(repository, userCallback, userStateObject) {
            this.productCode = productCode;
            this.productType = productType;
            this.softwareVersionIncludeOption = softwareVersionIncludeOption;
            this.certificateInfo = certificateInfo;
            this.fileIncludeOption = fileIncludeOption;
        }

        public string ProductCode {
            get { return this.productCode; }
        }

        public string ProductType {
            get { return this.productType; }
        }

        public SoftwareVersionIncludeOption SoftwareVersionIncludeOption {
            get { return this.softwareVersionIncludeOption; }
        }

        public string CertificateInfo {
            get { return this.certificateInfo; }
        }

        public FileIncludeOption FileIncludeOption {
            get { return this.fileIncludeOption; }
        }

        public List<VariantPackageInfo> Variants {
            get { return this.variants; }
            // Internal, so only code in this assembly can store the result, while other code can
            // only read it.
            internal set { this.variants = value; }
        }
    }
}
