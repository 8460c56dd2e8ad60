/*
 * Sends WebRequests either directly or through a chain of filters taken from a
 * RequestFilterContainer. Both the response path and the request-stream path wrap the core call in
 * every filter enumerated for the request. Both core calls tie a cancellation token to aborting
 * the request. The container is created lazily, so until a filter is added or Filters is read,
 * requests go straight to the core methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
	internal sealed class WebRequestHandler : IWebRequestHandler, IRequestFilterContainer
	{
		private RequestFilterContainer filterContainer;

		public RequestFilterContainer Filters
		{
			// Reading this property creates an empty container, after which requests take the
			// chain path even with no filters.
			get { return (filterContainer ?? (filterContainer = new RequestFilterContainer())); }
			set { filterContainer = value; }
		}

		public WebResponse GetResponse(WebRequest request, bool used, CancellationToken cancellationToken)
		{
			// Tests the field, not the property, so sending a request never creates a container.
			if (filterContainer == null) {
				return GetResponseCore(request, cancellationToken);
			}
			else {
				IEnumerable<IWebRequestFilter> enumeratedFilters = filterContainer.EnumerateFilters(request);
				Func<WebRequest, CancellationToken, WebResponse> responseHandler = ComposeGetResponseChain(enumeratedFilters, used);
				return responseHandler(request, cancellationToken);
			}
		}

		public Stream GetRequestStream(WebRequest request, CancellationToken cancellationToken)
		{
			if (filterContainer == null) {
				return GetRequestStreamCore(request, cancellationToken);
			}
			else {
				IEnumerable<IWebRequestFilter> enumeratedFilters = filterContainer.EnumerateFilters(request);
				Func<WebRequest, CancellationToken, Stream> requestStreamHandler = ComposeGetResponseChain2(enumeratedFilters);
				return requestStreamHandler(request, cancellationToken);
			}
		}

		IDisposable IRequestFilterContainer.AddFilter(IWebRequestFilter filter)
		{
			return Filters.AddFilter(filter);
		}

		IEnumerable<IWebRequestFilter> IRequestFilterContainer.EnumerateFilters()
		{
			if (filterContainer == null) {
				return Enumerable.Empty<IWebRequestFilter>();
			}
			else {
				return Filters.EnumerateFilters();
			}
		}

		/// <summary>
		/// Each filter wraps the handler built so far, so the last filter enumerated is outermost
		/// and runs first. For filters A then B, a call runs B, which may call A, which may call
		/// GetResponseCore. The used flag is passed unchanged to every filter.
		/// </summary>
		private Func<WebRequest, CancellationToken, WebResponse> ComposeGetResponseChain(IEnumerable<IWebRequestFilter> filters, bool used)
		{
			var handler = new Func<WebRequest, CancellationToken, WebResponse>(GetResponseCore);

			foreach (IWebRequestFilter requestFilter in filters) {
				// Copies into loop-local variables so each lambda captures its own filter and next
				// handler.
				Func<WebRequest, CancellationToken, WebResponse> cachedNext = handler;
				IWebRequestFilter cachedFilter = requestFilter;
				handler = (request, token) => cachedFilter.ProcessRequest(request, used, token, cachedNext);
			}

			return handler;
		}

		private Func<WebRequest, CancellationToken, Stream> ComposeGetResponseChain2(IEnumerable<IWebRequestFilter> filters)
		{
			var handler = new Func<WebRequest, CancellationToken, Stream>(GetRequestStreamCore);

			foreach (IWebRequestFilter requestFilter in filters) {
				Func<WebRequest, CancellationToken, Stream> cachedNext = handler;
				IWebRequestFilter cachedFilter = requestFilter;
				handler = (request, token) => cachedFilter.ProcessRequest2(request, token, cachedNext);
			}

			return handler;
		}

		private WebResponse GetResponseCore(WebRequest request, CancellationToken cancellationToken)
		{
			IDisposable cancellationRegistration = null;
			if (cancellationToken.CanBeCanceled) {
				// Cancelling the token aborts the request, which unblocks the synchronous
				// GetResponse call.
				cancellationRegistration = cancellationToken.Register(request.Abort);
			}

			try {
				return request.GetResponse();
			}
			catch (WebException exception) {
				// An abort surfaces as a WebException with RequestCanceled status. It becomes an
				// OperationCanceledException only when a registration exists; other web errors are
				// rethrown unchanged.
				if (cancellationRegistration != null && exception.Status == WebExceptionStatus.RequestCanceled) {
					throw new OperationCanceledException(cancellationToken);
				}
				throw;
			}
			finally {
				// The registration is released on every path so a later cancellation does not
				// abort a finished request.
				if (cancellationRegistration != null) {
					cancellationRegistration.Dispose();
				}
			}
		}

		/// <summary>
		/// Same cancellation handling as GetResponseCore, applied to opening the request body
		/// stream.
		/// </summary>
		private Stream GetRequestStreamCore(WebRequest request, CancellationToken cancellationToken)
		{
			IDisposable cancellationRegistration = null;
			if (cancellationToken.CanBeCanceled) {
				cancellationRegistration = cancellationToken.Register(request.Abort);
			}

			try {
				return request.GetRequestStream();
			}
			catch (WebException exception) {
				if (cancellationRegistration != null && exception.Status == WebExceptionStatus.RequestCanceled) {
					throw new OperationCanceledException(cancellationToken);
				}
				throw;
			}
			finally {
				if (cancellationRegistration != null) {
					cancellationRegistration.Dispose();
				}
			}
		}
	}
}
