/*
 * Holds the module id and target download folder of an asynchronous request to download all type
 * packages, alongside the repository, callback and user state kept by RepositoryState. Both values
 * are fixed at construction and only read afterwards.
 */
namespace Nokia.Enterprise.Repository.Firmware {
    internal class DownloadAllTypePackagesState : RepositoryState {
        
        long moduleId;
        string downloadDirectory;
      
        public DownloadAllTypePackagesState(FirmwareRepository repository, long moduleId, string downloadDirectory, System.AsyncCallback userCallback, object userStateObject)
            : base(repository, userCallback, userStateObject)  {
                this.moduleId = moduleId;                
                this.downloadDirectory = downloadDirectory;
        }
        
        /// <summary>
        /// This method returns moduleId selected by user.
        /// </summary>
        public long ModuleId {
            get { return this.moduleId; }
        }

        /// <summary>
        /// This method returns downloadDirectory selected by user.
        /// </summary>
        public string DownloadDirectory {
            get { return this.downloadDirectory; }
        }
    }
}
