/*
 * Serves as the base source of application modules. Callers use GetModules, which wraps the
 * overridable GetModulesCore and refuses a null result. The base implementation returns an empty
 * array, so a plain instance contributes no modules.
 */
namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
    using System.Collections.Generic;

    using Nokia.CareSuite.Framework.Primitives;
    using Nokia.CareSuite.Framework.Properties;

    /// <summary>
    /// Base-class for implementations that provide application modules
    /// to CST application model.
    /// </summary>
    public class ApplicationModuleRepository
    {
        /// <summary>
        /// Retrieves the application modules provided by the repository.
        /// </summary>
        /// <returns>An ordered enumerable of application module instances
        /// provided by a module repository.</returns>
        public IEnumerable<IApplicationModule> GetModules()
        {
            var allModules = this.GetModulesCore();
            if (allModules == null)
            {
                // A null collection from an override is reported as a ContractException. The
                // message is formatted with this instance through its ToString, which identifies
                // the repository that returned null.
                throw new ContractException(string.Format(Resources.ContractException_Message_ApplicationModuleCollectionProvidedByApplicationModuleRepositoryIsNull, this));
            }

            // Returned as is, without copying, so its order and any deferred evaluation are
            // exactly what the override produced.
            return allModules;
        }

        /// <summary>
        /// Derived implementations return an enumerable of modules
        /// provided by the repository.
        /// </summary>
        /// <returns>An ordered enumerable of available modules.</returns>
        protected internal virtual IEnumerable<IApplicationModule> GetModulesCore()
        {
            return new IApplicationModule[] { };
        }
    }
}
