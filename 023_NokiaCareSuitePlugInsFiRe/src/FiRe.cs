using System.ComponentModel.Composition;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.FiRe.Authentication;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.PlugIns.FiRe
{
    /// <summary>
    /// Provides access to FiRe repository using Care Suite authentication data.
    /// </summary>
    [Export(typeof (IFiRe))]
    public sealed class FiRe : IFiRe
    {
        private readonly IFiReManager fiReManager;
        private readonly IFiReConverter fiReConverter;

        #region Constructor

        [ImportingConstructor]
        public FiRe(IFiReManager fiReManager, IFiReConverter fiReConverter)
        {
            this.fiReManager = fiReManager;
            this.fiReConverter = fiReConverter;
        }

        #endregion

        #region IFiRe Members

        /// <summary>
        /// Create the Repository Client using the authentication data
        /// of the FiRe manager configuration.
        /// </summary>
        public RepositoryClient CreateRepositoryClient()
        {
            var repositoryClient = new InternalRepositoryClient(fiReManager, fiReConverter);
            FiReManagerConfiguration fiReManagerConfiguration = fiReManager.Configuration;
            repositoryClient.AccessProperties = fiReConverter.ToServerAccessProperties(fiReManagerConfiguration);

            return repositoryClient;
        }

        #endregion
    }
}
