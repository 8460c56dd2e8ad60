/*
 * Contract the presenter uses on the feature selection model: the features of the feature manager,
 * the activation of a feature by name, and the events for an updated feature and a changed
 * connection reservation.
 */
namespace Nokia.CareSuite.MultiTools.FeatureSelection
{
    using System;
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.Features.Incubation;
    using Nokia.CareSuite.MultiTools.ConnectionReservation;

    internal interface IFeatureSelectionModel
    {
        event EventHandler<FeatureUpdateEventArgs> FeatureUpdated;

        event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;

        ReadOnlyCollection<FeatureInfo> GetFeatures();

        void ActivateFeature(string featureName);
    }
}
