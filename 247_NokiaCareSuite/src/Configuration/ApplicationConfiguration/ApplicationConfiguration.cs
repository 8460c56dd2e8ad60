/*
 * The application configuration of an application: the packages (.dpl files) delivered in the
 * application's folder and its subfolders. A package is named by its path relative to that
 * folder (e.g. "product_support.dpl") or found by a predicate over all packages. Each package is
 * read once and then served from the cache. SetProperties sets how the packages are verified
 * before the first read; by default a digest present must match and none is required.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.IO;
    using Packaging;

    /// <summary>
    /// Provides access to the packages of the application configuration.
    /// </summary>
    public sealed class ApplicationConfiguration : IApplicationConfiguration
    {
        private const string PackageSearchPattern = "*.dpl";

        private readonly string rootDirectory;
        private readonly IFileHelper fileHelper;
        private readonly IApplicationConfigurationCache cache;
        private ApplicationConfigurationProperties properties = new ApplicationConfigurationProperties(true, false);

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfiguration"/> class.
        /// </summary>
        /// <param name="applicationInfo">The application whose configuration is read.</param>
        public ApplicationConfiguration(IApplicationInfo applicationInfo)
            : this(applicationInfo.ApplicationAssemblyDirectoryPath, new FileHelper(), new ApplicationConfigurationCache())
        {
        }

        internal ApplicationConfiguration(string rootDirectory, IFileHelper fileHelper, IApplicationConfigurationCache cache)
        {
            this.rootDirectory = rootDirectory;
            this.fileHelper = fileHelper;
            this.cache = cache;
        }

        public ReadOnlyCollection<Package> GetPackages(Predicate<Package> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            return new ReadOnlyCollection<Package>(this.ReadAllPackages().Where(p => match(p)).ToList());
        }

        public Package GetPackage(Predicate<Package> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            return this.ReadAllPackages().FirstOrDefault(p => match(p));
        }

        public Package GetPackage(string packageFileName)
        {
            if (string.IsNullOrEmpty(packageFileName))
            {
                throw new ArgumentNullException("packageFileName");
            }

            return this.ReadPackage(Path.GetFullPath(Path.Combine(this.rootDirectory, packageFileName)));
        }

        public void SetProperties(ApplicationConfigurationProperties properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            this.properties = properties;
        }

        private Package ReadPackage(string path)
        {
            Package package = this.cache.Find(path);
            if (package == null)
            {
                package = new PackageReader(this.fileHelper, this.properties).Read(path);
                if (package != null)
                {
                    this.cache.Add(package, path);
                }
            }

            return package;
        }

        private IEnumerable<Package> ReadAllPackages()
        {
            var directories = new Stack<string>();
            directories.Push(this.rootDirectory);
            while (directories.Count > 0)
            {
                string directory = directories.Pop();
                foreach (string file in this.fileHelper.GetFiles(directory, PackageSearchPattern).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    Package package = this.ReadPackage(Path.GetFullPath(file));
                    if (package != null)
                    {
                        yield return package;
                    }
                }

                if (Directory.Exists(directory))
                {
                    foreach (string subdirectory in Directory.GetDirectories(directory).OrderByDescending(d => d, StringComparer.OrdinalIgnoreCase))
                    {
                        directories.Push(subdirectory);
                    }
                }
            }
        }
    }
}
