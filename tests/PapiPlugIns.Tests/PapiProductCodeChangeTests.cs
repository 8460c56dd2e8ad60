using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.Integration.Enterprise;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
using Nokia.CareSuite.Reporting.FiReReporting;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiProductCodeChangeTests
    {
        [Fact]
        public void ProductCodeChangeProgramsThePhoneWithTheChosenPackagesCode()
        {
            WithPackages(folder =>
            {
                using (var session = new PapiPhoneSession("papi.charger = Charging", "papi.battery.bars = 4", "papi.battery.maxbars = 4"))
                {
                    var model = new PapiProductCodeChangeModel(session.Papi, null, null, null);
                    var package = model.GetDataPackages(new List<string> { folder }).Single();
                    Assert.Equal("059N0K4", package.ProductCode);

                    var completed = Change(session, package);

                    Assert.Null(completed.Error);
                    Assert.Equal("059N0K3", completed.PreviousProductCode);
                    Assert.Equal("059N0K4", model.CurrentProductCode);
                }
            });
        }

        [Fact]
        public void APackageOfAnotherProductIsNeitherOfferedNorCompared()
        {
            WithPackages(folder =>
            {
                using (var session = new PapiPhoneSession())
                {
                    var model = new PapiProductCodeChangeModel(session.Papi, null, null, null);
                    Assert.Equal(new[] { "059N0K4" }, model.GetDataPackages(new List<string> { folder }).Select(p => p.ProductCode));

                    var comparer = new PapiDataPackageComparer(session.Papi.GetProduct(), DataPackageComparisonSubjects.SoftwareVersion);
                    Assert.Throws<InvalidOperationException>(() => comparer.Compare(
                        Package("RM-921", "059T0A1", "07.80", null), Package("RM-840", null, "07.71", null)));
                }
            });
        }

        [Fact]
        public void PackagesAreOrderedBySoftwareVersionThenVariantVersionAsNumbers()
        {
            using (var session = new PapiPhoneSession())
            {
                var comparer = new PapiDataPackageComparer(session.Papi.GetProduct(), DataPackageComparisonSubjects.All);

                Assert.True(comparer.Compare(Package("RM-840", "059N0K4", "10.50", "1"), Package("RM-840", null, "9.70", "1")) > 0);
                Assert.True(comparer.Compare(Package("RM-840", "059N0K4", "07.71", "10"), Package("RM-840", null, "07.71", "9")) > 0);
                Assert.Equal(0, comparer.Compare(Package("RM-840", "059N0K4", "07.71", "2"), Package("RM-840", null, "07.71", "2")));
            }
        }

        [Fact]
        public void AChangeIsHeldBackWithoutChargerOrWithALowBattery()
        {
            using (var session = new PapiPhoneSession("papi.charger = NotCharging", "papi.battery.bars = 1", "papi.battery.maxbars = 4"))
            {
                var change = new ProductCodeChange(Package("RM-840", "059N0K4", "07.71", "1"), session.Papi.GetProduct(), Reporting(), null);

                Assert.False(change.IsChargerConnected());
                Assert.False(change.IsBatteryLevelEnough());
            }
        }

        [Fact]
        public void AChangeFromAPackageThatIsGoneFailsAndLeavesTheCode()
        {
            using (var session = new PapiPhoneSession())
            {
                var package = Package("RM-840", "059N0K4", "07.71", "1");

                var completed = Change(session, new DataPackageInfo(package.ProductType, package.ProductCode, package.SoftwareVersion,
                    package.VariantVersion, package.VariantDescription, Path.Combine(Path.GetTempPath(), "gone.vpl"), DataPackageOnlineAvailability.NotAvailable));

                Assert.NotNull(completed.Error);
                Assert.Equal("059N0K3", new PapiProductCodeChangeModel(session.Papi, null, null, null).CurrentProductCode);
            }
        }

        [Fact]
        public void TheReportDataOfAChangeAreReadWhereTheShellsExeIsAbsent()
        {
            using (var session = new PapiPhoneSession())
            {
                // The refurbish plug-in compiles the same class, so it is taken from this plug-in's assembly.
                var reportData = (IReportDataProvider)Activator.CreateInstance(typeof(ProductCodeChange).Assembly.GetType(
                    "Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog.ReportDataProvider"), true);

                reportData.SetProductData(session.Papi.GetProduct(), Package("RM-840", "059N0K4", "07.71", "1"));

                Assert.Equal(string.Empty, reportData.ApplicationVersion);
                Assert.NotNull(reportData.ServiceLayerInfo);
            }
        }

        // Runs the change as the presenter starts it once the package is at hand and the phone is
        // charged, and gives its completion. The report data are left out: they name the shell's
        // exe, which the test host is not.
        private static ProductCodeChangeCompletedEventArgs Change(PapiPhoneSession session, DataPackageInfo package)
        {
            var change = new ProductCodeChange(package, session.Papi.GetProduct(), Reporting(), null,
                (IReportDataProvider)new NoReportData().GetTransparentProxy(), new SystemHelper());
            ProductCodeChangeCompletedEventArgs result = null;
            change.ProductCodeChangeCompleted += (sender, e) => result = e;
            change.ChangeProductCodeAsync();
            Assert.True(SpinWait.SpinUntil(() => result != null, 20000));
            return result;
        }

        /// <summary>Report data that are all empty.</summary>
        private sealed class NoReportData : RealProxy
        {
            public NoReportData()
                : base(typeof(IReportDataProvider))
            {
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
            }
        }

        private static IFiReReporting Reporting()
        {
            return new FiReReporting(new FiReManager(), new EnterpriseConverter(ApplicationInfo.FromAssembly(typeof(PapiProductCodeChangeTests).Assembly)));
        }

        private static DataPackageInfo Package(string productType, string productCode, string softwareVersion, string variantVersion)
        {
            return new DataPackageInfo(productType, productCode, softwareVersion, variantVersion, "Euro", null, DataPackageOnlineAvailability.NotAvailable);
        }

        // A package folder with the VPL of a variant of the session's phone (RM-840, code 059N0K4)
        // and one of another product (RM-921).
        private static void WithPackages(Action<string> test)
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            foreach (var variant in new[] { new[] { "RM-840", "059N0K4" }, new[] { "RM-921", "059T0A1" } })
            {
                var variantFolder = Path.Combine(folder, variant[0], variant[1]);
                Directory.CreateDirectory(variantFolder);
                File.WriteAllText(Path.Combine(variantFolder, variant[0] + "_" + variant[1] + ".vpl"),
                    "<VariantPackingList><Variant><VariantIdentification><TypeDesignator>" + variant[0] + "</TypeDesignator>"
                    + "<ProductCode>" + variant[1] + "</ProductCode><SoftwareVersion>07.80</SoftwareVersion><VariantVersion>1</VariantVersion>"
                    + "<VariantDescription>Euro</VariantDescription></VariantIdentification>"
                    + "<FileList><File><Name>" + variant[0] + ".mcu</Name><FileSubType>Mcu</FileSubType></File></FileList></Variant></VariantPackingList>");
                File.WriteAllText(Path.Combine(variantFolder, variant[0] + ".mcu"), "mcu image");
            }

            try
            {
                test(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
