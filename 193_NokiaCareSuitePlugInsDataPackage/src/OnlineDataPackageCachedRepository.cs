/*
 * Caches two online package-list queries for the current product type: one for the latest versions
 * and one for all versions. Each Get method starts a query through fiRe only when the product type
 * differs from the one remembered for that query. Otherwise it returns the same task, so repeated
 * and concurrent callers share one request. A faulted query resets its own remembered type so the
 * next call retries; Clear and network-mode changes reset both. A successful all-versions query
 * also fills the latest-versions cache when that cache holds the same product type or none.
 */
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.FiRe.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal class OnlineDataPackageCachedRepository : IOnlineDataPackageRepository
    {
        private readonly IFiRe fiRe;
        private readonly IApplicationNetworkMode applicationNetworkMode;

        private readonly Object syncRoot = new Object();
        /// <summary>
        /// Product type whose latest-versions query is cached; empty means nothing is cached.
        /// </summary>
        private String lastProductType = String.Empty;
        /// <summary>
        /// The same for the all-versions query, tracked separately so each cache can be reset on
        /// its own.
        /// </summary>
        private String allVariantsLastProductType = String.Empty;

        /// <summary>
        /// Placeholder canceled task. A first request for an empty product type receives it,
        /// because the empty type already matches lastProductType.
        /// </summary>
        private Tuple<String, Task<GetListOfDataPackagesResultInternal>> getLatestDataPackagesQuery =
            new Tuple<String, Task<GetListOfDataPackagesResultInternal>>(String.Empty,
            Task<GetListOfDataPackagesResultInternal>.Factory.CreateCanceled());
        private Tuple<String, Task<GetListOfDataPackagesResultInternal>> getAllDataPackagesQuery =
            new Tuple<String, Task<GetListOfDataPackagesResultInternal>>(String.Empty,
            Task<GetListOfDataPackagesResultInternal>.Factory.CreateCanceled());

        public OnlineDataPackageCachedRepository(IFiRe fiRe, IApplicationNetworkMode applicationNetworkMode)
        {
            if (fiRe == null)
            {
                throw new ArgumentNullException("fiRe");
            }

            if (applicationNetworkMode == null)
            {
                throw new ArgumentNullException("applicationNetworkMode");
            }

            this.fiRe = fiRe;
            this.applicationNetworkMode = applicationNetworkMode;
            // Changing the network mode drops both cached queries, so lists fetched under the
            // previous mode are not returned again.
            this.applicationNetworkMode.CurrentModeChanged += this.HandleApplicationNetworkModeChanged;
        }

        public Task<GetListOfDataPackagesResultInternal> GetListOfLatestDataPackagesAsync(String productType)
        {
            // The lock makes the compare, restart and return one step, so two callers asking for
            // the same new type start only one query.
            lock (this.syncRoot)
            {
                if (this.lastProductType != productType)
                {
                    this.lastProductType = productType;
                    this.UpdateGetLatestDataPackagesQuery(productType);
                }

                // Repository faults reach callers as a result whose Error is set, not as a faulted
                // task.
                return this.getLatestDataPackagesQuery.Item2;
            }
        }

        public Task<GetListOfDataPackagesResultInternal> GetListOfAllDataPackagesAsync(String productType)
        {
            lock (this.syncRoot)
            {
                if (this.allVariantsLastProductType != productType)
                {
                    this.allVariantsLastProductType = productType;
                    this.UpdateGetAllDataPackagesQuery(productType);
                }

                return this.getAllDataPackagesQuery.Item2;
            }
        }

        public void Clear()
        {
            lock (this.syncRoot)
            {
                this.lastProductType = String.Empty;
                this.allVariantsLastProductType = String.Empty;
            }
        }

        private Task<GetListOfDataPackagesResultInternal> GetListOfAllLatestVariantsAsyncInternal(String productType)
        {
            // Requests only the latest software version of each variant, with no file lists.
            return this.fiRe.CreateRepositoryClient().GetListOfAllLatestVariants2Async(productType, null,
                SwVersionInclusion.LatestSwVersion, null, FileListInclusion.None).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                    {
                        // Clearing the remembered type makes the next call retry instead of
                        // returning this failure again. The lock is needed because the
                        // continuation may run on another thread.
                        lock (this.syncRoot)
                        {
                            this.lastProductType = String.Empty;
                        }
                        return this.OnGetListOfDataPackagesFaulted(t, SourceMethod.GetLatestVariants);
                    }

                    // Uses the captured productType rather than lastProductType, so the list is
                    // tagged with the type it was requested for even if the cache has moved on.
                    IEnumerable<DataPackageInfo> dataPackages = this.CreateDataPackagesList(t.Result, productType);
                    return new GetListOfDataPackagesResultInternal(dataPackages, SourceMethod.GetLatestVariants, null);
                });
        }

        private Task<GetListOfDataPackagesResultInternal> GetListOfAllVariantsAsyncInternal(String productType)
        {
            return this.fiRe.CreateRepositoryClient().GetListOfAllLatestVariants2Async(productType, null,
                SwVersionInclusion.AllSwVersions, null, FileListInclusion.None).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                    {
                        lock (this.syncRoot)
                        {
                            // Same retry reset as for the latest-versions query, applied only to
                            // the all-versions cache.
                            this.allVariantsLastProductType = String.Empty;
                        }
                        return this.OnGetListOfDataPackagesFaulted(t, SourceMethod.GetAllVariants);
                    }

                    IEnumerable<DataPackageInfo> dataPackages = this.CreateDataPackagesList(t.Result, productType);
                    // Offers this list to the latest-versions cache as well; the conditions are
                    // checked in UpdateGetLatestDataPackagesQueryResultIfPossible.
                    this.UpdateGetLatestDataPackagesQueryResultIfPossible(dataPackages, productType);
                    return new GetListOfDataPackagesResultInternal(dataPackages, SourceMethod.GetAllVariants, null);
                });
        }

        private void UpdateGetLatestDataPackagesQuery(String productType)
        {
            this.getLatestDataPackagesQuery = new Tuple<String, Task<GetListOfDataPackagesResultInternal>>(productType,
                this.GetListOfAllLatestVariantsAsyncInternal(productType));
        }

        private void UpdateGetAllDataPackagesQuery(String productType)
        {
            this.getAllDataPackagesQuery = new Tuple<String, Task<GetListOfDataPackagesResultInternal>>(productType,
                this.GetListOfAllVariantsAsyncInternal(productType));
        }

        private void HandleApplicationNetworkModeChanged(Object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.Clear();
        }

        private void UpdateGetLatestDataPackagesQueryResultIfPossible(IEnumerable<DataPackageInfo> infos, String productType)
        {
            lock (this.syncRoot)
            {
                // The latest cache is filled only when it holds this product type or is empty, so
                // it never replaces another type's query. For example, after Clear both caches are
                // empty, so an all-versions fetch for "MCUSW" also answers the next latest request
                // for "MCUSW" without a new query. The stored task is already completed and tagged
                // GetAllVariants.
                if (this.lastProductType == productType || String.IsNullOrEmpty(this.lastProductType))
                {
                    GetListOfDataPackagesResultInternal result = new GetListOfDataPackagesResultInternal(infos,
                        SourceMethod.GetAllVariants, null);
                    this.lastProductType = productType;
                    this.getLatestDataPackagesQuery = new Tuple<String, Task<GetListOfDataPackagesResultInternal>>(productType,
                        Task<GetListOfDataPackagesResultInternal>.Factory.CreateCompleted(result));
                }
            }
        }

        private IEnumerable<DataPackageInfo> CreateDataPackagesList(IEnumerable<Variant6> result, String productType)
        {
            if (result == null)
            {
                // A null response becomes an empty list, not an error.
                return new List<DataPackageInfo>();
            }

            // Skips variants that have no version info and maps null fields to empty strings.
            // Distinct removes duplicates with DefaultDataPackageComparer: entries with the same
            // type and code are equal when their versions compare equal ("04.04" and "4.4"), or,
            // for unsupported versions, when the strings match. ToArray runs the query once, so
            // later enumerations do not repeat it.
            return result.Where(v => v.VariantPackageVersion != null).Select(v =>
                new DataPackageInfo(productType, (v.ProductCode ?? String.Empty),
                (v.VariantPackageVersion.SoftwareVersion ?? String.Empty),
                (v.VariantPackageVersion.VariantVersion ?? String.Empty), (v.Name ?? String.Empty), String.Empty,
                DataPackageOnlineAvailability.Available)).Distinct(new DefaultDataPackageComparer()).ToArray();
        }

        private GetListOfDataPackagesResultInternal OnGetListOfDataPackagesFaulted(Task<System.Collections.ObjectModel.ReadOnlyCollection<Variant6>> task,
            SourceMethod method)
        {
            // Unwraps the task's AggregateException so that the traced and stored error is the
            // underlying failure.
            Exception error = ExceptionUtility.ExtractOriginalException(task.Exception);
            Tracer<OnlineDataPackageCachedRepository>.WriteError(error);
            // Null packages give an empty collection together with Error.
            return new GetListOfDataPackagesResultInternal(null, method, error);
        }
    }
}
