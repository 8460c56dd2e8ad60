namespace Nokia.CareSuite.Features.Incubation {
    using System;

    /// <summary>
    /// Provides feature data for feature manager events that reference a single feature.
    /// </summary>
    public class FeatureEventArgs : EventArgs {
        private readonly FeatureInfo feature;

        /// <summary>
        /// Initializes a new instance of the <c>FeatureEventArgs</c> class.
        /// </summary>
        /// <param name="feature">the instance of <c>FeatureInfo</c> referenced by the event args.</param>
        public FeatureEventArgs(FeatureInfo feature) {
            if (feature == null) {
                throw new ArgumentNullException("feature");
            }

            this.feature = feature;
        }

        /// <summary>
        /// Gets the instance of <c>FeatureInfo</c> for the event args.
        /// </summary>
        public FeatureInfo Feature {
            get { return feature; }
        }
    }
}
