/*
 * Wraps the repository client so that every call retries with fresh credentials when the server
 * denies access. Each synchronous override passes a lambda for the matching base method to
 * InvokeBaseMethod. On an UnauthorizedAccessException, InvokeBaseMethod rebuilds the access
 * properties from the current manager configuration, fetches new authentication data and tries
 * again, for at most three attempts. Each asynchronous override runs the synchronous base method
 * inside a started task through the same helper, so both paths share the retry logic. The only
 * shared mutable state is the base AccessProperties, and it is replaced under a private lock.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.FiRe.Authentication;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.PlugIns.FiRe
{
    /// <summary>
    /// Repository client whose calls renew their authentication on demand. The constructor leaves
    /// AccessProperties unset, so the creator must assign them before the first call, as
    /// CreateRepositoryClient does right after construction.
    /// </summary>
    public class InternalRepositoryClient : RepositoryClient
    {
        /// <summary>
        /// Source of the current configuration, read again on every credential refresh so that
        /// changed authentication data is picked up.
        /// </summary>
        private readonly IFiReManager fiReManager;
        /// <summary>
        /// Turns a manager configuration into server access properties, both at creation and on
        /// each refresh.
        /// </summary>
        private readonly IFiReConverter fiReConverter;
        /// <summary>
        /// Serializes credential refreshes so that concurrent failing calls, such as several async
        /// tasks, never build and assign properties at the same time. Each failing call still
        /// performs its own refresh in turn.
        /// </summary>
        private readonly object accessPropertiesLock = new object();

        /// <summary>
        /// Only stores the collaborators and contacts no server, so construction cannot fail on
        /// authentication.
        /// </summary>
        public InternalRepositoryClient(IFiReManager fiReManager, IFiReConverter fiReConverter)
        {
            this.fiReManager = fiReManager;
            this.fiReConverter = fiReConverter;
        }

        #region Sychronous Method Overrides

        /// <summary>
        /// Each synchronous override has the same shape: the base call is captured in a lambda, so
        /// InvokeBaseMethod can run it again after refreshing credentials, with the same arguments
        /// each time.
        /// </summary>
        public override InstallPacket GetInstallPacket(long packetId)
        {
            return InvokeBaseMethod(() => base.GetInstallPacket(packetId));
        }

        public override ReadOnlyCollection<long> GetInstallPacketList(int applicationId)
        {
            return InvokeBaseMethod(() => base.GetInstallPacketList(applicationId));
        }

        /// <summary>
        /// The arguments are captured by the lambda, so a retry sends exactly the same query as the
        /// first attempt.
        /// </summary>
        public override ReadOnlyCollection<Variant5> GetListOfAllLatestVariants(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList)
        {
            return InvokeBaseMethod(() => base.GetListOfAllLatestVariants(productType, productCode, includeAllSwVersions, certificateInfo, includeFileList));
        }

        public override ReadOnlyCollection<Variant6> GetListOfAllLatestVariants2(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList)
        {
            return InvokeBaseMethod(() => base.GetListOfAllLatestVariants2(productType, productCode, includeAllSwVersions, certificateInfo, includeFileList));
        }

        public override ReadOnlyCollection<string> GetListOfAllProductCodes(string productType)
        {
            return InvokeBaseMethod(() => base.GetListOfAllProductCodes(productType));
        }

        public override ReadOnlyCollection<string> GetListOfAllSoftwareVersions(string productType)
        {
            return InvokeBaseMethod(() => base.GetListOfAllSoftwareVersions(productType));
        }

        public override ReadOnlyCollection<Variant4> GetListOfAllVariants(string productType, string softwareVersion, string certificateInfo)
        {
            return InvokeBaseMethod(() => base.GetListOfAllVariants(productType, softwareVersion, certificateInfo));
        }

        public override ReadOnlyCollection<string> GetListOfProductCodes(string productType, string softwareVersion)
        {
            return InvokeBaseMethod(() => base.GetListOfProductCodes(productType, softwareVersion));
        }

        public override ReadOnlyCollection<string> GetListOfSoftwareVersions(string productCode, string productType)
        {
            return InvokeBaseMethod(() => base.GetListOfSoftwareVersions(productCode, productType));
        }

        public override ReadOnlyCollection<VariantPackageVersion> GetListOfSoftwareVersionsWithVariants(string productCode, string productType, string certificateInfo)
        {
            return InvokeBaseMethod(() => base.GetListOfSoftwareVersionsWithVariants(productCode, productType, certificateInfo));
        }

        public override ReadOnlyCollection<File> GetProductConfigFileList(string productType)
        {
            return InvokeBaseMethod(() => base.GetProductConfigFileList(productType));
        }

        public override ReadOnlyCollection<File5> GetProductConfigFileList5(string productType, int fileTypeFilter)
        {
            return InvokeBaseMethod(() => base.GetProductConfigFileList5(productType, fileTypeFilter));
        }

        public override ReadOnlyCollection<Product> GetProductList(string productType)
        {
            return InvokeBaseMethod(() => base.GetProductList(productType));
        }

        public override ReadOnlyCollection<Release> GetReleasesForProduct(long productId)
        {
            return InvokeBaseMethod(() => base.GetReleasesForProduct(productId));
        }

        public override ReadOnlyCollection<Variant> GetReleaseVariants(long releaseId)
        {
            return InvokeBaseMethod(() => base.GetReleaseVariants(releaseId));
        }

        /// <summary>
        /// The lookups below differ only in how many identifying strings they pass on, and each is
        /// retried the same way.
        /// </summary>
        public override Variant GetVariant(string productCode)
        {
            return InvokeBaseMethod(() => base.GetVariant(productCode));
        }

        public override Variant GetVariant2(string productCode, string productType)
        {
            return InvokeBaseMethod(() => base.GetVariant2(productCode, productType));
        }

        public override Variant GetVariant3(string productCode, string productType, string softwareVersion)
        {
            return InvokeBaseMethod(() => base.GetVariant3(productCode, productType, softwareVersion));
        }

        public override Variant4 GetVariant4(string productCode, string productType, string softwareVersion, string certificateInfo)
        {
            return InvokeBaseMethod(() => base.GetVariant4(productCode, productType, softwareVersion, certificateInfo));
        }

        public override Variant6 GetVariant5(string productCode, string productType, string softwareVersion, string variantVersion, string certificateInfo)
        {
            return InvokeBaseMethod(() => base.GetVariant5(productCode, productType, softwareVersion, variantVersion, certificateInfo));
        }

        /// <summary>
        /// Status reports are retried like queries. After an access denial the same args object is
        /// sent again with the renewed credentials.
        /// </summary>
        public override ReportMessage3 ReportUpdateStatus3(ReportUpdateStatus3Parameters args)
        {
            return InvokeBaseMethod(() => base.ReportUpdateStatus3(args));
        }

        public override ReportMessage4 ReportUpdateStatus4(ReportUpdateStatus4Parameters args)
        {
            return InvokeBaseMethod(() => base.ReportUpdateStatus4(args));
        }

        #endregion

        #region Asynchronoues Method Overrides

        /// <summary>
        /// Each asynchronous override calls the synchronous base method inside a task rather than
        /// the base async overload. This keeps the retry loop in one place. A final access failure
        /// faults the returned task instead of being thrown to the caller.
        /// </summary>
        public override Task<InstallPacket> GetInstallPacketAsync(long packetId)
        {
            return InvokeBaseMethodAsync(() => base.GetInstallPacket(packetId));
        }

        public override Task<ReadOnlyCollection<long>> GetInstallPacketListAsync(int applicationId)
        {
            return InvokeBaseMethodAsync(() => base.GetInstallPacketList(applicationId));
        }

        /// <summary>
        /// Like every async override, this reuses the same base call as its synchronous twin, so
        /// both follow identical retry behaviour.
        /// </summary>
        public override Task<ReadOnlyCollection<Variant5>> GetListOfAllLatestVariantsAsync(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfAllLatestVariants(productType, productCode, includeAllSwVersions, certificateInfo, includeFileList));
        }

        public override Task<ReadOnlyCollection<Variant6>> GetListOfAllLatestVariants2Async(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfAllLatestVariants2(productType, productCode, includeAllSwVersions, certificateInfo, includeFileList));
        }

        public override Task<ReadOnlyCollection<string>> GetListOfAllProductCodesAsync(string productType)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfAllProductCodes(productType));
        }

        public override Task<ReadOnlyCollection<string>> GetListOfAllSoftwareVersionsAsync(string productType)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfAllSoftwareVersions(productType));
        }

        public override Task<ReadOnlyCollection<Variant4>> GetListOfAllVariantsAsync(string productType, string softwareVersion, string certificateInfo)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfAllVariants(productType, softwareVersion, certificateInfo));
        }

        public override Task<ReadOnlyCollection<string>> GetListOfProductCodesAsync(string productType, string softwareVersion)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfProductCodes(productType, softwareVersion));
        }

        public override Task<ReadOnlyCollection<string>> GetListOfSoftwareVersionsAsync(string productCode, string productType)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfSoftwareVersions(productCode, productType));
        }

        public override Task<ReadOnlyCollection<VariantPackageVersion>> GetListOfSoftwareVersionsWithVariantsAsync(string productCode, string productType, string certificateInfo)
        {
            return InvokeBaseMethodAsync(() => base.GetListOfSoftwareVersionsWithVariants(productCode, productType, certificateInfo));
        }

        public override Task<ReadOnlyCollection<File>> GetProductConfigFileListAsync(string productType)
        {
            return InvokeBaseMethodAsync(() => base.GetProductConfigFileList(productType));
        }

        public override Task<ReadOnlyCollection<File5>> GetProductConfigFileList5Async(string productType, int fileTypeFilter)
        {
            return InvokeBaseMethodAsync(() => base.GetProductConfigFileList5(productType, fileTypeFilter));
        }

        public override Task<ReadOnlyCollection<Product>> GetProductListAsync(string productType)
        {
            return InvokeBaseMethodAsync(() => base.GetProductList(productType));
        }

        public override Task<ReadOnlyCollection<Release>> GetReleasesForProductAsync(long productId)
        {
            return InvokeBaseMethodAsync(() => base.GetReleasesForProduct(productId));
        }

        public override Task<ReadOnlyCollection<Variant>> GetReleaseVariantsAsync(long releaseId)
        {
            return InvokeBaseMethodAsync(() => base.GetReleaseVariants(releaseId));
        }

        /// <summary>
        /// As in the synchronous variant lookups, only the number of forwarded strings changes
        /// between these overloads.
        /// </summary>
        public override Task<Variant> GetVariantAsync(string productCode)
        {
            return InvokeBaseMethodAsync(() => base.GetVariant(productCode));
        }

        public override Task<Variant> GetVariant2Async(string productCode, string productType)
        {
            return InvokeBaseMethodAsync(() => base.GetVariant2(productCode, productType));
        }

        public override Task<Variant> GetVariant3Async(string productCode, string productType, string softwareVersion)
        {
            return InvokeBaseMethodAsync(() => base.GetVariant3(productCode, productType, softwareVersion));
        }

        public override Task<Variant4> GetVariant4Async(string productCode, string productType, string softwareVersion, string certificateInfo)
        {
            return InvokeBaseMethodAsync(() => base.GetVariant4(productCode, productType, softwareVersion, certificateInfo));
        }

        public override Task<Variant6> GetVariant5Async(string productCode, string productType, string softwareVersion, string variantVersion, string certificateInfo)
        {
            return InvokeBaseMethodAsync(() => base.GetVariant5(productCode, productType, softwareVersion, variantVersion, certificateInfo));
        }

        /// <summary>
        /// Async status reports also go through the synchronous base call, so a report can be
        /// resent after a credential refresh.
        /// </summary>
        public override Task<ReportMessage3> ReportUpdateStatus3Async(ReportUpdateStatus3Parameters args)
        {
            return InvokeBaseMethodAsync(() => base.ReportUpdateStatus3(args));
        }

        public override Task<ReportMessage4> ReportUpdateStatus4Async(ReportUpdateStatus4Parameters args)
        {
            return InvokeBaseMethodAsync(() => base.ReportUpdateStatus4(args));
        }

        #endregion

        #region Private helper Methods

        /// <summary>
        /// Runs a base call and retries it after renewing credentials whenever it throws
        /// UnauthorizedAccessException. Any other exception passes straight through without a
        /// retry.
        /// </summary>
        private T InvokeBaseMethod<T>(Func<T> method)
        {
            // The counter is local to one invocation, so separate calls never share or exhaust
            // each other's retry budget.
            int numberOfTry = 0;
            while (true)
            {
                try
                {
                    // try to invoke the base method
                    return method.Invoke();
                }
                catch (UnauthorizedAccessException)
                {
                    // exceptiom - in case the access not permitted, try it 3 times
                    numberOfTry++;
                    // Trace: the first failure sets the counter to 1 and the second to 2, and each
                    // leads to a refresh and a retry. The third failure sets it to 3, which
                    // exceeds 2, so the error is rethrown after three attempts and two refreshes.
                    if (numberOfTry > 2)
                    {
                        // The bare throw rethrows the caught exception with its original stack
                        // trace, so the caller sees the server's own access failure.
                        throw;
                    }

                    // take the latest Care Suite authentication data
                    lock (accessPropertiesLock)
                    {
                        // The configuration is read on every refresh rather than cached, so
                        // credentials changed since creation are used on the next attempt.
                        FiReManagerConfiguration fiReManagerConfiguration = fiReManager.Configuration;
                        var accessProperties = fiReConverter.ToServerAccessProperties(fiReManagerConfiguration);
                        // The access properties just built are passed in as they stand, along with
                        // the fixed value 10000.
                        var authenticationClient = new AuthenticationClient(accessProperties, 10000);
                        // The properties are completed with authentication data before they are
                        // assigned. If fetching that data throws, the exception leaves the catch
                        // block and ends the loop without another attempt.
                        accessProperties.AuthenticationData = authenticationClient.GetAuthenticationData();
                        // Replaces the whole property object on the base client before the loop
                        // goes round, so the next attempt runs with the renewed credentials.
                        base.AccessProperties = accessProperties;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the retrying synchronous call in a task, so async callers get the same
        /// three-attempt behaviour.
        /// </summary>
        private Task<T> InvokeBaseMethodAsync<T>(Func<T> method)
        {
            // StartNew without an explicit scheduler uses the current task scheduler. The refresh
            // lock and the retry loop then run inside the task, not on the caller's thread.
            return Task<T>.Factory.StartNew(() => this.InvokeBaseMethod(method));
        }

        #endregion
    }
}
