namespace Nokia.CareSuite.MultiTools.Sirrah
{
    using Nokia.CareSuite.Connectivity;
    using Nokia.Sirrah.Connectivity.At;
    using Nokia.Sirrah.Connectivity.Isi;

    /// <summary>
    ///Allows access to underlying ISI and AT connectivities. 
    /// </summary>
    public interface IMultiSirrah
    {
        /// <summary>
        /// Creates or gets an ISI connectivity as defined by the 
        /// Nokia.Sirrah.Connectivity.Isi namespace. 
        /// </summary>
        /// <param name="connection">An IMaukkaConnection passed through Castor</param>
        /// <returns>An instance of a class implementing Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity</returns>
        ISirrahIsiConnectivity GetIsiConnection(MaukkaConnectionInternal connection);

        /// <summary>
        /// Creates or gets AT connectivity as defined by the 
        /// Nokia.Sirrah.Connectivity.At namespace. 
        /// </summary>
        /// <param name="connection">An IMaukkaConnection passed through Castor</param>
        /// <returns>An instance of a class implementing Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity</returns>
        ISirrahAtConnectivity GetAtConnection(MaukkaConnectionInternal connection);
    }
}
