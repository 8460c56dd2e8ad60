/*
 * Performs web requests with cancellation: it fetches a response, given whether the request stream
 * was used, or opens the request stream.
 */
using System.IO;
using System.Net;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal interface IWebRequestHandler
    {
        WebResponse GetResponse(WebRequest request, bool requestStreamUsed, CancellationToken cancellationToken);
        Stream GetRequestStream(WebRequest request, CancellationToken cancellationToken);
    }
}
