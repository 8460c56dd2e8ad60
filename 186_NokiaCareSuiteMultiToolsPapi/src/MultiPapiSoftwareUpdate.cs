/*
 * Hands out one software-update object per device connection and a new product info reader on each
 * request, both built on a shared PAPI data package. The update objects are cached by connection
 * id, case-insensitively, and each is created with the product that the multi-PAPI object returns
 * for that id. When an update raises its completion event, its handler is detached and the cache
 * entry is removed, so a later request for that connection builds a new object. Any connection
 * that is not an NccdConnectionInternal gets null.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.MultiTools.Papi
{
    using Nokia.CareSuite.Diagnostics;

    public sealed class MultiPapiSoftwareUpdate : IMultiSoftwareUpdate, IProductAdaptation
    {
        readonly IMultiPapi multiPapi;
        readonly IApplicationNetworkMode applicationNetworkMode;
        readonly IOnlineAccess onlineAccess;
        readonly IDownloadManager downloadManager;
        readonly IPapiDataPackage dataPackage;
        /// <summary>
        /// Each entry in this cache stays until its update reports completion; ids that differ only
        /// in letter case share one entry.
        /// </summary>
        Dictionary<string, PapiSoftwareUpdate> softwareUpdates;
        /// <summary>
        /// This lock guards every read and write of softwareUpdates, both in the lookup and in the
        /// completion handler.
        /// </summary>
        readonly object softwareUpdatesListLocker = new object();

        public MultiPapiSoftwareUpdate(MultiPapi multiPapi, IOnlineAccess onlineAccess, IDownloadManager downloadManager, IPreferences preferences, ILocalDataPackageAccess localDataPackageAccess)
        {
            this.multiPapi = multiPapi;
            this.onlineAccess = onlineAccess;
            // The network mode is read once here, and every update created later is given this
            // same value.
            this.applicationNetworkMode = onlineAccess.ApplicationNetworkMode;
            this.downloadManager = downloadManager;
            this.dataPackage = new PapiDataPackage(localDataPackageAccess, preferences.GetApplicationPreferenceAccessor(), new DataPackageChecker());
            this.softwareUpdates = new Dictionary<string, PapiSoftwareUpdate>(4, StringComparer.OrdinalIgnoreCase);
        }

        string IProductAdaptation.AdaptationType
        {
            get { return "PAPI"; }
        }

        ISoftwareUpdate IMultiSoftwareUpdate.GetSoftwareUpdate(IConnection connection)
        {
            var connectionInternal = connection as NccdConnectionInternal;
            if (connectionInternal != null)
            {
                lock (softwareUpdatesListLocker)
                {
                    // An existing entry is returned unchanged, so repeated calls for one
                    // connection yield the same instance until it completes.
                    if (!softwareUpdates.ContainsKey(connectionInternal.ConnectionId))
                    {
                        var softwareUpdate = new PapiSoftwareUpdate(connectionInternal,
                    multiPapi.GetProduct(connectionInternal.ConnectionId),
                    dataPackage, applicationNetworkMode, downloadManager);
                        // Subscribing here is what later removes this entry from the cache once
                        // flashing finishes.
                        softwareUpdate.OnCompleted += RefurbishCompleted;
                        softwareUpdates[connectionInternal.ConnectionId] = softwareUpdate;
                    }
                    return softwareUpdates[connectionInternal.ConnectionId];
                }
            }
            return null;
        }

        IProductInfoReader IMultiSoftwareUpdate.GetProductInfoReader(IConnection connection)
        {
            var connectionInternal = connection as NccdConnectionInternal;
            if (connectionInternal != null)
                return new PapiProductInfoReader(multiPapi, connectionInternal, new ThreadHelper(), dataPackage, onlineAccess);
            return null;
        }

        void RefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            lock (softwareUpdatesListLocker)
            {
                // The ContainsKey check turns a completion for an unknown or already removed id
                // into a no-op.
                if (softwareUpdates.ContainsKey(e.Connection.ConnectionId))
                {
                    // The handler is detached before removal so that the cache no longer holds the
                    // completed object through its event subscription.
                    softwareUpdates[e.Connection.ConnectionId].OnCompleted -= RefurbishCompleted;
                    softwareUpdates.Remove(e.Connection.ConnectionId);
                }
            }
        }
    }
}
