/*
 * Mediates between the feature-support view and the model. Loading the view builds a header row
 * per feature, followed by one row per implementation whose flags come from the model. Force
 * checkboxes are kept to at most one forced row per feature, but these edits stay in the view.
 * Apply or OK copies them into the model's overrides and saves them. Model updates either rebuild
 * the whole list or refresh the flags of the existing rows. The subscription made in the
 * constructor is removed in OnViewClosed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.CareSuite.PlugIns.FeatureHost;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
    internal sealed class FeatureSupportPresenter
    {
        private readonly IFeatureSupportView view;
        private readonly IFeatureSupportModel model;
        private readonly ISystemHelper systemHelper;
        
        public FeatureSupportPresenter(IFeatureSupportView view, IFeatureSupportModel model, ISystemHelper systemHelper)
        {
            model.FeatureUpdated += new EventHandler<FeatureUpdatedEventArgs>(HandleFeatureUpdated);

            this.view = view;
            this.model = model;
            this.systemHelper = systemHelper;
        }
        
        public void OnViewLoaded()
        {
            RefreshView();
        }

        public void OnViewClosed()
        {
            // Removal works with a new delegate instance because delegates compare equal when they
            // have the same target and method.
            model.FeatureUpdated -= new EventHandler<FeatureUpdatedEventArgs>(HandleFeatureUpdated);
        }

        public void OnCancelButtonClicked()
        {
            view.Close();
        }

        public void OnApplyButtonClicked()
        {
            AcceptChanges();
        }

        public void OnOKButtonClicked()
        {
            AcceptChanges();
            view.Close();
        }

        public void OnClearForcedSupportButtonClicked()
        {
            // Only the view rows change here; the model's overrides stay the same until Apply or
            // OK.
            foreach(FeatureImplementationListItem item in view.GetFeatureImplementationListItems(_ => true))
            {
                item.IsSupportForced = false;
                view.UpdateFeatureImplementationListItem(item);
            }
        }

        public void OnForceCheckBoxChanged(FeatureImplementationListItem changedItem)
        {
            IEnumerable<FeatureImplementationListItem> otherItems;

            // Only checking a box triggers this; unchecking it leaves the other rows unchanged.
            if(changedItem.IsSupportForced)
            {
                // This finds the other forced rows of the same feature. For example, if A is
                // forced and B of the same feature is then checked, A is unforced and deselected,
                // and B becomes selected.
                otherItems = view.GetFeatureImplementationListItems(it => it != changedItem &&
                                                                          ((FeatureImplementation) it.UserState).FeatureName == ((FeatureImplementation) changedItem.UserState).FeatureName &&
                                                                          it.IsSupportForced);
                foreach(FeatureImplementationListItem item in otherItems)
                {
                    item.IsSupportForced = false;
                    item.IsSelected = false;
                    view.UpdateFeatureImplementationListItem(item);
                }

                changedItem.IsSelected = true;
                view.UpdateFeatureImplementationListItem(changedItem);
            }
        }

        private static Boolean ImplementationListsDiffer(ICollection<FeatureImplementation> list1, ICollection<FeatureImplementation> list2)
        {
            // Lists of different sizes always differ. With equal sizes, each item of list2 must be
            // found in list1, so {A,B} against {B,A} gives false and {A,B} against {A,C} gives
            // true.
            if (list1.Count != list2.Count) return true;

            List<FeatureImplementation> implementations = new List<FeatureImplementation>(list1);
            return list2.Any(impl => !implementations.Contains(impl));
        }

        private void AcceptChanges()
        {
            foreach(Feature feature in model.GetFeatures())
            {
                // A null result means no row is forced for this feature, so its override is reset;
                // otherwise the forced row's implementation becomes the override.
                FeatureImplementationListItem item = view.GetFeatureImplementationListItem(it => it.IsSupportForced && ((FeatureImplementation) it.UserState).FeatureName == feature.Name);

                if(item == null)
                {
                    model.ResetFeatureSupportOverride(feature);
                }
                else
                {
                    model.SetFeatureImplementationSupportOverride((FeatureImplementation) item.UserState);
                }
            }

            // This runs once, after every feature's override has been set or reset.
            model.SaveFeatureSupportOverrides();
        }

        private void HandleFeatureUpdated(Object sender, FeatureUpdatedEventArgs e)
        {
            Feature newFeature = e.NewFeature;

            // When the implementation set changes, the existing rows no longer match, so the list
            // is rebuilt. Otherwise, only the flags of the existing rows are refreshed.
            if(ImplementationListsDiffer(e.OldFeature.Implementations, newFeature.Implementations))
            {
                RefreshView();
            }
            else
            {
                FeatureImplementationListItem item;

                foreach(FeatureImplementation implementation in newFeature.Implementations)
                {
                    // A copy is taken inside the loop so that each lambda captures its own
                    // variable, not the loop variable.
                    FeatureImplementation implementationToGet = implementation;

                    item = view.GetFeatureImplementationListItem(it => it.UserState == implementationToGet);
                    item = UpdateFeatureImplementationListItem(item, implementationToGet);
                    view.UpdateFeatureImplementationListItem(item);
                }
            }
        }

        private void RefreshView()
        {
            ReadOnlyCollection<Feature> features = model.GetFeatures();
            FeatureListItem featureListItem;
            FeatureImplementationListItem implementationListItem;
            
            // The view is cleared first so that repeated refreshes do not duplicate rows.
            view.Clear();

            foreach (Feature feature in features)
            {
                featureListItem = new FeatureListItem(feature.DisplayName);
                view.AddListItem(featureListItem);

                foreach (FeatureImplementation implementation in feature.Implementations)
                {
                    // The row name is taken from the assembly of the implementing type, and the
                    // implementation itself is kept as UserState for later matching.
                    implementationListItem = new FeatureImplementationListItem(systemHelper.GetAssemblyName(implementation.ImplementingType), implementation);
                    implementationListItem = UpdateFeatureImplementationListItem(implementationListItem, implementation);
                    view.AddListItem(implementationListItem);
                }
            }
        }

        private FeatureImplementationListItem UpdateFeatureImplementationListItem(FeatureImplementationListItem item, FeatureImplementation implementation)
        {
            // Both flags come from the model, so any unsaved force edits on this row are replaced
            // by the stored override; IsSelected is left unchanged.
            Boolean isSupported = model.IsFeatureImplementationSupported(implementation);
            Boolean isSupportOverridden = model.IsFeatureImplementationSupportOverridden(implementation);

            item.IsSupportForced = isSupportOverridden;
            item.IsSupported = isSupported;

            return item;
        }
    }
}
