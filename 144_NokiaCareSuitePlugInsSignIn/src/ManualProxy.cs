/*
 * Declares a delegate that returns an IWebProxy when invoked.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System.Net;

    internal delegate IWebProxy WebProxyProvider();
}
