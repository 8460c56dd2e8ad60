/*
 * Holds the product type being queried and the product codes found for it, alongside the
 * repository, callback and user state kept by RepositoryState. ProductCodes stays null until
 * something assigns it through the public setter.
 */
namespace Nokia.Enterprise.Repository.Firmware {
    internal class GetListOfAllProductCodesState : RepositoryState {
        private string productType;
        private string[] productCodes;

        public GetListOfAllProductCodesState(FirmwareRepository repository, string productType, System.AsyncCallback userCallback, object userStateObject)
            : base(repository, userCallback, userStateObject) {
            this.productType = productType;
        }

        public string ProductType {
            get { return this.productType; }
        }

        public string[] ProductCodes {
            get { return this.productCodes; }
            set { this.productCodes = value; }
        }
    }
}
