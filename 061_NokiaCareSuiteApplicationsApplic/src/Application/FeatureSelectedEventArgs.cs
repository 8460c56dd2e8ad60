/*
 * Carries the name of the feature whose button was clicked in the feature list.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    using System;

    /// <summary>
    /// Event arguments of a feature selection.
    /// </summary>
    public class FeatureSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSelectedEventArgs"/> class.
        /// </summary>
        /// <param name="featureName">The name of the selected feature.</param>
        public FeatureSelectedEventArgs(string featureName)
        {
            this.FeatureName = featureName;
        }

        /// <summary>
        /// Gets the name of the selected feature.
        /// </summary>
        public string FeatureName { get; private set; }
    }
}
