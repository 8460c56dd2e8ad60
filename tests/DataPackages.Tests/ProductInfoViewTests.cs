using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ProductInfo;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace DataPackages.Tests
{
    /// <summary>
    /// The product info plug-in as the shell's main form initializes it, over the product
    /// support list that ships with its reader (Configuration/product_support.xml).
    /// </summary>
    public sealed class ProductInfoViewTests
    {
        [Fact]
        public void ShowsTheNameOfTheSelectedProduct()
        {
            var configuration = new ConfigurationFolder();
            configuration.Add("product_support.dpl", "CareProductSupportConfiguration", "product_support",
                new PackageFile(Path.Combine(Path.GetDirectoryName(typeof(ProductInfoViewTests).Assembly.Location), "Configuration", "product_support.xml"), "CareProductSupportConfiguration"));
            configuration.Add("rm-639.dpl", "CareFeatureSupportConfiguration", "RM-639");
            var selectedProduct = new SelectedProduct(new SelectedConnection(), configuration);
            selectedProduct.Initialize();
            var reports = new List<ActionReport>();
            var reporting = new ActionReporting();
            reporting.ReportSent += (sender, e) => reports.Add(e.Report);

            using (var view = new ProductInfoView())
            {
                view.Initialize(selectedProduct, configuration, new ProductSupportConfigurationReader(), reporting);
                var label = view.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).OfType<Label>().Single();
                string before = label.Text;

                selectedProduct.OpenProduct("RM-639", "Draco RM-639");

                Assert.Equal("< No Product Selected >", before);
                Assert.Equal("Draco RM-639", label.Text);
                Assert.Equal(ActionStatus.Succeeded, reports.Last().Status);
            }
        }

        /// <summary>The application configuration over packages made in memory.</summary>
        private sealed class ConfigurationFolder : IApplicationConfiguration
        {
            private readonly List<Package> packages = new List<Package>();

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
}
