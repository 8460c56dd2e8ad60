using System;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Provides data for events regarding implementation instances of features.
    /// </summary>
    public sealed class FeatureImplementationEventArgs : EventArgs
    {
        private readonly FeatureImplementation implementation;

        /// <summary>
        /// Constructs a new instance of the <see cref="FeatureImplementationEventArgs"/> class.
        /// </summary>
        /// <param name="implementation">The <see cref="FeatureImplementation"/> instance this
        /// object will provide information about.</param>
        public FeatureImplementationEventArgs(FeatureImplementation implementation)
        {
            this.implementation = implementation;
        }

        /// <summary>
        /// The feature implementation instance this object provides information about.
        /// </summary>
        public FeatureImplementation Implementation
        {
            get { return implementation; }
        }
    }
}
