/*
 * Describes the running application from its entry assembly: where the assembly file lies and
 * what its assembly attributes say (title, product, company, version). The paths come from the
 * assembly location; the names fall back to the assembly name where an attribute is missing.
 */
namespace Nokia.CareSuite.Applications
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Provides information about an application, read from its entry assembly.
    /// </summary>
    public sealed class ApplicationInfo : IApplicationInfo
    {
        private static ApplicationInfo currentApplicationInfo;

        private readonly IAssembly assembly;

        internal ApplicationInfo(IAssembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            this.assembly = assembly;
        }

        /// <summary>
        /// Gets the information of the application of the current process.
        /// </summary>
        public static ApplicationInfo CurrentApplicationInfo
        {
            get
            {
                if (currentApplicationInfo == null)
                {
                    currentApplicationInfo = new ApplicationInfo(new ApplicationEnvironment().GetEntryAssembly());
                }

                return currentApplicationInfo;
            }
        }

        public string ApplicationAssemblyFilePath
        {
            get { return this.assembly.Location; }
        }

        public string ApplicationAssemblyDirectoryPath
        {
            get { return Path.GetDirectoryName(this.ApplicationAssemblyFilePath); }
        }

        public string ApplicationAssemblyFileName
        {
            get { return Path.GetFileName(this.ApplicationAssemblyFilePath); }
        }

        public string ApplicationAssemblyName
        {
            get { return new AssemblyName(this.assembly.FullName).Name; }
        }

        /// <summary>
        /// Gets the application identifier: the first number of the assembly's
        /// <see cref="AssemblyConfigurationAttribute"/>, or 0 when it carries none.
        /// </summary>
        public int ApplicationId
        {
            get
            {
                var attribute = (AssemblyConfigurationAttribute)this.assembly.GetCustomAttribute(typeof(AssemblyConfigurationAttribute));
                int id;
                return attribute != null && int.TryParse(attribute.Configuration, out id) ? id : 0;
            }
        }

        public string ApplicationName
        {
            get
            {
                var attribute = (AssemblyTitleAttribute)this.assembly.GetCustomAttribute(typeof(AssemblyTitleAttribute));
                return attribute != null && !string.IsNullOrEmpty(attribute.Title) ? attribute.Title : this.ApplicationAssemblyName;
            }
        }

        public string ApplicationDisplayName
        {
            get
            {
                var attribute = (AssemblyProductAttribute)this.assembly.GetCustomAttribute(typeof(AssemblyProductAttribute));
                return attribute != null && !string.IsNullOrEmpty(attribute.Product) ? attribute.Product : this.ApplicationName;
            }
        }

        public string CompanyName
        {
            get
            {
                var attribute = (AssemblyCompanyAttribute)this.assembly.GetCustomAttribute(typeof(AssemblyCompanyAttribute));
                return attribute != null ? attribute.Company : string.Empty;
            }
        }

        public string ApplicationVersion
        {
            get
            {
                var attribute = (AssemblyFileVersionAttribute)this.assembly.GetCustomAttribute(typeof(AssemblyFileVersionAttribute));
                return attribute != null ? attribute.Version : new AssemblyName(this.assembly.FullName).Version.ToString();
            }
        }

        /// <summary>
        /// Creates the information of the application of the specified entry assembly.
        /// </summary>
        /// <param name="assembly">The entry assembly.</param>
        /// <returns>The application information.</returns>
        public static ApplicationInfo FromAssembly(Assembly assembly)
        {
            return new ApplicationInfo(new AssemblyAdapter(assembly));
        }
    }
}
