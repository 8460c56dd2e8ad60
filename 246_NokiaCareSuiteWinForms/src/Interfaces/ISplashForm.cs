namespace Nokia.CareSuite.WinForms.Interfaces
{
    /// <summary>
    /// Splash form interface
    /// </summary>
    public interface ISplashForm
    {
        /// <summary>
        /// Sets the message.
        /// </summary>
        /// <param name="message">The message.</param>
        void SetMessage(string message);
        void FadeOutAndClose(int fadeOutTime);
    }
}
