using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.RD.PlugIn;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// Feature is collection of plugins that can be enabled or disabled to provide
    /// required functionality for use cases. 
    /// </summary>
    public class Feature
    {
        private readonly List<PlugInItem> pluginsForFeature = new List<PlugInItem>();

        private bool enabled;
        private ReadOnlyCollection<PlugInItem> pluginsForFeatureReadOnly;

        /// <summary>
        /// Constructor that builds the Feature.
        /// </summary>
        /// <param name="name">Name for the feature.</param>
        public Feature(string name)
        {
            Name = name;
            pluginsForFeatureReadOnly = new ReadOnlyCollection<PlugInItem>(pluginsForFeature);
        }

        /// <summary>
        /// Constructor that builds the feature.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pluginsForFeature"></param>
        public Feature(string name, IEnumerable<PlugInItem> pluginsForFeature)
        {
            Name = name;
            this.pluginsForFeature = new List<PlugInItem>(pluginsForFeature);
            pluginsForFeatureReadOnly = new ReadOnlyCollection<PlugInItem>(this.pluginsForFeature);
        }

        /// <summary>
        /// Event that is fired when featuremodel data has changed.
        /// This can be used by listening service that needs to inform
        /// it's subscribers about service's data change.
        /// </summary>
        public event EventHandler<EventArgs> DataChanged;

        /// <summary>
        /// Gets or sets the feature availability. Feature can be Enabled or Disabled
        /// which causes all the plugins to be enabled or disabled on application
        /// selection.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                bool isDataChanged = enabled != value;
                enabled = value;

                if (isDataChanged)
                {
                    FireDataChangedEvent();
                }
            }
        }

        /// <summary>
        /// Name of the feature.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Collection of plugins that provide functionality to the feature.
        /// </summary>
        public ReadOnlyCollection<PlugInItem> PlugIns
        {
            get { return pluginsForFeatureReadOnly; }
        }

        /// <summary>
        /// Add plugin to this feature plugin implementation list.
        /// </summary>
        /// <param name="item">PlugInItem to add.</param>
        public void AddFeaturePlugInImplementation(PlugInItem item)
        {
            if (item == null || pluginsForFeature.Contains(item))
            {
                return;
            }

            pluginsForFeature.Add(item);
        }

        /// <summary>
        /// Adds set of plugins to this feature plugin implementation list.
        /// </summary>
        /// <param name="items">PlugInItems to add.</param>
        public void AddFeaturePlugInImplementation(ReadOnlyCollection<PlugInItem> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (PlugInItem item in items)
            {
                AddFeaturePlugInImplementation(item);
            }
        }

        protected void FireDataChangedEvent()
        {
            // Copying to a temporary variable is required for thread-safety.
            EventHandler<EventArgs> temporaryEventHandler = this.DataChanged;
            if (temporaryEventHandler != null)
            {
                temporaryEventHandler(this, EventArgs.Empty);
            }
        }
    }
}
