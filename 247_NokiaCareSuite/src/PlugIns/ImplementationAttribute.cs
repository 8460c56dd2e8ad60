namespace Nokia.CareSuite.PlugIns
{
    using System;

    /// <summary>
    /// Attribute to select which implementation to create for the specified argument in the constructor of a concrete <see cref="IFeatureInfoProvider"/> implementation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public class ImplementationAttribute : Attribute
    {
        private readonly string implementationName;

        /// <summary>
        /// Initializes a new <see cref="ImplementationAttribute"/>.
        /// </summary>
        public ImplementationAttribute(string implementationName)
        {
            this.implementationName = implementationName;
        }

        /// <summary>
        /// Gets the name of the implementation of the component.
        /// </summary>
        public string ImplementationName
        {
            get
            {
                return this.implementationName;
            }
        }
    }
}
