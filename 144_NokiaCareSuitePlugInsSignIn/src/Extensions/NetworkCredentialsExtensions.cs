/*
 * Copies the user name and password of a NetworkCredential into a new Credential.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.Extensions
{
    using System.Net;

    using Nokia.CareSuite.FiRe;

    internal static class NetworkCredentialsExtensions
    {
        public static Credential ToCredential(this NetworkCredential credentials)
        {
            return new Credential(credentials.UserName, credentials.Password);
        }
    }
}
