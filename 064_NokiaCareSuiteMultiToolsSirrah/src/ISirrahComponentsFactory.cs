namespace Nokia.CareSuite.MultiTools.Sirrah
{
    using Nokia.Fuse;
    using Nokia.Sirrah.Connectivity.At;
    using Nokia.Sirrah.Connectivity.Isi;
    using Nokia.Sirrah.Flash;
    using Nokia.Sirrah.Info;
    using Nokia.Sirrah.Mode;

    /// <summary>
    ///This interface describes the API which created Sirrah components. 
    /// </summary>
    public interface ISirrahComponentsFactory
    {
        /// <summary>
        /// Creates ISI connectivity. 
        /// </summary>
        /// <param name="connection">It is delivered by Castor. </param>
        /// <returns>An implementation of Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity</returns>
        ISirrahIsiConnectivity CreateSirrahIsiConnectivity(IConnection connection);

        /// <summary>
        /// Creates AT connectivity. 
        /// </summary>
        /// <param name="connection">It is delivered by Castor. </param>
        /// <returns>An implementation of Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity</returns>
        ISirrahAtConnectivity CreateSirrahAtConnectivity(IConnection connection);

        /// <summary>
        /// Creates Flash connectivity. 
        /// </summary>
        /// <param name="comPort">Com port of the device</param>
        /// <returns>An implementation of Nokia.Sirrah.Flash.ISirrahFlash</returns>
        ISirrahFlash CreateSirrahFlash(int comPort);

        /// <summary>
        /// Creates Info component. 
        /// </summary>
        /// <param name="sirrahIsiConnectivity">An instance of a class implementing Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity</param>
        /// <returns>An implementation of Nokia.Sirrah.Info.ISirrahInfoIsi</returns>
        ISirrahInfoIsi CreateSirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity);

        /// <summary>
        /// Creates Mode component. 
        /// </summary>
        /// <param name="sirrahIsiConnectivity">An instance of a class implementing Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity.</param>
        /// <returns>An implementation of Nokia.Sirrah.Mode.ISirrahMode</returns>
        ISirrahMode CreateSirrahMode(ISirrahAtConnectivity sirrahIsiConnectivity);
    }
}
