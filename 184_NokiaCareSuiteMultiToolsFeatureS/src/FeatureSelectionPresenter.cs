/*
 * Fills the feature selection view from the model, keeps each feature's state in step with the
 * feature manager, turns all features off while a connection is reserved and back to their own
 * states after, and activates the feature whose button or menu item was clicked.
 */
namespace Nokia.CareSuite.MultiTools.FeatureSelection
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.Features.Incubation;
    using Nokia.CareSuite.MultiTools.ConnectionReservation;

    internal sealed class FeatureSelectionPresenter
    {
        private readonly IFeatureSelectionView view;
        private readonly IFeatureSelectionModel model;

        public FeatureSelectionPresenter(IFeatureSelectionView view, IFeatureSelectionModel model)
        {
            this.view = view;
            this.model = model;

            this.model.FeatureUpdated += HandleFeatureUpdated;
            this.model.ReservationStateChanged += HandleReservationStateChanged;

            view.SetFeaturesState(GetFeatureItems());
        }

        public void HandleFeatureItemButtonClick(string featureName)
        {
            model.ActivateFeature(featureName);
        }

        private ReadOnlyCollection<FeatureItem> GetFeatureItems()
        {
            var items = new List<FeatureItem>();
            foreach (FeatureInfo feature in model.GetFeatures())
            {
                items.Add(new FeatureItem(feature.Name, feature.DisplayName, feature.Icon, true, feature.IsSupported));
            }
            return items.AsReadOnly();
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdateEventArgs e)
        {
            view.UpdateFeatureState(e.NewFeature);
        }

        private void HandleReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            if (e.IsReserved)
            {
                view.DisableFeatures();
                return;
            }

            view.EnableFeatures();
            view.UpdateFeaturesState(GetFeatureItems());
        }
    }
}
