/*
 * Hands out one PelravikRefurbish per connection ID (IDs compared ignoring case), plus product
 * info readers that share the same Pelravik access and data package. A refurbish stays in the map
 * until its OnCompleted event fires. The handler then unsubscribes and removes it, so the next
 * GetRefurbish call for that ID builds a new one. Connection added and updated events from the
 * connectivity object forward a UEFI-mode connection to the refurbish already registered for its
 * ID.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Configuration;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary />
    public sealed class MultiPelravikRefurbish : IMultiRefurbish, IProductAdaptation
    {
        /// <summary>
        /// Guards refurbishes across GetRefurbish, completion events and connection events, which
        /// may arrive on different threads.
        /// </summary>
        private readonly object listLocker = new object();

        private readonly IMultiPelravik multiPelravik;
        private readonly Wp8Connectivity connectivity;
        private readonly IPelravikDataPackage dataPackage;
        private readonly IPreferences preferences;
        private readonly Dictionary<string, PelravikRefurbish> refurbishes;
        private readonly IDownloadManager downloadManager;
        private IOnlineAccess onlineAccess;   

        /// <summary>
        /// MultiPelravikRefurbish constructor
        /// </summary>
        public MultiPelravikRefurbish(
            MultiPelravik multiPelravik,
            Wp8Connectivity connectivity,
            ILocalDataPackageAccess localDataPackage,
            IPreferences preferences,
            IDownloadManager downloadManager,
            IOnlineAccess onlineAccess)
        {
            this.multiPelravik = multiPelravik;
            this.connectivity = connectivity;
            // One data package, with a single DataPackageChecker and its CRC cache, is shared by
            // every refurbish and reader this object creates.
            this.dataPackage = new PelravikDataPackage(localDataPackage, preferences.GetApplicationPreferenceAccessor(), new DataPackageChecker());
            this.refurbishes = new Dictionary<string, PelravikRefurbish>(8, StringComparer.OrdinalIgnoreCase);
            // Both the added and the updated event go to the same handler.
            this.connectivity.ConnectionAdded += new EventHandler<ConnectionEventArgs>(HandleConnectionUpdated);
            this.connectivity.ConnectionUpdated += new EventHandler<ConnectionEventArgs>(HandleConnectionUpdated);
            this.preferences = preferences;
            this.downloadManager = downloadManager;
            this.onlineAccess = onlineAccess;
        }

        string IProductAdaptation.AdaptationType
        {
            get { return "Pelravik"; }
        }

        /// <summary />
        IRefurbish IMultiRefurbish.GetRefurbish(IConnection connection)
        {
            lock (this.listLocker)
            {
                // Repeated calls for an ID return the same instance until it completes. IDs
                // differing only in case share that instance.
                if (!this.refurbishes.ContainsKey(connection.ConnectionId))
                {
                    // Create Refurbish for new connection
                    var refurbish = new PelravikRefurbish(connection, this.multiPelravik, this.dataPackage, this.preferences, this.downloadManager, this.onlineAccess);
                    // Subscribes before storing, so the completion of every stored refurbish is
                    // routed back here.
                    refurbish.OnCompleted += new EventHandler<FlashingCompletedEventArgs>(HandleRefurbishCompleted);
                    this.refurbishes[connection.ConnectionId] = refurbish;
                }

                return this.refurbishes[connection.ConnectionId];
            }

        }

        /// <summary>
        /// Builds a new reader on each call; readers are not cached, unlike refurbishes.
        /// </summary>
        IProductInfoReader IMultiRefurbish.GetProductInfoReader(IConnection connection)
        {
            return new PelravikProductInfoReader(this.multiPelravik, this.dataPackage, connection, this.onlineAccess);
        }

        internal void HandleRefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            lock (this.listLocker)
            {
                // A completion for an ID no longer in the map is ignored.
                if (refurbishes.ContainsKey(e.Connection.ConnectionId))
                {
                    // Removing with a new delegate works because delegates compare equal by target
                    // and method.
                    this.refurbishes[e.Connection.ConnectionId].OnCompleted -= new EventHandler<FlashingCompletedEventArgs>(HandleRefurbishCompleted);
                    this.refurbishes.Remove(e.Connection.ConnectionId);
                }
            }
        }

        private void HandleConnectionUpdated(object sender, ConnectionEventArgs e)
        {
            // The cast throws if the event carries a different IConnection type.
            Wp8ConnectionInternal connection = (Wp8ConnectionInternal)e.Connection;
            lock (this.listLocker)
            {
                // Forwards only UEFI-mode connections that already have a refurbish. A UEFI
                // connection that arrives before GetRefurbish for its ID is dropped.
                if (Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ProductOperatingModeConverter.MapProductIdentificationPidToMode(connection.ProductId) == Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ProductOperatingMode.UEFI && this.refurbishes.ContainsKey(connection.ConnectionId))
                {
                    this.refurbishes[connection.ConnectionId].SetUefiConnectionReady(connection);
                }
            }
        }
    }
}
