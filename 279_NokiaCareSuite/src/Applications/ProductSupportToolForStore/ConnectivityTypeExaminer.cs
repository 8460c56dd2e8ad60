/*
 * Sorts a FuseConnectionInternal into one of four kinds: Papi, WP8, Wezen or unsupported USB. It
 * goes by media type and by mapping ProductId through the WindowsPhone7 and WindowsPhone8
 * MapProductIdentificationPidToMode converters. IsPapiConnectivity is defined by exclusion: a
 * connection is Papi when it is not unsupported, not WP8 and not Wezen. IsWp8Connectivity and
 * IsWezenConnectivity also call IsUnsupportedUsbConnectivity first, so a USB id that the
 * WindowsPhone7 converter maps to USBMassStorage or DFU is rejected by every check. All methods
 * are static and keep no state.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.WindowsPhone7.Definitions.OperatingMode;
using Nokia.WindowsPhone8.Definitions.OperatingMode;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// Examines connectivity and determine connectivity type.
    /// </summary>
    public static class ConnectivityTypeExaminer
    {
        /// <summary>
        /// Checks whether given connection is a papi connectivity.
        /// </summary>
        /// <param name="fuseConnection">FuseConnectionInternal</param>
        /// <returns></returns>
        public static bool IsPapiConnectivity(FuseConnectionInternal fuseConnection)
        {
            // A null connection is never Papi.
            if (fuseConnection == null)
            {
                return false;
            }

            // This media check comes before the ProductConnected/ProductIdentified test, so a
            // non-USB connection is Papi even when no product is identified. The other three
            // methods return false in that case.
            if (fuseConnection.MediaType.ToUpper() != "USB")
            {
                return true;
            }

            // USB mass storage or DFU ids are ruled out before the other kinds are tested.
            if (IsUnsupportedUsbConnectivity(fuseConnection))
            {
                return false;
            }

            if (fuseConnection.ProductConnected && fuseConnection.ProductIdentified)
            {
                // A USB product that is connected and identified but has an empty ProductId fails
                // both the WP8 and the Wezen checks, so it is reported as Papi.
                if ((!IsWp8Connectivity(fuseConnection) && !IsWezenConnectivity(fuseConnection)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether given connection is a WP8 connectivity.
        /// </summary>
        /// <param name="fuseConnection">FuseConnectionInternal</param>
        /// <returns></returns>
        public static bool IsWp8Connectivity(FuseConnectionInternal fuseConnection)
        {
            if (fuseConnection != null && fuseConnection.ProductConnected && fuseConnection.ProductIdentified)
            {
                if (fuseConnection.MediaType.ToUpper() != "USB")
                {
                    return false;
                }

                // The WindowsPhone7 unsupported check runs first. An id it maps to USBMassStorage
                // or DFU is therefore not WP8, even if the WindowsPhone8 converter would map it to
                // an accepted mode.
                if (IsUnsupportedUsbConnectivity(fuseConnection))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(fuseConnection.ProductId))
                {
                    WindowsPhone8ProductOperatingMode wp8Mode = WindowsPhone8ProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnection.ProductId);
                    // Only Test, USBMassStorage and Normal of the WindowsPhone8 modes count as
                    // WP8. This USBMassStorage is the WindowsPhone8 enum, distinct from the
                    // WindowsPhone7 one in IsUnsupportedUsbConnectivity.
                    if (wp8Mode == WindowsPhone8ProductOperatingMode.Test
                        || wp8Mode == WindowsPhone8ProductOperatingMode.USBMassStorage
                        || wp8Mode == WindowsPhone8ProductOperatingMode.Normal)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether given connection is a Wezen connectivity.
        /// </summary>
        /// <param name="fuseConnection">FuseConnectionInternal</param>
        /// <returns></returns>
        public static bool IsWezenConnectivity(FuseConnectionInternal fuseConnection)
        {
            if (fuseConnection != null && fuseConnection.ProductConnected && fuseConnection.ProductIdentified)
            {
                if (fuseConnection.MediaType.ToUpper() != "USB")
                {
                    return false;
                }

                if (IsUnsupportedUsbConnectivity(fuseConnection))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(fuseConnection.ProductId))
                {
                    WindowsPhone7ProductOperatingMode wp7Mode = WindowsPhone7ProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnection.ProductId);
                    // DFU is absent here because IsUnsupportedUsbConnectivity has already rejected
                    // it. FLIR is accepted here, which
                    // AdaptationTypeExaminer.WezenProductConnected does not do.
                    if (wp7Mode == WindowsPhone7ProductOperatingMode.Papi
                        ||
                        wp7Mode == WindowsPhone7ProductOperatingMode.Normal
                        || wp7Mode == WindowsPhone7ProductOperatingMode.Engineering
                        || wp7Mode == WindowsPhone7ProductOperatingMode.ManufacturingTest
                        || wp7Mode == WindowsPhone7ProductOperatingMode.FLIR)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether given connection is an unspported USB connectivity.
        /// </summary>
        /// <param name="fuseConnection">FuseConnectionInternal</param>
        /// <returns></returns>
        public static bool IsUnsupportedUsbConnectivity(FuseConnectionInternal fuseConnection)
        {
            // Without a connected, identified product nothing is classed as unsupported. In
            // IsPapiConnectivity such a USB connection then also fails the final
            // connected/identified test and gives false.
            if (fuseConnection != null && fuseConnection.ProductConnected && fuseConnection.ProductIdentified)
            {
                if (fuseConnection.MediaType.ToUpper() != "USB")
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(fuseConnection.ProductId))
                {
                    WindowsPhone7ProductOperatingMode wp7Mode = WindowsPhone7ProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnection.ProductId);
                    // Only these two WindowsPhone7 modes mark a USB connection as unsupported.
                    if (wp7Mode == WindowsPhone7ProductOperatingMode.USBMassStorage
                        || wp7Mode == WindowsPhone7ProductOperatingMode.DFU)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
