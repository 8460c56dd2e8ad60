/*
 * Carries a feature as it was before and after a change, for FeatureUpdated subscribers and module
 * notifications; both values are fixed once built.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;

    public class FeatureUpdatedEventArgs : EventArgs
    {
        private readonly Feature oldFeature;
        private readonly Feature newFeature;

        /// <summary>
        /// A null for either argument throws, so handlers can read both properties without checks.
        /// </summary>
        public FeatureUpdatedEventArgs(Feature oldFeature, Feature newFeature)
        {
            if (oldFeature == null)
            {
                throw new ArgumentNullException("oldFeature");
            }

            if (newFeature == null)
            {
                throw new ArgumentNullException("newFeature");
            }

            this.oldFeature = oldFeature;
            this.newFeature = newFeature;
        }

        public Feature OldFeature
        {
            get { return oldFeature; }
        }

        public Feature NewFeature
        {
            get { return newFeature; }
        }
    }
}
