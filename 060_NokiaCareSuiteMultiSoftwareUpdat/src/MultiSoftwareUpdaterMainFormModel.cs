/*
 * Connects the main form to the application's services: it forwards form requests to the network
 * mode, download manager, feature manager and Fuse helper, and re-raises events from the network
 * mode, reservation notification and feature set as its own events. The public constructor
 * supplies a default FuseHelper, and the internal one accepts any IFuseHelper. All four source
 * events are subscribed in the constructor and never unsubscribed, so the sources hold references
 * to the model.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    public class MultiSoftwareUpdaterMainFormModel : IMultiSoftwareUpdaterMainFormModel
    {
        private readonly IFuseHelper fuseHelper;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDownloadManager downloadManager;
        private readonly IReservationNotification reservationNotification;
        private readonly Nokia.CareSuite.Features.Incubation.IFeatureManager featureManager;
        private readonly Nokia.CareSuite.MultiTools.FeatureHost.IFeatures features;

        public MultiSoftwareUpdaterMainFormModel(
            IApplicationNetworkMode applicationNetworkMode,
            IDownloadManager downloadManager,
            IReservationNotification reservationNotification,
            Nokia.CareSuite.Features.Incubation.IFeatureManager featureManager,
            Nokia.CareSuite.MultiTools.FeatureHost.IFeatures features)
            : this(applicationNetworkMode, downloadManager, reservationNotification, featureManager, features,
                new FuseHelper())
        {
        }

        /// <summary>
        /// applicationNetworkMode, reservationNotification and features are dereferenced here, so
        /// passing null for any of them throws at once; null for the other three fails only when
        /// they are first used.
        /// </summary>
        internal MultiSoftwareUpdaterMainFormModel(
            IApplicationNetworkMode applicationNetworkMode,
            IDownloadManager downloadManager,
            IReservationNotification reservationNotification,
            Nokia.CareSuite.Features.Incubation.IFeatureManager featureManager,
            Nokia.CareSuite.MultiTools.FeatureHost.IFeatures features,
            IFuseHelper fuseHelper)
        {
            this.fuseHelper = fuseHelper;
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.reservationNotification = reservationNotification;
            this.featureManager = featureManager;
            this.features = features;

            // The network-mode events are relayed by OnApplicationNetworkModeChanged and
            // OnApplicationNetworkModeChanging with the model as the sender.
            this.applicationNetworkMode.CurrentModeChanged += HandleApplicationNetworkModeCurrentModeChanged;
            this.applicationNetworkMode.IsOnlineModeChanging += HandleIsOnlineModeChanging;
            this.reservationNotification.ReservationStateChanged += HandleReservationStateChanged;
            this.features.ActiveFeatureChanged += HandleActiveFeatureChanged;
        }

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;
        public event EventHandler<IsOnlineModeChangingEventArgs> ApplicationNetworkModeChanging;
        public event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;
        public event EventHandler<Nokia.CareSuite.MultiTools.FeatureHost.ActiveFeatureChangedEventArgs> ActiveFeatureChanged;

        /// <summary>
        /// Any start failure is wrapped in an InvalidOperationException, with the original
        /// exception kept as the inner exception.
        /// </summary>
        public void StartFuse()
        {
            try
            {
                fuseHelper.Start();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Cannot launch Fuse", ex);
            }
        }

        public void ApplicationExit()
        {
            // Asks all message loops to end and closes the windows, so Application.Run in Main
            // returns and startup cleanup runs.
            System.Windows.Forms.Application.Exit();
        }

        public ReadOnlyCollection<Nokia.CareSuite.Features.Incubation.FeatureInfo> GetToolMenuItems()
        {
            return featureManager.GetFeatures();
        }

        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            return applicationNetworkMode.GetCurrentMode();
        }

        public void SetApplicationNetworkMode(bool onlineMode)
        {
            applicationNetworkMode.SetOnlineMode(onlineMode);
        }

        public void CancelDownloadManagerTask(DownloadTask downloadTask)
        {
            downloadManager.CancelDownload(downloadTask);
        }

        public ReadOnlyCollection<DownloadTask> GetDownloadManagerTasks()
        {
            return downloadManager.Tasks;
        }

        public void ActivateFeature(string featureName)
        {
            // Only the named feature is marked active; no change is made to the model's own state.
            featureManager.SetIsActive(featureName, true);
        }

        private void HandleApplicationNetworkModeCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            OnApplicationNetworkModeChanged(e);
        }

        private void HandleIsOnlineModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            OnApplicationNetworkModeChanging(e);
        }

        /// <summary>
        /// Unlike the other relays, this one passes on the original sender instead of the model.
        /// </summary>
        private void HandleActiveFeatureChanged(object sender, Nokia.CareSuite.MultiTools.FeatureHost.ActiveFeatureChangedEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            EventHandler<Nokia.CareSuite.MultiTools.FeatureHost.ActiveFeatureChangedEventArgs> handler =
                this.ActiveFeatureChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void OnApplicationNetworkModeChanged(ApplicationNetworkModeChangedEventArgs args)
        {
            EventHandler<ApplicationNetworkModeChangedEventArgs> handler =
                this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void OnApplicationNetworkModeChanging(IsOnlineModeChangingEventArgs args)
        {
            EventHandler<IsOnlineModeChangingEventArgs> handler =
                this.ApplicationNetworkModeChanging;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Re-raises the reservation change with the model as the sender, so form subscribers see
        /// only the model.
        /// </summary>
        private void HandleReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            EventHandler<ReservationStateChangedEventArgs> handler =
                this.ReservationStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
