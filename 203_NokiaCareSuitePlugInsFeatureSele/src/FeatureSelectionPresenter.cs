/*
 * Connects a feature selection view to its model. On construction it subscribes to the model's
 * events and fills the view with the current feature group. Button clicks become activation
 * requests. Per-feature updates are pushed to the view one at a time, while group changes replace
 * the whole list.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSelection
{
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;

    internal sealed class FeatureSelectionPresenter
    {
        private readonly IFeatureSelectionView view;
        private readonly IFeatureSelectionModel model;

        public FeatureSelectionPresenter(IFeatureSelectionView view, IFeatureSelectionModel model)
        {
            this.view = view;
            this.model = model;

            this.model.FeatureUpdated += HandleFeatureUpdated;
            this.model.FeatureGroupChanged += HandleFeatureGroupChanged;

            // The view receives its first content here, so it is populated before any later events
            // arrive.
            InitializeViewFromModel();
        }

        public void HandleButtonFeatureClick(string featureName)
        {
            model.ActivateFeature(featureName);
        }

        private void InitializeViewFromModel()
        {
            IFeatureGroup featureGroup = model.GetFeaturesGroup();

            view.SetFeatures(featureGroup);
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            Nokia.CareSuite.PlugIns.FeatureHost.Feature updatedFeature = e.NewFeature;
            // Converts the host's Feature into the layout's Feature type, which has the same name
            // in another namespace, by copying name, display name, icon, support and active flags.
            var newFeature = new Nokia.CareSuite.PlugIns.FeatureLayout.Feature(updatedFeature.Name, updatedFeature.DisplayName, 
                updatedFeature.Icon, updatedFeature.IsSupported, updatedFeature.IsActive);

            view.UpdateFeatureState(newFeature);
        }

        private void HandleFeatureGroupChanged(object sender, FeatureGroupEventArgs e)
        {
            view.SetFeatures(e.FeatureGroup);
        }
    }
}
