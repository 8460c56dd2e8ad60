using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.PlugInManager;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Concrete implementation of the feature catalog.
    /// </summary>
    public class FeatureCatalog : IFeatureCatalog
    {
        /// <summary>
        /// Plug-in manager.
        /// </summary>
        private readonly IPlugInManager plugInManager;

        /// <summary>
        /// Cached features list.
        /// </summary>
        private ReadOnlyCollection<Feature> cachedFeatures;

        /// <summary>
        /// Filters plug-ins included in the catalog.
        /// </summary>
        private Predicate<IPlugIn> plugInFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureCatalog"/> class.
        /// </summary>
        /// <param name="plugInManager">The plug in manager.</param>
        /// <exception cref="System.ArgumentNullException">If plugInManager is null.</exception>
        public FeatureCatalog(IPlugInManager plugInManager)
        {
            if (null == plugInManager)
            {
                throw new ArgumentNullException("plugInManager");
            }

            this.plugInManager = plugInManager;
            this.plugInFilter = (_) => true;
        }

        /// <summary>
        /// Sets the filter to select the plug-ins that will be included in the feature catalog.
        /// </summary>
        /// <param name="plugInFilter">The plug in filter.</param>
        public void SetFilter(Predicate<IPlugIn> plugInFilter)
        {
            this.plugInFilter = plugInFilter;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            List<Feature> newItems = new List<Feature>();

            IEnumerable<IPlugIn> activePlugIns = plugInManager.GetPlugIns();

            foreach (var activePlugIn in activePlugIns)
            {
                if (plugInFilter(activePlugIn))
                {
                    FeatureAttribute featureAttribute = Attribute.GetCustomAttribute(activePlugIn.PlugInType, typeof(FeatureAttribute)) as FeatureAttribute;

                    if (featureAttribute != null)
                    {
                        string featureName = featureAttribute.FeatureName;

                        Feature existingFeature = newItems.Find(item => item.Name == featureName);

                        if (existingFeature != null)
                        {
                            existingFeature.AddImplementation(new FeatureImplementation(existingFeature.Name, activePlugIn.PlugInType, activePlugIn.GetInstance));
                        }
                        else
                        {
                            System.Drawing.Icon featureIcon = null;

                            System.Resources.ResourceManager rm = new ResourceManager(featureAttribute.ResourceSource);
                            string featureDisplayName = rm.GetString(featureAttribute.FeatureDisplayNameResourceKey);

                            if (featureAttribute.FeatureIconResourceKey != null)
                            {
                                featureIcon = (rm.GetObject(featureAttribute.FeatureIconResourceKey)) as System.Drawing.Icon;
                            }

                            existingFeature = new Feature(featureName, featureDisplayName, featureIcon, null, false, false);
                            existingFeature.AddImplementation(new FeatureImplementation(existingFeature.Name, activePlugIn.PlugInType, activePlugIn.GetInstance));

                            newItems.Add(existingFeature);
                        }
                    }
                }
            }

            cachedFeatures = newItems.AsReadOnly();
        }

        /// <summary>
        /// Gets the features.
        /// </summary>
        public ReadOnlyCollection<Feature> GetFeatures()
        {
            if (this.cachedFeatures == null)
            {
                this.Initialize();
            }

            return this.cachedFeatures;
        }
    }
}
