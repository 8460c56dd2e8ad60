/*
 * Combines several module repositories into one by concatenating their modules in the order the
 * sources are enumerated. Because it derives from ApplicationModuleRepository, an aggregate can
 * itself be a source inside another aggregate. The sources are queried again each time
 * GetModulesCore runs. A failure from any source is rethrown as a single InvalidOperationException
 * that wraps the original exception.
 */
namespace Nokia.CareSuite.Framework.ApplicationModel
{
    using System;
    using System.Collections.Generic;

    using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
    using Properties;

    /// <summary>
    /// A module repository is a source for modules. The AggregateModuleRepository
    /// will use all modules retrieved from the source module repositories.
    /// </summary>
    public class AggregateModuleRepository : ApplicationModuleRepository
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateModuleRepository"/> class.
        /// </summary>
        /// <param name="moduleRepositories">A module repository is a source for modules. 
        /// The AggregateModuleRepository will use all modules retrieved from the source module repositories.
        /// </param>
        public AggregateModuleRepository(IEnumerable<ApplicationModuleRepository> moduleRepositories)
        {
            if (moduleRepositories == null)
            {
                // Only the collection itself is checked. A null entry inside it fails later,
                // during GetModulesCore, and surfaces there as the wrapping
                // InvalidOperationException.
                throw new ArgumentNullException("moduleRepositories");
            }

            // The enumerable is stored by reference, not copied. Changes the caller makes to it
            // after construction are seen on later calls.
            this.moduleRepositories = moduleRepositories;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateModuleRepository"/> class.
        /// </summary>
        /// <param name="moduleRepositories">A module repository is a source for modules. 
        /// The AggregateModuleRepository will use all modules retrieved from the source module repositories.
        /// </param>
        public AggregateModuleRepository(params ApplicationModuleRepository[] moduleRepositories)
            : this((IEnumerable<ApplicationModuleRepository>)moduleRepositories)
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// The sources, in the order their modules are concatenated. The sequence is enumerated
        /// afresh on every GetModulesCore call.
        /// </summary>
        private readonly IEnumerable<ApplicationModuleRepository> moduleRepositories;

        #endregion

        #region Methods

        /// <summary>
        /// For all registered module repositories in the AggregateModuleRepository,
        /// their modules are enumerated and returned from this method.
        /// </summary>
        /// <returns>Enumerable of IApplicationModules</returns>
        protected internal override IEnumerable<IApplicationModule> GetModulesCore()
        {
            List<IApplicationModule> results = new List<IApplicationModule>();

            try
            {
                // Each source is queried through GetModules rather than GetModulesCore. A source
                // that returns null therefore raises ContractException, which the catch below
                // wraps.
                foreach (ApplicationModuleRepository source in this.moduleRepositories)
                {
                    IEnumerable<IApplicationModule> list = source.GetModules();
                    // AddRange enumerates each source's modules immediately, so errors from
                    // deferred sequences also surface inside the try. Modules returned by several
                    // sources are kept as duplicates.
                    results.AddRange(list);
                }
            }
            catch (Exception e)
            {
                // One failing source aborts the whole aggregation. The partial results are
                // discarded, and the original exception is kept as InnerException.
                throw new InvalidOperationException(Resources.InvalidOperationException_Message_FailedToRetrieveApplicationModulesFromOneOfApplicationModuleRepositories, e);
            }

            // Returns a read-only wrapper over a fresh list, so callers cannot alter it and each
            // call builds a new one. For example, sources yielding [A, B] and [C] give [A, B, C].
            return results.AsReadOnly();
        }
        #endregion
    }
}
