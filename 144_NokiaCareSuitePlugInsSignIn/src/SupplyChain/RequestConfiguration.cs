/*
 * A filter that runs a caller-supplied action on a request before passing it to the next step in
 * the chain. The response path skips the action once the request stream has been used, while the
 * request-stream path always applies it. Together, headers and proxy are set before any body is
 * written and are not set again afterwards.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Represents a <see cref="IWebRequestFilter" /> implementation that changes request
    /// configuration.
    /// </summary>
    internal sealed class RequestConfiguration : IWebRequestFilter
    {
        /// <summary>
        /// Never null: the constructor goes through SetConfigurator, which rejects null.
        /// </summary>
        private Action<WebRequest> action;

        /// <summary>
        /// Creates a new instance of the <see cref="RequestConfiguration" /> type.
        /// </summary>
        /// <param name="configurator">
        /// A <see cref="Action{T}" /> delegate that receives the
        /// <see cref="WebRequest" /> and is used to change the request configuration.
        /// </param>
        public RequestConfiguration(Action<WebRequest> configurator)
        {
            this.SetConfigurator(configurator);
        }
        #region IWebRequestFilter Members

        /// <summary>
        /// Process the web request applying the configuration.
        /// </summary>
        /// <param name="request">
        /// A <see cref="WebRequest" /> to configure.
        /// </param>
        /// <param name="used">
        /// Whether the request stream was already used; the configuration is applied only when it was not.
        /// </param>
        /// <param name="cancellationToken">
        /// The request cancellation token.
        /// </param>
        /// <param name="next">
        /// The next <see cref="Func{T1,T2,TResult}" /> that will be used to process the
        /// request.
        /// </param>
        /// <returns>
        /// The <see cref="WebResponse" /> for this <see cref="WebRequest" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="request" /> is <c>null</c>.
        /// -or-
        /// <paramref name="next" /> is <c>null</c>.
        /// </exception>
        public WebResponse ProcessRequest(WebRequest request, bool used, CancellationToken cancellationToken, Func<WebRequest, CancellationToken, WebResponse> next)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            if (next == null)
            {
                throw new ArgumentNullException("next");
            }

            // Example: for a POST whose body was written, ApiRequest passes used as true, so
            // headers set earlier are left alone. HttpWebRequest refuses header changes once
            // writing has started.
            if (!used)
            {
                action.Invoke(request);
            }

            return next(request, cancellationToken);
        }

        public Stream ProcessRequest2(WebRequest request, CancellationToken cancellationToken, Func<WebRequest, CancellationToken, Stream> next)
        {
            // This is the request-stream path, reached before any body is written, so the action
            // is always applied here.
            action.Invoke(request);

            return next(request, cancellationToken);
        }

        /// <summary>
        /// Changes the configurator used by this instance.
        /// </summary>
        /// <param name="configurator">
        /// The new <see cref="Action{T}" /> that receives the
        /// <see cref="WebRequest" /> and is used to change the
        /// request configuration.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="configurator" /> is <c>null</c>.
        /// </exception>
        public void SetConfigurator(Action<WebRequest> configurator)
        {
            if (configurator == null)
            {
                throw new ArgumentNullException("configurator");
            }

            // Replacing the action affects every later request that passes through this filter.
            this.action = configurator;
        }

        #endregion
    }
}
