/*
 * Holds a session id and an optional cookie, set once through the constructor; Empty is one shared
 * instance with an empty id and no cookie.
 */
using System;
using System.Net;

namespace Nokia.FiRe.Authentication
{
    public class AuthenticationData
    {
        private static readonly AuthenticationData empty = new AuthenticationData(String.Empty, null);

        public AuthenticationData(string sessionId, Cookie cookie)
        {
            SessionId = sessionId;
            Cookie = cookie;
        }

        public static AuthenticationData Empty
        {
            get { return empty; }
        }

        public string SessionId { get; private set; }
        public Cookie Cookie { get; private set; }
    }
}
