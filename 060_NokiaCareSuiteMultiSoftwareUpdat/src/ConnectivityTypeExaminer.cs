/*
 * Sorts a connection into a handling route from its media type and, for USB, the operating mode
 * that its product id maps to. IsPapiConnectivity is the catch-all: every non-USB connection goes
 * to PAPI, while an identified USB connection goes there only when it is neither an unsupported
 * mode nor a WP8 or Wezen mode. Each USB check first asks IsUnsupportedUsbConnectivity, so a
 * product id mapped to Charge or External is rejected by every route. Media type is compared after
 * upper-casing, so "usb" and "Usb" count as USB.
 */
using System;
using Nokia.CareSuite.Connectivity;
using Nokia.WindowsPhone7.Definitions.OperatingMode;
using Nokia.WindowsPhone8.Definitions.OperatingMode;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    public static class ConnectivityTypeExaminer
    {
        public static bool IsPapiConnectivity(FuseConnectionInternal fuseConnection)
        {
            if (fuseConnection == null)
            {
                return false;
            }

            // A non-USB connection returns true even if the product is not yet connected or
            // identified.
            if (fuseConnection.MediaType.ToUpper() != "USB")
            {
                //All non-USB connections are handled by PAPI
                return true;
            }

            if (IsUnsupportedUsbConnectivity(fuseConnection))
            {
                return false;
            }

            //Anything USB and identifed that doesn't fit the Wp7 or Wp8 modes will be handled by PAPI
            return fuseConnection.ProductConnected && fuseConnection.ProductIdentified && !IsWp8Connectivity(fuseConnection) && !IsWezenConnectivity(fuseConnection);
        }

        public static bool IsWp8Connectivity(FuseConnectionInternal fuseConnection)
        {
            if (fuseConnection != null && fuseConnection.ProductConnected && fuseConnection.ProductIdentified)
            {
                if (fuseConnection.MediaType.ToUpper() != "USB")
                {
                    return false;
                }

                // Unsupported modes are decided through the WP7 mode converter, so this rejection
                // comes before the WP8 mapping is consulted.
                if (IsUnsupportedUsbConnectivity(fuseConnection))
                {
                    return false;
                }

                if (!String.IsNullOrEmpty(fuseConnection.ProductId))
                {
                    WindowsPhone8ProductOperatingMode mode = WindowsPhone8ProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnection.ProductId);

                    if (mode == WindowsPhone8ProductOperatingMode.UEFI ||
                        mode == WindowsPhone8ProductOperatingMode.USBMassStorage ||
                        mode == WindowsPhone8ProductOperatingMode.Normal)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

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

                // An empty product id can't be mapped, so the connection is not treated as Wezen.
                if (!String.IsNullOrEmpty(fuseConnection.ProductId))
                {
                    WindowsPhone7ProductOperatingMode mode = WindowsPhone7ProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnection.ProductId);

                    if (mode == WindowsPhone7ProductOperatingMode.Adb ||
                        mode == WindowsPhone7ProductOperatingMode.OSBL ||
                        mode == WindowsPhone7ProductOperatingMode.ServiceTest ||
                        mode == WindowsPhone7ProductOperatingMode.MassStorage ||
                        mode == WindowsPhone7ProductOperatingMode.Build)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsUnsupportedUsbConnectivity(FuseConnectionInternal fuseConnection)
        {
            // A connection that is not both connected and identified is never reported
            // unsupported, which lets IsPapiConnectivity go on to its own connected and identified
            // test.
            if (fuseConnection != null && fuseConnection.ProductConnected && fuseConnection.ProductIdentified)
            {
                if (fuseConnection.MediaType.ToUpper() != "USB")
                {
                    return false;
                }

                if (!String.IsNullOrEmpty(fuseConnection.ProductId))
                {
                    WindowsPhone7ProductOperatingMode mode = WindowsPhone7ProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnection.ProductId);

                    if (mode == WindowsPhone7ProductOperatingMode.Charge ||
                        mode == WindowsPhone7ProductOperatingMode.External)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
