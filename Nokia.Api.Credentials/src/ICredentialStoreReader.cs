/*
 * Read access to the stored credentials, for code that only restores a sign-in.
 */
namespace Nokia.Api.Credentials
{
    /// <summary>
    /// Reads the stored credentials of applications.
    /// </summary>
    public interface ICredentialStoreReader
    {
        /// <summary>
        /// Reads the stored credential of an application.
        /// </summary>
        /// <param name="applicationUniqueId">The unique identifier of the application.</param>
        /// <returns>The credential, or null when none is stored.</returns>
        UserCredential ReadCredentials(string applicationUniqueId);
    }
}
