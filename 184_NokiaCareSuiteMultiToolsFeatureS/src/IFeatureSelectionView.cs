/*
 * Operations the presenter calls on the feature selection view: deliver the feature list, update
 * the states of all or one feature, and turn every feature off or on while a connection is
 * reserved.
 */
namespace Nokia.CareSuite.MultiTools.FeatureSelection
{
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.Features.Incubation;

    /// <summary>
    /// Defines the feature selection view.
    /// </summary>
    public interface IFeatureSelectionView
    {
        void SetFeaturesState(ReadOnlyCollection<FeatureItem> features);

        void UpdateFeaturesState(ReadOnlyCollection<FeatureItem> features);

        void UpdateFeatureState(FeatureInfo feature);

        void DisableFeatures();

        void EnableFeatures();
    }
}
