/*
 * Declares what the presenter needs from its collaborators. The view can be cleared, filled with
 * feature and implementation rows, queried and refreshed. The model lists features, tracks and
 * saves support overrides, and reports updates by event. The helper names a type's assembly, and
 * the form and SystemHelper implement the view and helper contracts.
 */
using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.FeatureHost;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
	interface IFeatureSupportView
	{
		void Close();
		void Clear();
        void AddListItem(FeatureListItem item);
        void AddListItem(FeatureImplementationListItem item);
		/// <summary>
		/// In the form these search only implementation items, giving null or an empty collection
		/// when nothing matches.
		/// </summary>
		FeatureImplementationListItem GetFeatureImplementationListItem(System.Predicate<FeatureImplementationListItem> match);
		ReadOnlyCollection<FeatureImplementationListItem> GetFeatureImplementationListItems(System.Predicate<FeatureImplementationListItem> match);
		void UpdateFeatureImplementationListItem(FeatureImplementationListItem item);
	}

    interface IFeatureSupportModel
    {
		event System.EventHandler<Nokia.CareSuite.PlugIns.FeatureHost.FeatureUpdatedEventArgs> FeatureUpdated;
		System.Collections.ObjectModel.ReadOnlyCollection<Nokia.CareSuite.PlugIns.FeatureHost.Feature> GetFeatures();
		void SaveFeatureSupportOverrides();
		void SetFeatureImplementationSupportOverride(Nokia.CareSuite.PlugIns.FeatureHost.FeatureImplementation implementation);
		bool IsFeatureImplementationSupportOverridden(Nokia.CareSuite.PlugIns.FeatureHost.FeatureImplementation implementation);
		bool IsFeatureImplementationSupported(Nokia.CareSuite.PlugIns.FeatureHost.FeatureImplementation implementation);
		void ResetFeatureSupportOverride(Nokia.CareSuite.PlugIns.FeatureHost.Feature feature);
    }

	interface ISystemHelper
	{
		string GetAssemblyName(System.Type type);
	}
}
