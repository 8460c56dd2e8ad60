using System;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs
{
    /// <summary>
    /// User action request types
    /// </summary>
    public enum RecoveryActionRequest { ReconnectTheDevice };
}
