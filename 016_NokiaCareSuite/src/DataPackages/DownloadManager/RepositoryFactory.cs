namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.Integration.Enterprise;
    using Nokia.Enterprise.Repository.Firmware;
    using Nokia.Enterprise.Repository.InstallationPackets;

    /// <summary>
    /// Creates instances of concrete implementations of <see cref="Repository"/> class.
    /// </summary>
    /// <remarks>
    /// See constructor and methods documentation for details.
    /// </remarks>
    internal sealed class RepositoryFactory
    {
        /// <summary>
        /// XPath string used for variant packing list filtering based on file optionality and sub-type.
        /// </summary>
        private const string OptionalFilesFilteringXPath = "/VariantPackingList/Variant/FileList/File[(Optional='true' or Optional='1') and (FileSubType='MemoryCardContent' or FileSubType='Content')]/Name";

        /// <summary>
        /// An object that refers to a facade providing access to enterprise service repositories.
        /// </summary>
        private readonly IFiReManager fiReManager;

        /// <summary>
        /// An object that converts FiRe configuration to FiRe-Enterprise configuration using. 
        /// </summary>
        private readonly IEnterpriseConverter enterpriseConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFactory"/> class.
        /// </summary>
        /// <param name="fiReManager">An object that refers to a facade providing access to enterprise service repositories.</param>
        /// <param name="enterpriseConverter">An object that converts FiRe configuration to FiRe-Enterprise configuration using. </param>
        internal RepositoryFactory(IFiReManager fiReManager, IEnterpriseConverter enterpriseConverter)
        {
            if (fiReManager == null)
            {
                throw new ArgumentNullException("fiReManager");
            }

            if (enterpriseConverter == null) 
            {
                throw new ArgumentNullException("enterpriseConverter");
            }

            this.fiReManager = fiReManager;
            this.enterpriseConverter = enterpriseConverter;
        }

        /// <summary>
        /// Creates the repository instance to access file all files.
        /// </summary>
        /// <returns>A repository instance to access all files.</returns>
        public FirmwareRepository CreateFirmwareRepository()
        {
            FirmwareRepository repository = new FirmwareRepository();

            var accessProperties = this.enterpriseConverter.ToServerAccessProperties(this.fiReManager.Configuration);
            accessProperties.ServerConfiguration.Properties["optionalFilesXPath"] = RepositoryFactory.OptionalFilesFilteringXPath;

            repository.AccessProperties = accessProperties;

            return repository;
        }

        public InstallationPacketRepository CreateInstallationPacketRepository()
        {
            var repository = new InstallationPacketRepository();
            var accessProperties = this.enterpriseConverter.ToServerAccessProperties(this.fiReManager.Configuration);

            repository.AccessProperties = accessProperties;
            return repository;
        }
    }
}
