namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System.ComponentModel;

    /// <summary>
    /// Adds a text message to the standard progress percentage and user state.
    /// </summary>
    internal class RefurbishProgressChangedEventArgs : ProgressChangedEventArgs
    {
        public RefurbishProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }
}
