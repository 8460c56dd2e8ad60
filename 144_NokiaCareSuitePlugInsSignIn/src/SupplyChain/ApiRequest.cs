/*
 * Wraps one WebRequest and sends it through an IWebRequestHandler, which runs the registered
 * filters. A cancelled transfer surfaces as OperationCanceledException. An HTTP error status that
 * carries a response is returned as an ordinary ApiResponse, so the caller can read the status
 * document.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;

    internal sealed class ApiRequest
    {
        private readonly WebRequest request;
        private readonly IWebRequestHandler requestHandler;

        /// <summary>
        /// Set once the request stream is obtained, and passed to the handler on GetResponse.
        /// Configuration filters then leave alone a request whose body has already been written.
        /// </summary>
        private bool streamUsed;

        public ApiRequest(Uri requestUrl, IWebRequestHandler requestHandler)
        {
            if (requestHandler == null)
            {
                throw new ArgumentNullException("requestHandler");
            }

            this.request = WebRequest.Create(requestUrl);
            this.requestHandler = requestHandler;
        }

        public WebRequest Request
        {
            get { return this.request; }
        }

        public ApiResponse GetResponse(CancellationToken cancellationToken)
        {
            try
            {
                WebResponse response = this.requestHandler.GetResponse(this.request, this.streamUsed, cancellationToken);
                return new ApiResponse(response);
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new OperationCanceledException(cancellationToken);
                }

                // Example: a 400 reply with a body comes back as an ApiResponse, while a timeout
                // or a name-resolution failure is rethrown unchanged.
                if (e.Status != WebExceptionStatus.ProtocolError || e.Response == null)
                {
                    throw;
                }

                return new ApiResponse(e.Response);
            }
        }

        public Stream GetRequestStream(CancellationToken cancellationToken)
        {
            try
            {
                var stream = this.requestHandler.GetRequestStream(this.request, cancellationToken);
                // Set only after the stream was obtained without error.
                streamUsed = true;
                return stream;
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new OperationCanceledException(cancellationToken);
                }

                throw;
            }
        }
    }
}
