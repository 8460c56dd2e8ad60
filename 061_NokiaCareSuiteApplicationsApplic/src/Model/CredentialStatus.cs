namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    /// <summary>
    /// Application credential status
    /// </summary>
    public enum CredentialStatus
    {
        /// <summary>
        /// The credential is saved in the local storage
        /// </summary>
        Saved,

        /// <summary>
        /// The credential is invalidated
        /// </summary>
        Invalidated,
    }
}
