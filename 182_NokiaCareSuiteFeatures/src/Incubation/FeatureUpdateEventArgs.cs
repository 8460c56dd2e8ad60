namespace Nokia.CareSuite.Features.Incubation {
    using System;

    /// <summary>
    /// Provides feature data for feature manager events that reference an updated feature.
    /// </summary>
    public class FeatureUpdateEventArgs : EventArgs {
        private readonly FeatureInfo oldFeature;
        private readonly FeatureInfo newFeature;

        /// <summary>
        /// Initializes a new instance of the <c>FeatureUpdateEventArgs</c> class.
        /// </summary>
        /// <param name="oldFeature">the old instance of <c>FeatureInfo</c> instance associated with the event args.</param>
        /// <param name="newFeature">the new instance of <c>FeatureInfo</c> instance associated with the event args.</param>
        public FeatureUpdateEventArgs(FeatureInfo oldFeature, FeatureInfo newFeature) {
            if (oldFeature == null) {
                throw new ArgumentNullException("oldFeature");
            }
            if (newFeature == null) {
                throw new ArgumentNullException("newFeature");
            }

            this.oldFeature = oldFeature;
            this.newFeature = newFeature;
        }

        /// <summary>
        /// Gets the old instance of <c>FeatureInfo</c> for the event args.
        /// </summary>
        public FeatureInfo OldFeature {
            get { return oldFeature; }
        }

        /// <summary>
        /// Gets the new instance of <c>FeatureInfo</c> for the event args.
        /// </summary>
        public FeatureInfo NewFeature {
            get { return newFeature; }
        }
    }
}
