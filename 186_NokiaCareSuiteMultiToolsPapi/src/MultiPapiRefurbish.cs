/*
 * Serves as the "PAPI" product adaptation. It hands out one PapiRefurbish per NCCD connection and
 * a new product-info reader per request. All of them share one PapiDataPackage, which wraps a
 * single DataPackageChecker, so the CRC cache is common to every connection. A refurbish instance
 * stays cached until it raises OnCompleted; it is then removed, and the next request for that
 * connection builds a new one. Connections of any other type get null.
 */
using System;
using System.Collections.Generic;

using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Factory class for Papi based refurbish scenalios.
    /// </summary>
    public sealed class MultiPapiRefurbish : IMultiRefurbish, IProductAdaptation
    {
        private readonly object refurbishesListLocker = new object();

        private readonly IMultiPapi multiPapi;

        private readonly IPapiDataPackage dataPackage;

        private readonly IDownloadManager downloadManager;

        private readonly IPapiRefurbishPreferences papiRefurbishPreferences;

        private Dictionary<string, PapiRefurbish> refurbishes;

        private IOnlineAccess onlineAccess;

        private IDataPackageChecker dataPackageChecker;

        /// <summary>
        /// The checker is created once here and reaches every refurbish and reader through
        /// dataPackage. The MultiPapi argument is stored as IMultiPapi, because GetProduct is
        /// implemented explicitly.
        /// </summary>
        public MultiPapiRefurbish(MultiPapi multiPapi, IDownloadManager downloadManager, Preferences.IPreferences preferences, ILocalDataPackageAccess localDataPackageAccess, IOnlineAccess onlineAccess)
        {
            this.multiPapi = multiPapi;
            this.downloadManager = downloadManager;
            this.onlineAccess = onlineAccess;
            this.dataPackageChecker = new DataPackageChecker();

            dataPackage = new PapiDataPackage(localDataPackageAccess, preferences.GetApplicationPreferenceAccessor(), dataPackageChecker);
            papiRefurbishPreferences = new PapiRefurbishPreferences(preferences);
            // Case-insensitive ids match the keys of MultiPapi's product pool.
            refurbishes = new Dictionary<string, PapiRefurbish>(4, StringComparer.OrdinalIgnoreCase);
        }

        string IProductAdaptation.AdaptationType
        {
            get { return "PAPI"; }
        }

        IRefurbish IMultiRefurbish.GetRefurbish(IConnection connection)
        {
            // Only NccdConnectionInternal is supported; any other connection, including null,
            // returns null.
            if (connection is NccdConnectionInternal)
            {
                var nccdConnection = (NccdConnectionInternal)connection;

                lock (refurbishesListLocker)
                {
                    if (!refurbishes.ContainsKey(nccdConnection.ConnectionId))
                    {
                        // Built inside the lock, and the call to GetProduct also takes MultiPapi's
                        // lock, so creating an instance for a connection is serialized.
                        PapiRefurbish refurbishInstance = new PapiRefurbish(
                            nccdConnection,
                            multiPapi.GetProduct(nccdConnection.ConnectionId),
                            this.dataPackage,
                            this.downloadManager,
                            this.papiRefurbishPreferences,
                            this.onlineAccess);
                        // Subscribed before the instance is stored; the handler unsubscribes it
                        // and removes it when flashing completes.
                        refurbishInstance.OnCompleted += this.RefurbishCompleted;

                        refurbishes[nccdConnection.ConnectionId] = refurbishInstance;
                    }

                    return refurbishes[nccdConnection.ConnectionId];
                }
            }

            return null;
        }

        IProductInfoReader IMultiRefurbish.GetProductInfoReader(IConnection connection)
        {
            if (connection is NccdConnectionInternal)
            {
                var nccdConnection = (NccdConnectionInternal)connection;
                // A new reader is created on every call and is not cached.
                return new PapiProductInfoReader(this.multiPapi, nccdConnection, new ThreadHelper(), dataPackage, this.onlineAccess);
            }

            return null;
        }

        /// <summary>
        /// Runs under the same lock as GetRefurbish. If the connection's entry is already gone,
        /// nothing happens.
        /// </summary>
        private void RefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            lock (refurbishesListLocker)
            {
                if (refurbishes.ContainsKey(e.Connection.ConnectionId))
                {
                    refurbishes[e.Connection.ConnectionId].OnCompleted -= this.RefurbishCompleted;
                    refurbishes.Remove(e.Connection.ConnectionId);
                }
            }
        }
    }
}
