namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Specifies the implementation of a feature.
    /// </summary>
    [DebuggerDisplay(@"\{ImplementingType = {implementingType}}")]
    public sealed class FeatureImplementation
    {
        private readonly string featureName;
        private readonly Type implementingType;
        private readonly Func<object> getInstance;

        /// <summary>
        /// Initializes a new instance of <see cref="FeatureImplementation"/> class with the feature name,
        /// implementing type and instance provider.
        /// </summary>
        /// <param name="featureName">The name of the feature.</param>
        /// <param name="implementingType">The type that implements this feature.</param>
        /// <param name="instanceProvider">Provider method for getting an instance of the class that implements this feature.</param>
        /// <exception cref="ArgumentNullException">This exception is thrown whenever a required parameter is missing.</exception>
        public FeatureImplementation(string featureName, Type implementingType, Func<object> instanceProvider)
        {
            if (featureName == null)
            {
                throw new ArgumentNullException("featureName");
            }

            if (implementingType == null)
            {
                throw new ArgumentNullException("implementingType");
            }

            if (instanceProvider == null)
            {
                throw new ArgumentNullException("instanceProvider");
            }

            this.featureName = featureName;
            this.implementingType = implementingType;
            this.getInstance = instanceProvider;
        }

        /// <summary>
        /// Gets the implementing type.
        /// </summary>
        public Type ImplementingType
        {
            get { return implementingType; }
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <value>Name of the feature.</value>
        public string FeatureName
        {
            get { return featureName; }
        }

        /// <summary>
        /// Gets the instance of class that implements this feature.
        /// </summary>
        /// <value>The instance of class that implements this feature.</value>
        public object Instance
        {
            get
            {
                return getInstance();
            }
        }
    }
}
