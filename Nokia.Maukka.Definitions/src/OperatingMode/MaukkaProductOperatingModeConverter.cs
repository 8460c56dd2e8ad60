using System;

namespace Nokia.Maukka.Definitions.OperatingMode
{
    public static class MaukkaProductOperatingModeConverter
    {
        public static MaukkaProductOperatingMode MapProductIdentificationPidToMode(string pidString)
        {
            // The ISI (0421 069A) and HSP (0421 069B) identities are both normal mode.
            if (pidString.Contains("0421 069A") || pidString.Contains("0421 069B"))
                return MaukkaProductOperatingMode.Normal;

            if (pidString.Contains("0421 069C"))
                return MaukkaProductOperatingMode.Local;

            if (pidString.Contains("0421 06FB"))
                return MaukkaProductOperatingMode.Flash;

            // undefined
            return MaukkaProductOperatingMode.Undefined;
        }
    }
}
