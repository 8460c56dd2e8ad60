namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;

    [Export(typeof(INccdConnectivityFilter))]
    public sealed class DefaultNccdConnectivityFilter : INccdConnectivityFilter
    {
        public bool PreFilterConnection(FuseConnectionInternal connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (!string.Equals(connection.MediaType, "USB", StringComparison.Ordinal))
            {
                return false;
            }

            // pre-loading phase: not-identified yet
            if (!connection.ProductConnected || !connection.ProductIdentified)
            {
                return true;
            }

            return string.IsNullOrEmpty(connection.ProductId) ||
                   // wp7: nccd/isi
                   Regex.IsMatch(connection.ProductId, "045E 04EC|05C6 QCOM|0421 05EF|0421 05EE|0421 5F4|0421 05ED|0421 065C") ||
                    
                   // wp8: chi/label/modem/isi/uefi + blue equivalent(s)
                   Regex.IsMatch(connection.ProductId, "0421 0660|0421 0661|0421 066E|0421 06FC|0421 0713|0421 0714") ||
                    
                   // nccd/dnet/isi/ncsd/uefi
                   Regex.IsMatch(connection.ProductId, "0421 069A|0421 069B|0421 069C|0421 06FB") ||
                   
                   // Composite connections: "Castor Mixed Interface" 
                   Regex.IsMatch(connection.ProductId, "0421 067A|0421 067B|0421 067C") ||

                   // Backporting BSP pack connections: "Castor Virtual Interface" 
                   // SecurityBootloaderIdentifier = 0421 06E4
                   // ScreenSaverIdentifier = 0421 06E5
                   // SPEngineIdentifier = 0421 06E6
                   // WiFiRegistryIdentifier = 0421 06E7
                   // GPPIdentifier = 0421 06E8
                   // AOLIdentifier = 0421 06E9
                   // BootloaderIdentifier = 0421 06EA
                   // NVDIdentifier = 0421 06ED
                   // PLIdentifier = 0421 06EE
                   Regex.IsMatch(connection.ProductId, "0421 06E4|0421 06E5|0421 06E6|0421 06E7|0421 06E8|0421 06E9|0421 06EA|0421 06ED|0421 06EE") ||
                   
                   // CEPU Bootcore mode connections: "Castor Virtual Interface" 
                   Regex.IsMatch(connection.ProductId, "0421 070C|0421 0708|05C6 9008");
        }
    }
}
