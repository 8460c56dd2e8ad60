using System;

namespace Nokia.Maukka.Definitions.OperatingMode
{
    public static class MaukkaProductOperatingModeConverter
    {
        public static MaukkaProductOperatingMode MapProductIdentificationPidToMode(string pidString)
        {
            if (pidString.Contains("0421 069A"))
                return MaukkaProductOperatingMode.Isi;

            if (pidString.Contains("0421 069B"))
                return MaukkaProductOperatingMode.Hsp;

            if (pidString.Contains("0421 069C"))
                return MaukkaProductOperatingMode.Local;

            if (pidString.Contains("0421 06FB"))
                return MaukkaProductOperatingMode.Flash;

            // undefined
            return MaukkaProductOperatingMode.Undefined;
        }
    }
}
