namespace Nokia.CareSuite.MultiTools.Sirrah
{
    /// <summary>
    /// Returns a comparison of two software version strings, letting the caller swap in the
    /// comparison logic.
    /// </summary>
    internal delegate Nokia.Packages.VariantPackage.DataPackage20.SwVersionComparisonResult CompareSoftwareVersionsDelegate(string soft1, string soft2);
    
    /// <summary>
    ///Creates an implementation of Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity. 
    /// </summary>
    /// <param name="connection">A Nokia.Fuse.IConnection instance, created the same way for Fuse 1.0 and Fuse 2.0</param>
    /// <returns>An instance of an implementation of Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity</returns>
    public delegate Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity CreateSirrahAtConnectionDelegate(Nokia.Fuse.IConnection connection);
    /// <summary>
    /// Builds the info component on top of an existing ISI connectivity, so that connectivity has
    /// to be created first.
    /// </summary>
    internal delegate Nokia.Sirrah.Info.ISirrahInfoIsi CreateSirrahInfoIsiInformationDelegate(Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity connection);
    
    /// <summary>
    ///Creates an implementation of Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity. 
    /// </summary>
    /// <param name="connection">A Nokia.Fuse.IConnection instance, created the same way for Fuse 1.0 and Fuse 2.0</param>
    /// <returns>An instance of an implementation of Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity</returns>
    public delegate Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity CreateSirrahIsiConnectionDelegate(Nokia.Fuse.IConnection connection);
}
