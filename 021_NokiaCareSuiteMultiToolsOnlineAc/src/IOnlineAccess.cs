/*
 * Declares the contract for looking up a product's latest variant online and exposing the
 * application network mode.
 */
using System.Collections.Generic;
using Nokia.CareSuite.Net;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.MultiTools.OnlineAccess
{
    public interface IOnlineAccess
    {
        IApplicationNetworkMode ApplicationNetworkMode { get; }
        string GetLatestVariantPackageInfo(string productCode);
        IEnumerable<File4> GetLatestVariant(string productCode);
    }
}
