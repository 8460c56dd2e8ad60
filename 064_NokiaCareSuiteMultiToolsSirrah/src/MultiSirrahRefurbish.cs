/*
 * Keeps one refurbish session per connection id and builds it lazily on the first `GetRefurbish`
 * call, using ISI and AT connectivity from `multiSirrah`. When the session raises `OnCompleted`,
 * its entry is dropped, so the next call for that connection builds a fresh one. The data package
 * and log preferences are built once in the constructor and shared by every session and product
 * info reader. Product info readers are created anew on each call and are not cached.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    public class MultiSirrahRefurbish : IMultiRefurbish, IProductAdaptation
    {
        private readonly object listLocker = new object();
        private readonly IMultiSirrah multiSirrah;
        private readonly IPreferences preferences;
        private readonly IDownloadManager downloadManager;
        private readonly IOnlineAccess onlineAccess;
        private readonly ISirrahDataPackage dataPackage;
        private readonly Dictionary<string, SirrahRefurbish> refurbishes;
        private readonly ISirrahRefurbishLogPreferences sirrahRefurbishLogPreferences;

        public MultiSirrahRefurbish(IMultiSirrah multiSirrah,
                                    ILocalDataPackageAccess localDataPackage,
                                    IPreferences preferences,
                                    IDownloadManager downloadManager,
                                    IOnlineAccess onlineAccess)
        {
            dataPackage = new SirrahDataPackage(localDataPackage, preferences.GetApplicationPreferenceAccessor());
            // Case-insensitive keys with an initial capacity of 4, so "Usb1" and "USB1" map to the
            // same session.
            refurbishes = new Dictionary<string, SirrahRefurbish>(4,
                                                                  StringComparer.OrdinalIgnoreCase);
            sirrahRefurbishLogPreferences = new SirrahRefurbishLogPreferences(preferences);

            this.multiSirrah = multiSirrah;
            this.preferences = preferences;
            this.downloadManager = downloadManager;
            this.onlineAccess = onlineAccess;
        }

        #region IProductAdaption

        string IProductAdaptation.AdaptationType
        {
            // The tag that names this product adaptation.
            get { return "SIRRAH"; }
        }

        public IRefurbish GetRefurbish(IConnection connection)
        {
            lock (listLocker)
            {
                if (!refurbishes.ContainsKey(connection.ConnectionId))
                {
                    // The connection must be a `MaukkaConnectionInternal`, or the cast throws
                    // `InvalidCastException`.
                    var sirrahIsiConnectivity = multiSirrah.GetIsiConnection((MaukkaConnectionInternal)connection);
                    var sirrahAtConnectivity = multiSirrah.GetAtConnection((MaukkaConnectionInternal)connection);

                    var sirrahRefurbish = new SirrahRefurbish(connection, sirrahIsiConnectivity, sirrahAtConnectivity, dataPackage,
                                                              sirrahRefurbishLogPreferences, downloadManager, preferences, onlineAccess);
                    // The handler is attached before the session is stored, so completion always
                    // finds and removes this entry.
                    sirrahRefurbish.OnCompleted += HandleRefurbishCompleted;
                    refurbishes[connection.ConnectionId] = sirrahRefurbish;
                }

                // Returns the cached session when one exists, so repeated calls for an id yield
                // the same instance until it completes.
                return refurbishes[connection.ConnectionId];
            }
        }

        public IProductInfoReader GetProductInfoReader(IConnection connection)
        {
            return new SirrahProductInfoReader(multiSirrah, dataPackage, connection, onlineAccess);
        }

        #endregion

        /// <summary>
        /// Runs under the same lock as `GetRefurbish`, so removal waits for any creation in
        /// progress. The handler is unhooked before removal so the map no longer references the
        /// finished session; an unknown id is ignored.
        /// </summary>
        internal void HandleRefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            lock (listLocker)
            {
                if (refurbishes.ContainsKey(e.Connection.ConnectionId))
                {
                    refurbishes[e.Connection.ConnectionId].OnCompleted -= HandleRefurbishCompleted;
                    refurbishes.Remove(e.Connection.ConnectionId);
                }
            }
        }
    }
}
