using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureLayout;
using Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.OpenProduct;
using Nokia.CareSuite.PlugIns.PelravikProductModeConstraintExtension;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Xunit;

namespace FeatureHost.Tests
{
    /// <summary>
    /// Joins product selection, the feature host and the feature layout the way the shell does:
    /// the plug-ins of a folder become features through the RD plug-in catalog and MEF, one
    /// module holds them, and the selected product decides which are supported and how they are
    /// laid out.
    /// </summary>
    public class FeatureHostTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "FeatureHostTests_" + Guid.NewGuid().ToString("N"));
        private readonly ConfigurationFolder configuration = new ConfigurationFolder();
        private readonly SelectedProduct selectedProduct;
        private readonly FeatureHostModule plugInsModule;
        private readonly Nokia.CareSuite.PlugIns.FeatureHost.FeatureHost featureHost;

        public FeatureHostTests()
        {
            Directory.CreateDirectory(folder);
            string layoutFile = Path.Combine(folder, "default_layout.xml");
            File.Copy(ConfigurationFolder.Shipped("default_layout.xml"), layoutFile);
            configuration.Add("product_support.dpl", "CareProductSupportConfiguration", "product_support",
                new PackageFile(ConfigurationFolder.Shipped("product_support.xml"), "CareProductSupportConfiguration"),
                new PackageFile(layoutFile, "CareDefaultLayoutConfiguration"));

            // The Draco product of the shipped list supports the test plug-ins' Selftest and SIM Test, not Refurbish.
            string featureSupportFile = Path.Combine(folder, "feature_support_rm-639.xml");
            File.WriteAllText(featureSupportFile,
                "<FeatureSupportConfiguration xmlns=\"urn:careconfiguration:featuresupport:1\"><SupportedFeatures>" +
                "<Feature><Name>Selftest</Name><Implementation>" + typeof(TestSelftestView).FullName + ", FeatureHost.Tests</Implementation></Feature>" +
                "<Feature><Name>SIM Test</Name><Implementation>" + typeof(TestSimTestView).FullName + ", FeatureHost.Tests</Implementation></Feature>" +
                "</SupportedFeatures></FeatureSupportConfiguration>");
            configuration.Add("rm-639.dpl", "CareFeatureSupportConfiguration", "RM-639",
                new PackageFile(featureSupportFile, "CareFeatureSupportConfiguration"));

            var selectedConnection = new SelectedConnection();
            selectedProduct = new SelectedProduct(selectedConnection, configuration);
            selectedProduct.Initialize();

            var featureSupportConfigurationReader = new FeatureSupportConfigurationReader();
            featureSupportConfigurationReader.AddExtensionReader(PelravikProductModeConstraintReader.Instance.TryRead);
            featureHost = new Nokia.CareSuite.PlugIns.FeatureHost.FeatureHost(
                configuration, new ProductSupportConfigurationReader(), featureSupportConfigurationReader, selectedProduct, selectedConnection);
            featureHost.SetFeatureSupportConstraint(new PelravikProductModeFeatureSupportConstraint(selectedConnection, selectedProduct));

            var container = new CompositionContainer(new RDInteropFeatureCatalog(Path.GetDirectoryName(typeof(TestSelftestView).Assembly.Location)), true);
            plugInsModule = new FeatureHostModule(new CompositionFeatureCatalog(container.GetExports<object, IFeatureMetadata>("Feature")));
            plugInsModule.Initialize();

            featureHost.SetModules(new[] { plugInsModule });
            featureHost.Initialize();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OpenedProductSupportsTheFeaturesOfItsFeatureSupportConfiguration()
        {
            Assert.False(featureHost.GetFeature("Selftest").IsSupported);

            selectedProduct.OpenProduct("RM-639", "Draco RM-639");

            Assert.Equal(new[] { "Refurbish", "SIM Test", "Selftest" }, featureHost.GetFeatures().Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.True(featureHost.GetFeature("Selftest").IsSupported);
            Assert.True(featureHost.GetFeature("SIM Test").IsSupported);
            Assert.False(featureHost.GetFeature("Refurbish").IsSupported);
        }

        [Fact]
        public void LayoutOrdersTheFeaturesAsTheLayoutFileSays()
        {
            var featureLayout = new FeatureLayout(plugInsModule, selectedProduct, configuration, new FeatureLayoutConfigurationReader()) { AddFeaturesWithoutLayout = false };

            selectedProduct.OpenProduct("RM-639", "Draco RM-639");
            IFeatureGroup root = featureLayout.FeatureGroup;

            Assert.Equal("Tests", root.FeatureGroups.Single().Name);
            Assert.Equal(new[] { "SIM Test", "Selftest" }, root.FeatureGroups.Single().Features.Select(f => f.Name));
            Assert.Equal(new[] { "Refurbish" }, root.Features.Select(f => f.Name));
        }

        [Fact]
        public void LayoutFileThatIsNoXmlIsReportedAsFailedRead()
        {
            File.WriteAllText(Path.Combine(folder, "default_layout.xml"), "FeatureGroups: Tests");
            selectedProduct.OpenProduct("RM-639", "Draco RM-639");
            var featureLayout = new FeatureLayout(plugInsModule, selectedProduct, configuration, new FeatureLayoutConfigurationReader());

            Assert.Throws<InvalidOperationException>(() => featureLayout.FeatureGroup);
        }

        [Fact]
        public void NestedGroupThatEndsItsGroupKeepsItsFeaturesToItself()
        {
            File.WriteAllText(Path.Combine(folder, "default_layout.xml"),
                "<FeatureGroups><FeatureGroup Name=\"Tests\"><Feature>Selftest</Feature>" +
                "<FeatureGroup Name=\"SIM\"><Feature>SIM Test</Feature></FeatureGroup></FeatureGroup></FeatureGroups>");
            var featureLayout = new FeatureLayout(plugInsModule, selectedProduct, configuration, new FeatureLayoutConfigurationReader()) { AddFeaturesWithoutLayout = false };

            selectedProduct.OpenProduct("RM-639", "Draco RM-639");
            IFeatureGroup tests = featureLayout.FeatureGroup.FeatureGroups.Single();

            Assert.Equal(new[] { "Selftest" }, tests.Features.Select(f => f.Name));
            Assert.Equal(new[] { "SIM Test" }, tests.FeatureGroups.Single().Features.Select(f => f.Name));
        }

        [Fact]
        public void EmptyFeatureGroupsAreLaidOutEmpty()
        {
            File.WriteAllText(Path.Combine(folder, "default_layout.xml"),
                "<FeatureGroups><FeatureGroup Name=\"Tests\"><Feature>Selftest</Feature><FeatureGroup Name=\"Calibrations\" /></FeatureGroup>" +
                "<FeatureGroup Name=\"Tools\" /></FeatureGroups>");
            var featureLayout = new FeatureLayout(plugInsModule, selectedProduct, configuration, new FeatureLayoutConfigurationReader()) { AddFeaturesWithoutLayout = false };

            selectedProduct.OpenProduct("RM-639", "Draco RM-639");
            IFeatureGroup root = featureLayout.FeatureGroup;

            Assert.Equal(new[] { "Tests", "Tools" }, root.FeatureGroups.Select(g => g.Name));
            Assert.Equal(new[] { "Selftest" }, root.FeatureGroups.First().Features.Select(f => f.Name));
            Assert.Equal(new[] { "Calibrations" }, root.FeatureGroups.First().FeatureGroups.Select(g => g.Name));
            Assert.Empty(root.FeatureGroups.Last().Features);
        }

        [Fact]
        public void ProductIsSelectedFromTheSupportedProductsList()
        {
            var openProduct = new OpenProductModel(configuration, new ProductSupportConfigurationReader(), selectedProduct);
            SelectedProductEventArgs raised = null;
            selectedProduct.ProductTypeChanged += (s, e) => raised = e;

            var products = openProduct.GetSupportedProducts();
            openProduct.OpenProduct(products.Single(p => p.ProductType == "RM-639"));

            Assert.Equal(8, products.Count);
            Assert.Equal("RM-639", raised.ProductType);
            Assert.Equal("Draco RM-639", selectedProduct.ProductName);
            Assert.True(selectedProduct.IsProductTypeForced);
        }

        [Fact]
        public void ShippedConfigurationSupportsAProductOfEachFamilyThatTheShellCreates()
        {
            IProductSupportConfiguration products;
            using (var stream = File.OpenRead(ConfigurationFolder.Shipped("product_support.xml")))
            {
                products = new ProductSupportConfigurationReader().Read(stream);
            }

            var familyFeatures = new[] { "Papi:Touch Display Test", "Draco:Pattern Test", "Wezen:Product Info", "Pelravik:Product Mode", "ChiTest:ALS Calibration" };
            foreach (var familyFeature in familyFeatures.Select(f => f.Split(':')))
            {
                IProductSupportInfo product = products.GetProductSupport(p => p.ProductAdaptationName == familyFeature[0]);
                Assert.True(product.IsProductSupported, familyFeature[0]);

                string featureSupportFile = "feature_support_" + Path.GetFileNameWithoutExtension(product.FeatureSupportConfigurationPath) + ".xml";
                using (var stream = File.OpenRead(ConfigurationFolder.Shipped(featureSupportFile)))
                {
                    Assert.True(new FeatureSupportConfigurationReader().Read(stream).IsFeatureSupported(familyFeature[1]), familyFeature[0]);
                }
            }
        }
    }
}
