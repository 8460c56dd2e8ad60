using System;

namespace Nokia.WindowsPhone8.Definitions.OperatingMode
{
    public static class WindowsPhone8ProductOperatingModeConverter
    {
        public static WindowsPhone8ProductOperatingMode MapProductIdentificationPidToMode(string pidString)
        {
            if (pidString.Contains("0421 0661") || pidString.Contains("0421 06FC"))
                return WindowsPhone8ProductOperatingMode.Normal;

            if (pidString.Contains("0421 0660") || pidString.Contains("0421 0713"))
                return WindowsPhone8ProductOperatingMode.Test;

            if (pidString.Contains("0421 066E") || pidString.Contains("0421 0714"))
                return WindowsPhone8ProductOperatingMode.UEFI;

            // undefined
            return WindowsPhone8ProductOperatingMode.Undefined;
        }
    }
}
