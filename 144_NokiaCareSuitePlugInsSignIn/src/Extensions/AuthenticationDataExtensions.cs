/*
 * Converts the FiRe library's AuthenticationData into the plugin's own FireAuthenticationData by
 * copying its session id and cookie.
 */
using Nokia.CareSuite.PlugIns.SignIn.Fire;

namespace Nokia.CareSuite.PlugIns.SignIn.Extensions
{
    internal static class AuthenticationDataExtensions
    {
        public static FireAuthenticationData ToFireAuthenticationData(this Nokia.FiRe.Authentication.AuthenticationData @this)
        {
            return new FireAuthenticationData(@this.SessionId, @this.Cookie);
        }
    }
}
