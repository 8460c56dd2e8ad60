/*
 * Maps a selected-proxy setting to an IWebProxy: the system proxy, no proxy at all, or a manually
 * configured host with its own credentials.
 */
using System;
using System.Net;
using Nokia.CareSuite.Net.SelectedProxy;

namespace Nokia.CareSuite.PlugIns.SignIn.Extensions
{
    internal static class ProxyExtensions
    {
        public static IWebProxy ToWebProxy(this IProxy @this)
        {
            switch (@this.ProxyType)
            {
                case ProxyType.System:
                {
                        return WebRequest.GetSystemWebProxy();
                }
                case ProxyType.None:
                {
                        // The None setting yields null rather than a proxy object, so callers must
                        // accept a null IWebProxy.
                        return null;
                }
                case ProxyType.Manual:
                {
                        ManualProxy manualProxy = @this as ManualProxy;
                        // A Manual type that is not a ManualProxy instance is rejected instead of
                        // being treated as no proxy.
                        if (manualProxy == null) throw new InvalidOperationException("Invalid manual proxy");
                        // Default credentials are switched off and the stored user name and
                        // password are always attached, even when they are empty.
                        return new WebProxy(manualProxy.Address, manualProxy.Port)
                        {
                            UseDefaultCredentials = false,
                            Credentials = new NetworkCredential(manualProxy.UserName, manualProxy.Password)
                        };
                }
                default:
                {
                        throw new NotSupportedException("Proxy type not supported");
                }
            }
        }
    }
}
