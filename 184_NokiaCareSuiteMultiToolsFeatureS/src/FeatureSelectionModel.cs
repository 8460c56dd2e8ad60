/*
 * Passes the feature manager's features and updates, and the reservation notifications, on to
 * the presenter; activating a feature sets it active in the feature manager.
 */
namespace Nokia.CareSuite.MultiTools.FeatureSelection
{
    using System;
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.Features.Incubation;
    using Nokia.CareSuite.MultiTools.ConnectionReservation;

    internal sealed class FeatureSelectionModel : IFeatureSelectionModel
    {
        private readonly IFeatureManager featureManager;

        public FeatureSelectionModel(IFeatureManager featureManager, IReservationNotification reservationNotification)
        {
            this.featureManager = featureManager;

            featureManager.FeatureUpdated += HandleFeatureUpdated;
            reservationNotification.ReservationStateChanged += HandleReservationStateChanged;
        }

        public event EventHandler<FeatureUpdateEventArgs> FeatureUpdated;

        public event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;

        public ReadOnlyCollection<FeatureInfo> GetFeatures()
        {
            return featureManager.GetFeatures();
        }

        public void ActivateFeature(string featureName)
        {
            featureManager.SetIsActive(featureName, true);
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdateEventArgs e)
        {
            var handler = FeatureUpdated;
            if (handler != null) handler(this, e);
        }

        private void HandleReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            var handler = ReservationStateChanged;
            if (handler != null) handler(this, e);
        }
    }
}
