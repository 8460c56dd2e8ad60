/*
 * The application configuration as the tests need it: packages made in memory over the plain
 * configuration files that the reader parts ship beside their assemblies (Configuration/), plus
 * files that a test writes itself. The shell reads the same files through its package (.dpl)
 * reader.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;

namespace FeatureHost.Tests
{
    internal sealed class ConfigurationFolder : IApplicationConfiguration
    {
        private readonly List<Package> packages = new List<Package>();

        public static string Shipped(string fileName)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(ConfigurationFolder).Assembly.Location), "Configuration", fileName);
        }

        public void Add(string packageFileName, string packageType, string identifier, params PackageFile[] files)
        {
            packages.Add(new Package(packageFileName, new PackageContent(new PackageDescription(packageType, identifier), Array.AsReadOnly(files))));
        }

        public ReadOnlyCollection<Package> GetPackages(Predicate<Package> match)
        {
            return packages.FindAll(match).AsReadOnly();
        }

        public Package GetPackage(Predicate<Package> match)
        {
            return packages.Find(match);
        }

        public Package GetPackage(string packageFileName)
        {
            return packages.First(p => p.Path == packageFileName);
        }

        public void SetProperties(ApplicationConfigurationProperties properties)
        {
        }
    }
}
