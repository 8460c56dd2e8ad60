namespace Nokia.CareSuite.PlugIns.SirrahRecovery.SirrahFactory
{
    using System.Diagnostics.CodeAnalysis;
    using Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog;
    using Nokia.Fuse;
    using Nokia.Sirrah.Connectivity.At;
    using Nokia.Sirrah.Connectivity.Isi;
    using Nokia.Sirrah.Flash;
    using Nokia.Sirrah.Flash.Brom;
    using Nokia.Sirrah.Info;
    using Nokia.Sirrah.Mode;

    /// <summary>
    /// Concrete factory for Sirrah objects.
    /// </summary>
    internal class SirrahComponentsFactory : ISirrahComponentsFactory
    {
        /// <summary>
        /// Creates the sirrah isi connectivity.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>ISirrahIsiConnectivity.</returns>
        public ISirrahIsiConnectivity CreateSirrahIsiConnectivity(Connection connection)
        {
            // Each call wraps the given connection in a new object; the factory keeps no reference
            // to it.
            return new SirrahIsiConnectivity(connection);
        }

        /// <summary>
        /// Creates the sirrah at connectivity.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>ISirrahAtConnectivity.</returns>
        public ISirrahAtConnectivity CreateSirrahAtConnectivity(Connection connection)
        {
            return new SirrahAtConnectivity(connection);
        }

        /// <summary>
        /// Creates the sirrah flash.
        /// </summary>
        /// <param name="comPort">The COM port.</param>
        /// <returns>ISirrahFlash.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "System.Int32.System.Int32.ToString", Justification = "The warning can be ignored.")]
        public ISirrahFlash CreateSirrahFlash(int comPort)
        {
            // Flash, info and mode objects come from static CreateInstance calls, while the
            // connectivity objects are constructed directly.
            return SirrahFlash.CreateInstance(comPort);
        }

        /// <summary>
        /// Creates the sirrah information.
        /// </summary>
        /// <param name="sirrahIsiConnectivity">The sirrah isi connectivity.</param>
        /// <returns>ISirrahInfoIsi.</returns>
        public ISirrahInfoIsi CreateSirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            return SirrahInfo.CreateInstance(sirrahIsiConnectivity);
        }

        /// <summary>
        /// Creates the sirrah mode.
        /// </summary>
        /// <param name="sirrahAtConnectivity">The sirrah at connectivity.</param>
        /// <returns>ISirrahMode.</returns>
        public ISirrahMode CreateSirrahMode(ISirrahAtConnectivity sirrahAtConnectivity)
        {
            return SirrahMode.CreateInstance(sirrahAtConnectivity);
        }

        /// <summary>
        /// Creates the com port scanner.
        /// </summary>
        /// <returns>ComPortScanner.</returns>
        public ComPortScanner CreateComPortScanner()
        {
            // A new scanner is returned on every call; none is shared.
            return new RecoveryDialog.ComPortScanner();
        }
    }
}
