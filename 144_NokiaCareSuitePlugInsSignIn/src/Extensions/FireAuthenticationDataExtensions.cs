/*
 * Converts the plugin's FireAuthenticationData back into the FiRe library's AuthenticationData,
 * carrying over the same session id and cookie.
 */
using Nokia.CareSuite.PlugIns.SignIn.Fire;

namespace Nokia.CareSuite.PlugIns.SignIn.Extensions
{
    internal static class FireAuthenticationDataExtensions
    {
        public static Nokia.FiRe.Authentication.AuthenticationData ToAuthenticationData(this FireAuthenticationData @this)
        {
            return new Nokia.FiRe.Authentication.AuthenticationData(@this.SessionId, @this.Cookie);
        }
    }
}
