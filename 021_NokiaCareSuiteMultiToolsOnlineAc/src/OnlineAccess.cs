/*
 * Looks up the newest variant of a product in a FiRe repository, creating a new repository client
 * per call and reading only the first variant returned. The network mode is stored and exposed
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.MultiTools.OnlineAccess
{
    public class OnlineAccess : IOnlineAccess
    {
        readonly IFiRe fiRe;
        IApplicationNetworkMode applicationNetworkMode;

        public OnlineAccess(IFiRe fiRe, IApplicationNetworkMode applicationNetworkMode)
        {
            this.fiRe = fiRe;
            this.applicationNetworkMode = applicationNetworkMode;
        }

        public IApplicationNetworkMode ApplicationNetworkMode
        {
            get { return applicationNetworkMode; }
        }

        public string GetLatestVariantPackageInfo(string productCode)
        {
            var repositoryClient = fiRe.CreateRepositoryClient();
            var variants = repositoryClient.GetListOfAllLatestVariants(string.Empty, productCode, SwVersionInclusion.LatestSwVersion, null, FileListInclusion.VplOnly);
            // Yields the first file name ending in .vpl (case-sensitive), or null when the first
            // variant has none.
            return variants[0].Files.Where(f => f.FileName.EndsWith(".vpl")).Select(f => f.FileName).FirstOrDefault();
        }

        /// <summary>
        /// Explicit implementation, so callers reach it only through an IOnlineAccess reference;
        /// returns every file of the first variant.
        /// </summary>
        IEnumerable<File4> IOnlineAccess.GetLatestVariant(string productCode)
        {
            var repositoryClient = fiRe.CreateRepositoryClient();
            var variants = repositoryClient.GetListOfAllLatestVariants(string.Empty, productCode, SwVersionInclusion.LatestSwVersion, null, FileListInclusion.AllFiles);
            return variants[0].Files;
        }
    }
}
