namespace Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs
{
    using System;
    using Nokia.ProductApi.Firmware;

    /// <summary>
    /// Provides data for the user action request event: the action the Product API asks the user
    /// for, and whether the user continues.
    /// </summary>
    public class UserActionRequestEventArgs : EventArgs
    {
        public EnumFirmwareUpdateRecoveryUserActionType ActionType { get; set; }

        public bool ContinueAction { get; set; }
    }
}
