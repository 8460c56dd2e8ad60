/*
 * Immutable pair of FiRe session id and cookie; Empty is one shared instance with an empty session
 * id and a null cookie.
 */
using System.Net;

namespace Nokia.CareSuite.PlugIns.SignIn.Fire
{
    internal class FireAuthenticationData
    {
        public FireAuthenticationData(string sessionId, Cookie cookie)
        {
            SessionId = sessionId;
            Cookie = cookie;
        }

        public static readonly FireAuthenticationData Empty = new FireAuthenticationData(string.Empty, null);

        public string SessionId { get; private set; }

        public Cookie Cookie { get; private set; }
    }
}
