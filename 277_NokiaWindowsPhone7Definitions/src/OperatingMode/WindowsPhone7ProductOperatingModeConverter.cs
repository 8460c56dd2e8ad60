/*
 * Maps a device identifier string to an operating mode by checking, in a fixed order, whether it
 * contains one of seven known vendor and product ID pairs, returning the first match and Undefined
 * otherwise. The two methods hold the same seven pairs in the same order, one written as device
 * instance ID text and one as space-separated text.
 */
using System;

namespace Nokia.WindowsPhone7.Definitions.OperatingMode
{
    public static class WindowsPhone7ProductOperatingModeConverter
    {
        /// <summary>
        /// Matching is a case-sensitive substring search. For example,
        /// "USB\VID_045E&amp;PID_04EC\1" returns Normal. A null argument throws when Contains is
        /// called.
        /// </summary>
        public static WindowsPhone7ProductOperatingMode MapVidAndPid(string deviceInstanceId)
        {
            if (deviceInstanceId.Contains("VID_045E&PID_04EC"))
                return WindowsPhone7ProductOperatingMode.Normal;

            if (deviceInstanceId.Contains("VID_0421&PID_05EF"))
                return WindowsPhone7ProductOperatingMode.Ncsd;

            if (deviceInstanceId.Contains("VID_05C6&PID_QCOM"))
                return WindowsPhone7ProductOperatingMode.FTM;

            if (deviceInstanceId.Contains("VID_0421&PID_05EE"))
                return WindowsPhone7ProductOperatingMode.OSBL;

            // The three-digit "5F4" also matches any longer PID that begins with those characters.
            if (deviceInstanceId.Contains("VID_0421&PID_5F4"))
                return WindowsPhone7ProductOperatingMode.WinDIAG;

            if (deviceInstanceId.Contains("VID_0421&PID_05ED"))
                return WindowsPhone7ProductOperatingMode.CareFTM;

            if (deviceInstanceId.Contains("VID_0421&PID_065C"))
                return WindowsPhone7ProductOperatingMode.Mdm;

            // undefined
            return WindowsPhone7ProductOperatingMode.Undefined;
        }

        /// <summary>
        /// An empty string matches nothing here and returns Undefined.
        /// </summary>
        public static WindowsPhone7ProductOperatingMode MapProductIdentificationPidToMode(string pidString)
        {
            if (pidString.Contains("045E 04EC"))
                return WindowsPhone7ProductOperatingMode.Normal;

            if (pidString.Contains("0421 05EF"))
                return WindowsPhone7ProductOperatingMode.Ncsd;

            if (pidString.Contains("05C6 QCOM"))
                return WindowsPhone7ProductOperatingMode.FTM;

            if (pidString.Contains("0421 05EE"))
                return WindowsPhone7ProductOperatingMode.OSBL;

            if (pidString.Contains("0421 5F4"))
                return WindowsPhone7ProductOperatingMode.WinDIAG;

            if (pidString.Contains("0421 05ED"))
                return WindowsPhone7ProductOperatingMode.CareFTM;

            if (pidString.Contains("0421 065C"))
                return WindowsPhone7ProductOperatingMode.Mdm;

            // undefined
            return WindowsPhone7ProductOperatingMode.Undefined;
        }
    }
}
