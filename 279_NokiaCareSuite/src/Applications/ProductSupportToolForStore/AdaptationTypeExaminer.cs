/*
 * Decides whether a connection counts as a Papi or a Wezen product. Each method first casts the
 * connection to FuseConnectionInternal and needs a connected, identified product. Otherwise it
 * returns false. For a USB connection, ProductId must be two parts split on one space. These
 * become an upper-case "VID_x&PID_y" key, which
 * WindowsPhone7ProductOperatingModeConverter.MapVidAndPid maps to an operating mode. The two
 * methods share no state, and for a USB product with a two-part id at most one of them returns
 * true, because Unknown is not among the Wezen modes.
 */
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// Examaines product type.
    /// </summary>
    internal class AdaptationTypeExaminer
    {
        /// <summary>
        /// Checks whether given connection is a papi connectivity.
        /// </summary>
        /// <param name="connection">IConnection</param>
        /// <returns>True, if its papi connectivity, otherwise false.</returns>
        public bool PapiProductConnected(IConnection connection)
        {
            // The as-cast yields null for any other IConnection type, so such connections end in
            // false rather than throwing.
            var internalFuse = connection as FuseConnectionInternal;
            if (internalFuse != null && internalFuse.ProductConnected && internalFuse.ProductIdentified)
            {
                // Media type is compared after ToUpper, so "usb" or "Usb" also counts as USB. Any
                // identified non-USB product is reported as Papi without looking at its id.
                if (internalFuse.MediaType.ToUpper() != "USB")
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(internalFuse.ProductId))
                {
                    // Split on a single space: an id such as "1a2b 3c4d" gives two parts and the
                    // key "VID_1A2B&PID_3C4D". An id with no space or with extra spaces gives
                    // another part count and falls through to false.
                    var vidAndPid = internalFuse.ProductId.Split(' ');
                    if (vidAndPid.Length == 2)
                    {
                        string vidPidKey = string.Format("VID_{0}&PID_{1}", vidAndPid[0].ToUpper(), vidAndPid[1].ToUpper());
                       WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode mode = WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingModeConverter.MapVidAndPid(vidPidKey);
                        // Only an id the converter does not recognise is Papi. Any recognised
                        // mode, including the Wezen modes, returns false.
                        if (mode == WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode.Unknown)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether given connection is a Wezen connectivity.
        /// </summary>
        /// <param name="connection">IConnection</param>
        /// <returns></returns>
        public bool WezenProductConnected(IConnection connection)
        {
            var internalFuse = connection as FuseConnectionInternal;
            if (internalFuse != null && internalFuse.ProductConnected && internalFuse.ProductIdentified)
            {
                // Unlike PapiProductConnected, a non-USB connection is never Wezen.
                if (internalFuse.MediaType.ToUpper() != "USB")
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(internalFuse.ProductId))
                {
                    var vidAndPid = internalFuse.ProductId.Split(' ');
                    if (vidAndPid.Length == 2)
                    {
                        string vidPidKey = string.Format("VID_{0}&PID_{1}", vidAndPid[0].ToUpper(), vidAndPid[1].ToUpper());
                        WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode mode = WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingModeConverter.MapVidAndPid(vidPidKey);
                        // These five modes are the only ones accepted. Unknown and any other mode
                        // fall through to false.
                        if (mode == WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode.Papi
                            || mode == WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode.Normal
                            || mode == WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode.Engineering
                            || mode == WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode.DFU
                            || mode == WindowsPhone7.Definitions.OperatingMode.WindowsPhone7ProductOperatingMode.ManufacturingTest)
                        {
                            return true;
                        }
                    }

                }
            }

            return false;
        }
    }
}
