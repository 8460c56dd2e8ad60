using System;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    /// <summary>
    /// Credential status sources
    /// </summary>
    [Flags]
    public enum CredentialStatusSources
    {
        /// <summary>
        /// No sources
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Credential for application update
        /// </summary>
        UpdateCredential = 0x01,

        /// <summary>
        /// Credential for application launching
        /// </summary>
        LaunchCredential = 0x02,

        /// <summary>
        /// Both above types
        /// </summary>
        All = UpdateCredential | LaunchCredential
    }
}
