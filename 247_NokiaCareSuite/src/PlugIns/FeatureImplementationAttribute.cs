namespace Nokia.CareSuite.PlugIns
{
    using System;

    /// <summary>
    /// Describes an adaptation of a feature.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class FeatureImplementationAttribute : Attribute
    {
        private readonly string adaptationName;

        /// <summary>
        /// Cosntructs a new <see cref="FeatureImplementationAttribute"/> instance.
        /// </summary>
        public FeatureImplementationAttribute(string adaptationName)
        {
            if (adaptationName == null)
                throw new ArgumentNullException("adaptationName");

            this.adaptationName = adaptationName;
        }

        /// <summary>
        /// Gets the name of the adaptation.
        /// </summary>
        public string AdaptationName
        {
            get
            {
                return this.adaptationName;
            }
        }
    }
}
