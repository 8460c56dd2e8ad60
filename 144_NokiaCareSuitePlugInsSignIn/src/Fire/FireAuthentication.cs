/*
 * Signs a user in to the FiRe service in the background. ExecuteAsync starts a task that builds
 * server access properties from the credentials, the selected proxy and the user group's server
 * configuration. It then asks the library's authentication client for session data and converts
 * the result to FireAuthenticationData. An exception from the client faults the returned task, and
 * the caller sees it as the AggregateException that FireAuthenticationErrorHelper reads.
 */
using System.Net;
using System.Threading.Tasks;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.SignIn.Extensions;
using Nokia.CareSuite.PlugIns.SignIn.Internals;
using Nokia.FiRe;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.PlugIns.SignIn.Fire
{
    internal class FireAuthentication
    {
        private readonly ISelectedProxy selectedProxy;

        public FireAuthentication(ISelectedProxy selectedProxy)
        {
            this.selectedProxy = selectedProxy;
        }

        public Task<FireAuthenticationData> ExecuteAsync(NetworkCredential credentials, UserGroup userGroup)
        {
            return Task<FireAuthenticationData>.Factory.StartNew(() => GetFireAuthentication(credentials, userGroup));
        }

        private FireAuthenticationData GetFireAuthentication(NetworkCredential credentials, UserGroup userGroup)
        {
            // The name reads 10000 as milliseconds, which is ten seconds; the value goes to the
            // client constructor together with the access properties.
            const int tenSeconds = 10000;
            var serverAccessProperties = new ServerAccessProperties
                {
                    UserName = credentials.UserName, 
                    Password = credentials.Password, 
                    Proxy = selectedProxy.Proxy.ToWebProxy(), 
                    ServerConfiguration = userGroup.ToServerConfiguration()
                };

            var authenticationClient = new Nokia.FiRe.Authentication.AuthenticationClient(serverAccessProperties, tenSeconds);
            var authenticationData = authenticationClient.GetAuthenticationData();

            return authenticationData.ToFireAuthenticationData();
        }
    }
}
