/*
 * Read and write access to the stored credentials: the application launcher stores the credential
 * of a sign-in and invalidates it; the applications read it to restore their sign-in.
 */
namespace Nokia.Api.Credentials
{
    using System;

    /// <summary>
    /// Stores the credentials of applications.
    /// </summary>
    public interface ICredentialStore : ICredentialStoreReader, IDisposable
    {
        /// <summary>
        /// Stores the credential of an application, replacing any stored before.
        /// </summary>
        /// <param name="applicationUniqueId">The unique identifier of the application.</param>
        /// <param name="credential">The credential.</param>
        void WriteCredentials(string applicationUniqueId, UserCredential credential);

        /// <summary>
        /// Removes the stored credential of an application.
        /// </summary>
        /// <param name="applicationUniqueId">The unique identifier of the application.</param>
        void InvalidateCredentials(string applicationUniqueId);
    }
}
