using Nokia.CareSuite.Connectivity;
using Nokia.Pelravik.Connectivity;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    internal interface IMultiPelravik
    {
        /// <summary>
        /// Gets the NCSD connection.
        /// </summary>
        /// <param name="connection">Connection.</param>
        /// <returns>
        /// PelravikConnection object. null if connection does not exist.
        /// </returns>
        IPelravikConnection GetNcsdConnection(Wp8ConnectionInternal connection);

        /// <summary>
        /// Gets the UEFI connection.
        /// </summary>
        /// <param name="connection">Connection.</param>
        /// <returns>
        /// PelravikConnection object. null if connection does not exist.
        /// </returns>
        IPelravikConnection GetUefiConnection(Wp8ConnectionInternal connection);

        /// <summary>
        /// Gets the connection of the given Fuse connection ID.
        /// </summary>
        /// <param name="connectionId">Fuse connection ID.</param>
        /// <returns>PelravikConnection object.</returns>
        IPelravikConnection GetConnection(string connectionId);
    }
}
