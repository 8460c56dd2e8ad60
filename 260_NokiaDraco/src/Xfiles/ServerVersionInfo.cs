namespace Nokia.Draco.Xfiles
{
    /// <summary>
    /// Contains XFiles Server version information.
    /// </summary>
    internal class ServerVersionInfo
    {
        /// <summary>
        /// Constructor for Xfiles server info.
        /// </summary>
        /// <param name="versionMajor">The XFiles major version.</param>
        /// <param name="versionMinor">The XFiles minor version.</param>
        public ServerVersionInfo(byte versionMajor, byte versionMinor)
        {
            this.VersionMajor = versionMajor;
            this.VersionMinor = versionMinor;
        }

        #region Properties

        /// <summary>
        /// Gets the XFiles major version.
        /// </summary>
        public byte VersionMajor { get; private set; }

        /// <summary>
        /// Gets the XFiles minor version.
        /// </summary>
        public byte VersionMinor { get; private set; }

        #endregion
    }
}
