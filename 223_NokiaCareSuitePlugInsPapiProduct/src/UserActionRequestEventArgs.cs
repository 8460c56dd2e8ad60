namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;
    using Nokia.ProductApi.Firmware;

    /// <summary>
    /// A user action that the flashing asks for; the handler sets ContinueAction.
    /// </summary>
    public class UserActionRequestEventArgs : EventArgs
    {
        public UserActionRequestEventArgs(EnumFirmwareUpdateRecoveryUserActionType actionType)
        {
            this.ActionType = actionType;
        }

        public EnumFirmwareUpdateRecoveryUserActionType ActionType { get; private set; }

        public bool ContinueAction { get; set; }
    }
}
