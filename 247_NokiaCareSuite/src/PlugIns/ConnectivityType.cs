using System;

namespace Nokia.CareSuite.PlugIns
{
    /// <summary>
    /// Migration mapping between old ConnectivityType and the new ProductTypes strings.
    /// WARNING: The values in the enum are intentionally matching the IDs for traceability.
    /// If updating these values, please ensure to keep traceability in the source code.
    /// </summary>
    [Obsolete]
    public enum ConnectivityType
    {
        None = 0,
        Omsi = 1,
        Papi = 2,
        Qmsl = 3,
        ALL
    }
}
