/*
 * Wraps web request calls in a chain: each method gets the request, a cancellation token and a
 * next delegate that continues the chain, either to fetch a response or to open a request stream.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal interface IWebRequestFilter
    {
        WebResponse ProcessRequest(WebRequest request, bool requestStreamUsed, CancellationToken cancellationToken, Func<WebRequest, CancellationToken, WebResponse> next);
        Stream ProcessRequest2(WebRequest request, CancellationToken cancellationToken, Func<WebRequest, CancellationToken, Stream> next);
    }
}
