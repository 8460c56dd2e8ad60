/*
 * Factory of the Wezen refurbish scenarios: one refurbish per Windows Phone 7 connection, kept
 * until its refurbish completes, and the product info reader of a connection.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    /// <summary>
    /// Factory class for Wezen based refurbish scenarios.
    /// </summary>
    public sealed class MultiWezenRefurbish : IMultiRefurbish, IProductAdaptation
    {
        private readonly object listLocker = new object();

        private readonly IMultiWezen multiWezen;
        private readonly IWezenDataPackage dataPackage;
        private readonly IWezenRefurbishLogPreferences refurbishLogPreferences;
        private readonly IPreferences preferences;
        private readonly IDownloadManager downloadManager;
        private readonly IOnlineAccess onlineAccess;
        private readonly Dictionary<string, WezenRefurbish> refurbishes;

        /// <summary>
        /// MultiWezenRefurbish constructor
        /// </summary>
        public MultiWezenRefurbish(
            MultiWezen multiWezen,
            ILocalDataPackageAccess localDataPackageAccess,
            IPreferences preferences,
            IDownloadManager downloadManager,
            IOnlineAccess onlineAccess)
        {
            this.multiWezen = multiWezen;
            this.dataPackage = new WezenDataPackage(localDataPackageAccess, preferences.GetApplicationPreferenceAccessor(), new DataPackageChecker());
            this.refurbishLogPreferences = new WezenRefurbishLogPreferences(preferences);
            this.preferences = preferences;
            this.downloadManager = downloadManager;
            this.onlineAccess = onlineAccess;
            this.refurbishes = new Dictionary<string, WezenRefurbish>(8, StringComparer.OrdinalIgnoreCase);
        }

        string IProductAdaptation.AdaptationType
        {
            get { return "Wezen"; }
        }

        IRefurbish IMultiRefurbish.GetRefurbish(IConnection connection)
        {
            if (!(connection is Wp7ConnectionInternal))
            {
                return null;
            }

            lock (this.listLocker)
            {
                if (!this.refurbishes.ContainsKey(connection.ConnectionId))
                {
                    var refurbish = new WezenRefurbish(
                        connection,
                        this.multiWezen.GetConnection(connection.ConnectionId),
                        this.dataPackage,
                        this.refurbishLogPreferences,
                        this.downloadManager,
                        this.preferences,
                        this.onlineAccess);
                    refurbish.OnCompleted += this.HandleRefurbishCompleted;
                    this.refurbishes[connection.ConnectionId] = refurbish;
                }

                return this.refurbishes[connection.ConnectionId];
            }
        }

        IProductInfoReader IMultiRefurbish.GetProductInfoReader(IConnection connection)
        {
            if (!(connection is Wp7ConnectionInternal))
            {
                return null;
            }

            return new WezenProductInfoReader(this.multiWezen, connection, this.dataPackage, this.onlineAccess);
        }

        private void HandleRefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            lock (this.listLocker)
            {
                if (this.refurbishes.ContainsKey(e.Connection.ConnectionId))
                {
                    this.refurbishes[e.Connection.ConnectionId].OnCompleted -= this.HandleRefurbishCompleted;
                    this.refurbishes.Remove(e.Connection.ConnectionId);
                }
            }
        }
    }
}
