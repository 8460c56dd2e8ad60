/*
 * Keeps the packages read so far by the full path of their package file, so that each package
 * file is parsed and verified once per run.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Packaging;

    internal sealed class ApplicationConfigurationCache : IApplicationConfigurationCache
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<string, Package> packages = new Dictionary<string, Package>(StringComparer.OrdinalIgnoreCase);

        public Package Find(Predicate<Package> match)
        {
            lock (this.syncRoot)
            {
                return this.packages.Values.FirstOrDefault(p => match(p));
            }
        }

        public Package Find(string packagePath)
        {
            lock (this.syncRoot)
            {
                Package package;
                return this.packages.TryGetValue(packagePath, out package) ? package : null;
            }
        }

        public void Add(Package package, string packagePath)
        {
            lock (this.syncRoot)
            {
                this.packages[packagePath] = package;
            }
        }
    }
}
