/*
 * Operations the presenter calls on the feature selection view: show a whole feature group tree,
 * and update the state of one feature after the feature host has changed it.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSelection
{
    using Nokia.CareSuite.PlugIns.FeatureLayout;

    public interface IFeatureSelectionView
    {
        void SetFeatures(IFeatureGroup featureGroup);

        void UpdateFeatureState(Feature feature);
    }
}
