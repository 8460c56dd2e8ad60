using System;
using System.Collections.Generic;
using System.Reflection;
using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
using Nokia.CareSuite.Framework.Primitives;

namespace Nokia.CareSuite.Framework.ApplicationModel
{
    /// <summary>
    /// Represents an <see cref="ApplicationFactory"/> that determines the appropriate 
    /// application from a given assembly and creates an instance of that application.
    /// </summary>
    public class AssemblyApplicationFactory : ApplicationFactory
    {
        private readonly Assembly assembly;

        /// <summary>
        /// Initializes a new instance of <see cref="AssemblyApplicationFactory"/>.
        /// </summary>
        /// <param name="assembly">The assembly that contains the application to create instances of.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="assembly"/> is null.</exception>
        public AssemblyApplicationFactory(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            this.assembly = assembly;
        }

        /// <summary>
        /// Gets the assembly that contains the application to create instances of.
        /// </summary>
        public Assembly Assembly
        {
            get
            {
                return this.assembly;
            }
        }

        /// <summary>
        /// Gets all the exported types in the assembly.
        /// </summary>
        /// <returns>A collection containing all the exported types in the assembly.</returns>
        internal IEnumerable<Type> GetExportedTypes()
        {
            return this.assembly.GetExportedTypes();
        }

        /// <summary>
        /// Creates the <see cref="Application"/> to use in the current environment.
        /// </summary>
        /// <returns>A concrete <see cref="Application"/> which can be installed and run.</returns>
        protected internal override Application CreateApplicationCore()
        {
            Type applicationType = this.GetApplicationType();

            Application application = this.CreateApplication(applicationType);

            return application;
        }

        /// <summary>
        /// Creates an instance of <see cref="Application"/> type specified by <paramref name="applicationType"/>.
        /// </summary>
        /// <param name="applicationType">The type of the application to create instance of.</param>
        /// <returns>An instance of the application of type specified by <paramref name="applicationType"/>.</returns>
        protected internal virtual Application CreateApplicationCore(Type applicationType)
        {
            return (Application)Activator.CreateInstance(applicationType);
        }

        /// <summary>
        /// Gets the type of the application to create.
        /// </summary>
        /// <returns>Type of the application to create.</returns>
        /// <exception cref="InvalidOperationException">If none or more than one type is provided.</exception>
        protected internal virtual Type GetApplicationTypeCore()
        {
            IEnumerable<Type> exportedTypes = this.GetExportedTypes();
            Type applicationType = null;
            foreach (var exportedType in exportedTypes)
            {
                if (IsApplicationType(exportedType))
                {
                    if (applicationType != null)
                    {
                        throw new InvalidOperationException(String.Format(Properties.Resources.InvalidOperationException_Message_ApplicationTypeProvidedMultipleTimesByAssembly, this.assembly));
                    }

                    applicationType = exportedType;
                }
            }

            if (applicationType == null)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.InvalidOperationException_Message_ApplicationTypeNotProvidedByAssembly, this.assembly));
            }

            return applicationType;
        }

        /// <summary>
        /// Creates an instance of <see cref="Application"/> type specified by <paramref name="applicationType"/>.
        /// </summary>
        /// <param name="applicationType">The type of the application to create instance of.</param>
        /// <returns>An instance of the application of type specified by <paramref name="applicationType"/>.</returns>
        /// <exception cref="ContractException">If the returned <see cref="Application"/> object is null.</exception>
        protected Application CreateApplication(Type applicationType)
        {
            Application application = this.CreateApplicationCore(applicationType);
            if (application == null)
            {
                throw new ContractException(String.Format(Properties.Resources.ContractException_Message_ApplicationProvidedByAssemblyApplicationFactoryIsNull, this));
            }

            return application;
        }

        /// <summary>
        /// Gets the type of the application to create.
        /// </summary>
        /// <returns>Type of the application to create.</returns>
        /// <exception cref="InvalidOperationException">If none or more than one type is provided.</exception>
        /// <exception cref="ContractException">If the returned type is null.</exception>
        protected virtual Type GetApplicationType()
        {
            var type = this.GetApplicationTypeCore();
            if (type == null)
            {
                throw new ContractException(String.Format(Properties.Resources.ContractException_Message_ApplicationTypeProvidedByAssemblyApplicationFactoryIsNull, this));
            }

            return type;
        }

        private static bool IsApplicationType(Type type)
        {
            return typeof(Application).IsAssignableFrom(type) && !type.IsAbstract;
        }
    }
}
