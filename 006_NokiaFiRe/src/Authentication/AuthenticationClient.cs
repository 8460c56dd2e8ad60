/*
 * Obtains a session identifier for the server, performing a form-based single sign-on when the
 * server asks for it. GetAuthenticationData requests the authentication URL with redirects
 * disabled. On a 302 it takes the login form address from Location, posts the credentials there,
 * and replays the returned session cookie on a second request to the authentication URL. The
 * JSESSIONID cookie of the final 200 response becomes the session id. A WebException triggers a
 * check of a maintenance notice, and otherwise may be rewrapped by GetWrappedException as a trust
 * or proxy-authentication error.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Authentication;
using System.Net;
using Nokia.Fire.Repository.Utilities;
using Nokia.FiRe.Repository;
using Nokia.FiRe.Repository.Exceptions;
using Nokia.Enterprise.Repository;
using System.IO;
using System.Diagnostics;
using System.Xml;

namespace Nokia.FiRe.Authentication
{
    public class AuthenticationClient
    {
        private readonly ServerConfiguration serverConfiguration;
        private readonly string userName;
        private readonly string password;
        private readonly IWebProxy proxy;
        private readonly int timeout; /* time in milliseconds to wait for a response from request */

        /// <summary>
        /// Creates
        /// </summary>
        /// <param name="serverAccessProperties">properties like URL, user name, password for accessing FiRe server</param>
        /// <param name="timeout">time in milliseconds to wait for a response from request</param>
        public AuthenticationClient(ServerAccessProperties serverAccessProperties, int timeout)
        {
            serverConfiguration = serverAccessProperties.ServerConfiguration;
            userName = serverAccessProperties.UserName;
            password = serverAccessProperties.Password;
            proxy = serverAccessProperties.Proxy;
            this.timeout = timeout;
        }

        public AuthenticationData GetAuthenticationData()
        {
            // With authentication switched off, a fresh random GUID serves as the session id and
            // no cookie is attached.
            if (!serverConfiguration.AuthenticationRequired)
            {
                return new AuthenticationData(Guid.NewGuid().ToString(), null);
            }

            try
            {
                // Redirects are disabled so a 302 reply stays visible; the status check below
                // depends on seeing it rather than following it.
                var webClient = new HttpWebClient
                {
                    Timeout = timeout,
                    Proxy = proxy,
                    AllowAutoRedirect = false
                };

                Trace.WriteLine(string.Format("NolWebClient timeout value = {0}", webClient.Timeout));

                // Cookies already known for the authentication URL are sent when the returned
                // string is non-empty, so an existing session may be reused.
                var cookies = HttpWebClient.GetCookiesForUrl(serverConfiguration.AuthenticationUrl);
                if (cookies.Length > 0)
                {
                    webClient.Headers.Add("Cookie", cookies);
                }

                try
                {
                    webClient.DownloadString(serverConfiguration.AuthenticationUrl);
                }
                catch (Exception e)
                {
                    WebExceptionStatus status = WebExceptionStatus.UnknownError;
                    // Only web failures get the probe request. If the probe also fails, an
                    // InvalidOperationException is thrown, which the outer WebException handler
                    // does not catch, so no maintenance check happens. If the probe succeeds, the
                    // original status is kept.
                    if (e is WebException)
                    {
                        try
                        {
                            /* Try to connect to some external site to check if there is
                             * a proxy authentication issue */
                            webClient.DownloadString("http://www.nokia.com/");
                        }
                        catch
                        {
                            throw new InvalidOperationException(string.Format("Second call failed. {0}", e.Message), e);
                        }

                        status = ((WebException)e).Status;
                    }

                    // This WebException is caught by the outer handler, so the maintenance check
                    // and error mapping still apply; non-web failures carry UnknownError and no
                    // response.
                    throw new WebException(string.Format("First call to FiRe failed. {0}", e.Message), e, status, e is WebException ? ((WebException)e).Response : null);
                }

                Cookie formCredCookie = null;

                if (HttpStatusCode.Found == webClient.Response.StatusCode)
                {
                    string authUrl = webClient.Response.Headers.Get("Location");
                    if (authUrl == null)
                    {
                        throw new WebException("Location field not found in FiRe response.");
                    }

                    int validationIndex = authUrl.IndexOf(".fcc", StringComparison.OrdinalIgnoreCase);
                    if (validationIndex > 0)
                    {
                        authUrl = authUrl.Substring(0, validationIndex + 4);
                    }

                    var ssoWebClient = new HttpWebClient
                    {
                        Timeout = timeout,
                        Proxy = proxy,
                        AllowAutoRedirect = false
                    };

                    Trace.WriteLine(string.Format("SsoWebClient timeout value = {0}", ssoWebClient.Timeout));

                    Uri url = new Uri(serverConfiguration.AuthenticationUrl);

                    var postData = new NameValueCollection
                    {
                        {"USER", userName},
                        {"PASSWORD", password},
                        {"TARGET", url.PathAndQuery}
                    };
                    try
                    {
                        ssoWebClient.UploadValues(authUrl, "POST", postData);
                    }
                    catch (Exception ex)
                    {
                        // Any failure of the POST, network errors included, becomes an
                        // AuthenticationException, which bypasses the outer WebException handler.
                        throw new AuthenticationException("Could not authenticate with the provided credentials.", ex);
                    }

                    // The login form may answer with either 302 or 200; any other status is
                    // treated as a protocol error.
                    if (HttpStatusCode.Found != ssoWebClient.Response.StatusCode && HttpStatusCode.OK != ssoWebClient.Response.StatusCode)
                    {
                        throw new WebException(string.Format("NOL returned wrong status code ({0:D} {0}).", ssoWebClient.Response.StatusCode), null, WebExceptionStatus.UnknownError, ssoWebClient.Response);
                    }

                    // FORMCRED is preferred and SMSESSION is the fallback; a response with neither
                    // means the credentials were not accepted.
                    var cookie = ssoWebClient.GetResponseCookie("FORMCRED");
                    if (null == cookie)
                    {
                        cookie = ssoWebClient.GetResponseCookie("SMSESSION");
                        if (null == cookie)
                        {
                            throw new AuthenticationException("Could not authenticate with the provided credentials.");
                        }
                    }

                    // The login cookie is added to the first client, and the authentication URL is
                    // requested again; being redirected a second time means the login did not
                    // take.
                    webClient.AddRequestCookie(cookie);
                    try
                    {
                        webClient.DownloadString(serverConfiguration.AuthenticationUrl);
                    }
                    catch (Exception ex)
                    {
                        throw new WebException("Second call to NOL failed.", ex);
                    }

                    if (HttpStatusCode.Found == webClient.Response.StatusCode)
                    {
                        throw new UnauthorizedAccessException("Could not authenticate with the provided credentials.");
                    }

                    if (HttpStatusCode.OK == webClient.Response.StatusCode)
                    {
                        // The SMSESSION cookie from this response, not the one posted, is what
                        // gets returned with the session id.
                        formCredCookie = webClient.Response.Cookies["SMSESSION"];
                        if (null == formCredCookie)
                        {
                            throw new WebException("No SMSESSION cookie.");
                        }
                    }
                    else
                    {
                        throw new WebException(string.Format("Second call to NOL returned wrong status code ({0:D} {0}).", webClient.Response.StatusCode), null, WebExceptionStatus.UnknownError, webClient.Response);
                    }
                }

                // Reached directly when the first request was not redirected, and after a
                // successful login, where the status is already 200.
                if (HttpStatusCode.OK != webClient.Response.StatusCode)
                {
                    throw new WebException(string.Format("NOL returned wrong status code ({0:D} {0}).", webClient.Response.StatusCode), null, WebExceptionStatus.UnknownError, webClient.Response);
                }

                var containsJSessionId = webClient.Response.Cookies;
                if (containsJSessionId == null)
                {
                    throw new AuthenticationException("Could not authenticate with the provided credentials.");
                }

                // A JSESSIONID scoped to the fixed domain in the comparison wins; the first such
                // cookie is returned.
                for (int i = 0; i < containsJSessionId.Count; i++)
                {
                    if (containsJSessionId[i].Name.Equals("JSESSIONID") && containsJSessionId[i].Domain.Equals(".nokia.com", StringComparison.OrdinalIgnoreCase))
                    {
                        return new AuthenticationData(containsJSessionId[i].Value, formCredCookie);
                    }
                }

                // Otherwise any cookie named JSESSIONID is accepted, found by name through the
                // collection indexer.
                Cookie jsessionID = webClient.Response.Cookies["JSESSIONID"];
                if (null == jsessionID)
                {
                    throw new AuthenticationException("Could not authenticate with the provided credentials.");
                }

                return new AuthenticationData(jsessionID.Value, formCredCookie);
            }
            catch (WebException ex)
            {
                // Maintenance takes precedence over every other interpretation of the web failure.
                DateTime maintenanceStart, maintenanceEnd;
                if (IsUnderScheduledMaintenance(out maintenanceStart, out maintenanceEnd))
                {
                    throw new MaintenanceBreakException("FiRe is currently under scheduled maintenance.", maintenanceStart, maintenanceEnd);
                }

                var wrappedException = GetWrappedException(ex);
                // ReferenceEquals shows whether a new exception was built; if not, the bare
                // rethrow keeps the original stack trace.
                if (!ReferenceEquals(ex, wrappedException))
                {
                    throw wrappedException;
                }

                throw;
            }
        }

        /// <summary>
        /// Maps TLS trust failures to TrustException and HTTP 407 responses to
        /// ProxyAuthenticationException, returning the same instance in every other case.
        /// </summary>
        private static Exception GetWrappedException(WebException ex)
        {
            if (ex.Status == WebExceptionStatus.TrustFailure)
            {
                return new TrustException(
                    "Could not establish trust relationship for the SSL/TLS secure channel.", ex, ex.Response);
            }

            var response = ex.Response as HttpWebResponse;
            if (response != null && response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
            {
                return new ProxyAuthenticationException("Proxy authentication failed.", ex, ex.Response);
            }

            return ex;
        }

        /// <param name="maintenanceStartDateAndTime">start of maintenance in UTC</param>
        /// <param name="maintenanceEndDateAndTime">end of maintenance in UTC</param>
        private bool IsUnderScheduledMaintenance(out DateTime maintenanceStartDateAndTime, out DateTime maintenanceEndDateAndTime)
        {
            maintenanceStartDateAndTime = DateTime.MinValue;
            maintenanceEndDateAndTime = DateTime.MinValue;

            try
            {
                string tempDir = Path.GetTempPath();
                string tempFile = Path.Combine(tempDir, "maintenancebreak.xml");

                using (WebClient client = new WebClient())
                {
                    string url = serverConfiguration.ServiceBreakNotificationUrl;
                    client.DownloadFile(url, tempFile);
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, the document cannot resolve external DTDs or entities while
                // loading.
                doc.XmlResolver = null;
                doc.Load(tempFile);

                string start = doc.SelectSingleNode("/Notification/MaintenanceBreak/@start").Value;
                string end = doc.SelectSingleNode("/Notification/MaintenanceBreak/@end").Value;

                // DateTime.Parse uses the current culture, and values without an offset are taken
                // as local time to match DateTime.Now.
                DateTime startDate = DateTime.Parse(start);
                DateTime endDate = DateTime.Parse(end);
                DateTime now = DateTime.Now;

                bool maintenance = DateTime.Compare(now, startDate) >= 0 && DateTime.Compare(now, endDate) <= 0;

                // The out values become UTC only when maintenance is active; otherwise they stay
                // DateTime.MinValue.
                if (maintenance)
                {
                    maintenanceStartDateAndTime = startDate.ToUniversalTime();
                    maintenanceEndDateAndTime = endDate.ToUniversalTime();
                }

                return maintenance;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
