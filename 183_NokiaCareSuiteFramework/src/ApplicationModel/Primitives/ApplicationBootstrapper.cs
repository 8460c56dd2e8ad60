/*
 * Starts an application from an assembly. Run calls the InitializeEnvironment hook, then RunCore
 * creates the Application through a factory, collects modules from a repository, initializes each
 * module with that application and runs it. Each step has a virtual Core method that subclasses
 * can override, and a non-virtual wrapper that turns a null result into a ContractException. After
 * the run, even if it throws, the application's exit code becomes the process exit code and the
 * application is disposed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Nokia.CareSuite.Framework.Primitives;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
    /// <summary>
    ///   This class is used as primitivey application entry point.
    /// </summary>
    public class ApplicationBootstrapper
    {
        #region Constructors

        /// <summary>
        /// Defaults to the process's entry assembly; where there is none, GetEntryAssembly yields
        /// null and the chained constructor throws ArgumentNullException.
        /// </summary>
        public ApplicationBootstrapper() : this(Assembly.GetEntryAssembly()) {}

        public ApplicationBootstrapper(Assembly applicationAssembly)
        {
            if (applicationAssembly == null) throw new ArgumentNullException("applicationAssembly");

            this.applicationAssembly = applicationAssembly;
        }

        #endregion

        #region Properties

        public Assembly ApplicationAssembly
        {
            get { return applicationAssembly; }
        }

        private readonly Assembly applicationAssembly;
        #endregion

        #region Methods

        /// <summary>
        /// The environment hook runs before RunCore, so an override's setup is in place before the
        /// application or any module is created.
        /// </summary>
        public void Run()
        {
            InitializeEnvironment();

            RunCore();
        }

        /// <summary>
        /// Creation goes through GetApplicationFactory, so a null factory from an override is
        /// reported before CreateApplication is ever called.
        /// </summary>
        protected internal virtual Application GetApplicationCore()
        {
            ApplicationFactory applicationFactory = GetApplicationFactory();
            return applicationFactory.CreateApplication();
        }

        protected internal virtual ApplicationFactory GetApplicationFactoryCore()
        {
            return new AssemblyApplicationFactory(applicationAssembly);
        }

        /// <summary>
        /// Modules come from the repository returned by GetModuleRepository; overriding this method
        /// bypasses the repository entirely.
        /// </summary>
        protected internal virtual IEnumerable<IApplicationModule> GetModulesCore()
        {
            ApplicationModuleRepository moduleRepository = GetModuleRepository();
            return moduleRepository.GetModules();
        }

        protected internal virtual ApplicationModuleRepository GetModuleRepositoryCore()
        {
            // Both repositories read the same assembly, and AggregateModuleRepository combines
            // their modules into one source.
            return new AggregateModuleRepository(new ApplicationModuleRepository[] {new AssemblyModuleRepository(applicationAssembly),new AssemblyIncludeModuleRepository(applicationAssembly)});
        }

        protected internal ApplicationFactory GetApplicationFactory()
        {
            ApplicationFactory applicationFactory = GetApplicationFactoryCore();
            if (applicationFactory == null)
            {
                throw new ContractException(string.Format(
                                                                Resources.
                                                                          ContractException_Message_ApplicationFactoryProvidedByApplicationBootstrapperIsNull,
                                                                this));
            }
            return applicationFactory;
        }

        protected internal IEnumerable<IApplicationModule> GetModules()
        {
            IEnumerable<IApplicationModule> modules = GetModulesCore();
            if (modules == null)
            {
                throw new ContractException(string.Format(Resources.
                                                                      ContractException_Message_ApplicationModuleCollectionProvidedByApplicationBootstrapperIsNull,
                                                                    this));
            }
            return modules;
        }

        protected internal ApplicationModuleRepository GetModuleRepository()
        {
            ApplicationModuleRepository moduleRepository = GetModuleRepositoryCore();
            if (moduleRepository == null)
            {
                throw new ContractException(string.Format(Resources.
                                                                          ContractException_Message_ApplicationModuleRepositoryProvidedByApplicationBootstrapperIsNull,
                                                                    this));
            }
            return moduleRepository;
        }

        /// <summary>
        /// Modules are initialized in enumeration order; an exception from one stops the rest, and
        /// RunCore's finally block still disposes the application.
        /// </summary>
        protected internal void InitializeModules(Application application, IEnumerable<IApplicationModule> modules)
        {
            foreach (var module in modules)
            {
                module.Initialize(application);
            }
        }

        protected Application GetApplication()
        {
            Application application = GetApplicationCore();
            if (application == null)
            {
                throw new ContractException(string.Format(
                                                                Resources.
                                                                          ContractException_Message_ApplicationProvidedByApplicationBootstrapperIsNull, this));
            }
            return application;
        }

        protected virtual void InitializeEnvironment() { }

        protected virtual void RunCore()
        {
            // Starts as null so the finally block can tell whether creation succeeded; if
            // GetApplication throws, nothing is disposed and the exit code is left unchanged.
            Application application = null;
            try
            {
                application = GetApplication();

                var modules = GetModules();
                InitializeModules(application, modules);

                application.Run();
            }
            finally
            {
                if (application != null)
                {
                    // The exit code is copied before Dispose, and also when module initialization
                    // or Run throws, so the process reports whatever code the application holds at
                    // that point.
                    Environment.ExitCode = application.ExitCode;

                    application.Dispose();
                }
            }
        }

        #endregion
    }
}
