/*
 * Marks a class as a feature. It records a name, a resource type, resource keys for the display
 * name and icon, and optionally one product adaptation name. The obsolete constructor turns a
 * connectivity type into that adaptation name. Every constructor rejects a null feature name,
 * resource source or display-name key, while the icon key may be null.
 */
namespace Nokia.CareSuite.PlugIns
{
    using System;

    /// <summary>
    /// Indicates that class is a feature manager.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class FeatureAttribute : Attribute
    {
        private readonly string featureName;
        private readonly string featureDisplayNameResourceKey;
        private readonly string featureIconResourceKey;
        private readonly string productAdaptationName;
        private readonly Type resourceSource;

        /// <summary>
        /// Constructs a new <see cref="FeatureAttribute"/>.
        /// </summary>
        [Obsolete]
        public FeatureAttribute(string featureName, ConnectivityType connectivityType, Type resourceSource, string featureDisplayNameResourceKey, string featureIconResourceKey) :
            this(featureName, (connectivityType == ConnectivityType.ALL) ? null : connectivityType.ToString().ToUpperInvariant(), resourceSource, featureDisplayNameResourceKey, featureIconResourceKey)
        {
        }

        /// <summary>
        /// Target of the obsolete overload. That overload passes null for ConnectivityType.ALL and
        /// otherwise the member's name upper-cased with the invariant culture, for example a member
        /// written Usb becomes "USB".
        /// </summary>
        public FeatureAttribute(string featureName, string productAdaptationName, Type resourceSource, string featureDisplayNameResourceKey, string featureIconResourceKey)
        {
            if (featureName == null)
                throw new ArgumentNullException("featureName");

            if (resourceSource == null)
                throw new ArgumentNullException("resourceSource");

            if (featureDisplayNameResourceKey == null)
                throw new ArgumentNullException("featureDisplayNameResourceKey");

            this.featureName = featureName;
            // Not checked, so a null adaptation name is stored as is.
            this.productAdaptationName = productAdaptationName;
            this.resourceSource = resourceSource;
            this.featureDisplayNameResourceKey = featureDisplayNameResourceKey;
            this.featureIconResourceKey = featureIconResourceKey;
        }

        /// <summary>
        /// Chains to the next constructor with a null icon key.
        /// </summary>
        public FeatureAttribute(string featureName, Type resourceSource, string featureDisplayNameResourceKey) :
            this(featureName, resourceSource, featureDisplayNameResourceKey, null)
        {
        }

        /// <summary>
        /// This overload never assigns productAdaptationName, so ProductAdaptationName is null for
        /// attributes built through it or through the three-argument form.
        /// </summary>
        public FeatureAttribute(string featureName, Type resourceSource, string featureDisplayNameResourceKey, string featureIconResourceKey)
        {
            // Repeats the checks of the adaptation overload because this constructor does not
            // chain to it.
            if (featureName == null)
                throw new ArgumentNullException("featureName");

            if (resourceSource == null)
                throw new ArgumentNullException("resourceSource");

            if (featureDisplayNameResourceKey == null)
                throw new ArgumentNullException("featureDisplayNameResourceKey");

            this.featureName = featureName;
            this.resourceSource = resourceSource;
            this.featureDisplayNameResourceKey = featureDisplayNameResourceKey;
            this.featureIconResourceKey = featureIconResourceKey;
        }

        /// <summary>
        /// Gets the resource source <see cref="Type"/>.
        /// </summary>
        public Type ResourceSource
        {
            get
            {
                return resourceSource;
            }
        }

        /// <summary>
        /// Gets the id of the product adaptation.
        /// </summary>
        public string ProductAdaptationName
        {
            get
            {
                return productAdaptationName;
            }
        }


        /// <summary>
        /// Gets the feature name.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return this.featureName;
            }
        }

        /// <summary>
        /// Gets the feature display name resource key.
        /// </summary>
        public string FeatureDisplayNameResourceKey
        {
            get
            {
                return this.featureDisplayNameResourceKey;
            }
        }

        /// <summary>
        /// Null when the attribute was built without an icon key.
        /// </summary>
        public string FeatureIconResourceKey
        {
            get { return this.featureIconResourceKey; }
        }
    }
}
