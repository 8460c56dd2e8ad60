/*
 * Narrows the product code request to one software version by adding that version to the inherited
 * product type and result list. An instance can therefore be used wherever the general state is
 * expected.
 */
namespace Nokia.Enterprise.Repository.Firmware {
    internal class GetListOfProductCodesState : GetListOfAllProductCodesState {
        private string softwareVersion;
      
        public GetListOfProductCodesState(FirmwareRepository repository, string productType, string softwareVersion, System.AsyncCallback userCallback, object userStateObject)
            : base(repository, productType, userCallback, userStateObject) {
                this.softwareVersion = softwareVersion;
            }
        
        public string SoftwareVersion {
            get { return this.softwareVersion; }
        }      
    }
}
