using System;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs
{
    /// <summary>
    /// Specifies the action that needs to be done by user.
    /// </summary>
    public enum RecoveryActionRequest
    {
        /// <summary>
        /// Prompt user to reconnect the phone
        /// </summary>
        ReconnectTheDevice,

        /// <summary>
        /// Prompt user to check the Product Type and Hardware ID
        /// </summary>
        CheckHardwareId
    }
}
