namespace Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs
{
    using System;
    using Nokia.ProductApi.Firmware;

    /// <summary>
    /// Provides data for the user action request event: the action the Product API asks the user
    /// for, and whether the user continues.
    /// </summary>
    internal sealed class UserActionRequestEventArgs : EventArgs
    {
        public UserActionRequestEventArgs(EnumFirmwareUpdateRecoveryUserActionType actionType)
        {
            ActionType = actionType;
        }

        public EnumFirmwareUpdateRecoveryUserActionType ActionType { get; private set; }

        public bool ContinueAction { get; set; }
    }
}
