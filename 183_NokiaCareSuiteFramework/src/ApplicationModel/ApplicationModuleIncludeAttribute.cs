namespace Nokia.CareSuite.Framework.ApplicationModel
{
    using System;

    /// <summary>
    /// Link Application Module to this assembly, because types has defined as 'string'
    /// in the configuration (implementation of Factory Method creation pattern).
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly,
        AllowMultiple = true,Inherited = false)]
    public class ApplicationModuleIncludeAttribute : Attribute
    {
        /// <summary>
        /// The module type.
        /// </summary>
        private readonly Type moduleType;

        /// <summary>
        /// Initializes a new instance of the ApplicationModuleIncludeAttribute
        /// </summary>
        /// <param name="moduleType">module type</param>
        public ApplicationModuleIncludeAttribute(Type moduleType)
        {
            if (moduleType == null)
            {
                throw new ArgumentNullException("moduleType");
            }

            this.moduleType = moduleType;
        }

        /// <summary>
        /// Initializes a new instance of the ApplicationModuleIncludeAttribute
        /// </summary>
        /// <param name="moduleTypeName">module Type Name</param>
        public ApplicationModuleIncludeAttribute(string moduleTypeName)
            : this(Type.GetType(moduleTypeName, true))
        {
        }

        /// <summary>
        /// Gets the module type.
        /// </summary>
        public Type ModuleType
        {
            get { return moduleType; }
        }
    }
}
