/*
 * Extension methods that register filters on a WebRequestHandler, each limited by a predicate on
 * the request. The For methods return a builder that stores the handler and a predicate. The Add
 * methods create a RequestConfiguration, register it through that builder and return the builder,
 * so calls can be chained.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain.Fluent
{
    using System;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Provides a fluent interface for configuring <see cref="WebRequestHandler" />
    /// instances.
    /// </summary>
    internal static class FluentServices
    {
        internal sealed class RequestFilterContainerBuilder : IRequestFilterContainer
        {
            private readonly WebRequestHandler handler;
            private readonly Predicate<WebRequest> predicate;

            public RequestFilterContainerBuilder(WebRequestHandler handler, Predicate<WebRequest> predicate)
            {
                if (handler == null)
                {
                    throw new ArgumentNullException("handler");
                }

                this.handler = handler;
                this.predicate = predicate;
            }

            public IDisposable AddFilter(IWebRequestFilter filter)
            {
                return this.handler.Filters.AddFilter(filter, this.predicate);
            }

            public System.Collections.Generic.IEnumerable<IWebRequestFilter> EnumerateFilters()
            {
                // Returns every filter of the handler, not only those registered with this
                // builder's predicate.
                return ((IRequestFilterContainer)this.handler).EnumerateFilters();
            }
        }

        public static IRequestFilterContainer ForHeartbeatRequests(
            this WebRequestHandler handler)
        {
            // Matches any path containing /status/, for example /api/status/app, regardless of
            // case.
            return handler.ForRequestsMatching(request => request.RequestUri.AbsolutePath.IndexOf("/status/", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public static IRequestFilterContainer ForResetPasswordRequests(
            this WebRequestHandler handler)
        {
            // The path must end with the slash: /resetpassword/ matches, but /resetpassword does
            // not.
            return handler.ForRequestsMatching(request => request.RequestUri.AbsolutePath.EndsWith("/resetpassword/", StringComparison.OrdinalIgnoreCase));
        }

        public static IRequestFilterContainer ForSetPasswordRequests(
            this WebRequestHandler handler)
        {
            return handler.ForRequestsMatching(request => request.RequestUri.AbsolutePath.EndsWith("/setpassword/", StringComparison.OrdinalIgnoreCase));
        }

        public static IRequestFilterContainer ForRequestsMatching(
            this WebRequestHandler @this, Predicate<WebRequest> predicate)
        {
            return new RequestFilterContainerBuilder(@this, predicate);
        }

        public static IRequestFilterContainer AddBasicAuthentication(
            this IRequestFilterContainer @this, NetworkCredential credential)
        {
            // The header is built from the credential's current values each time the filter runs.
            // For example, user a with password b gives Basic YTpi. Encoding.ASCII turns non-ASCII
            // characters into question marks before encoding.
            var rc = new RequestConfiguration(
                r => r.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(credential.UserName + ":" + credential.Password)));

            @this.AddFilter(rc);

            return @this;
        }

        public static IRequestFilterContainer AddRequestConfiguration(this IRequestFilterContainer @this, Action<WebRequest> configurator)
        {
            RequestConfiguration requestConfiguration = new RequestConfiguration(configurator);

            @this.AddFilter(requestConfiguration);

            return @this;
        }
    }
}
