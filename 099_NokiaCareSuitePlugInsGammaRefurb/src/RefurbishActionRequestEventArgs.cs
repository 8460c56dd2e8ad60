namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    /// <summary>
    /// Event data for asking the user whether a refurbish action may go ahead; handlers clear
    /// ContinueAction to stop it.
    /// </summary>
    internal sealed class RefurbishActionRequestEventArgs : System.EventArgs
    {
        public RefurbishActionRequestEventArgs(RefurbishActionRequest actionRequest)
        {
            this.ActionRequest = actionRequest;
            this.ContinueAction = true;
        }

        public RefurbishActionRequest ActionRequest { get; private set; }

        public bool ContinueAction { get; set; }
    }
}
