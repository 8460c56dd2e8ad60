using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.PlugIns.FiRe
{
    /// <summary>
    /// FiRe Repository Core (File Repository)
    /// </summary>
    public interface IFiRe
    {
        /// <summary>
        /// Create the Repository Client using the authentication data
        /// of the FiRe manager configuration.
        /// </summary>
        RepositoryClient CreateRepositoryClient();
    }
}
