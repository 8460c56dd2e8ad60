using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo;
using Nokia.CareSuite.PlugIns.PelravikIdentityReader;
using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.EventArgs;
using Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo;
using Nokia.CareSuite.PlugIns.PelravikTypeLabelPrint;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.PelravikProductInfo;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using TestSupport;
using Xunit;

namespace PelravikAdaptation.Tests
{
    public class PelravikPlugInsTests
    {
        [Fact]
        public void HVBatteryInfoReadsTheBatteryCountsAndUidAndAnErrorForWhatThePhoneCannotTell()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                selectedConnection.Connection = connection;
                var model = new PelravikHVBatteryInfoModel(ncsd, new InlineSystemHelper());
                IList<HVBatteryInfoItem> items = null;
                model.ReadHVBatteryInfoCompleted += (sender, e) => items = e.Information;

                model.ReadHighVoltageBatteryInfo();

                Assert.Equal(new[] { "12", "1", null, "0A1BFF" }, items.Select(item => item.Value));
                Assert.Null(items[0].Error);
                Assert.NotNull(items[2].Error);

                selectedConnection.Connection = null;
                ncsd.Dispose();
                ncsdConnection.Dispose();
            }, "pelravik.hvbattery.authsuccess = 12", "pelravik.hvbattery.authfailed = 1", "pelravik.hvbattery.uid = 0A1BFF");
        }

        [Fact]
        public void ProductInfoShowsTheLabelsProductDataOfAPhoneInLabelMode()
        {
            PelravikTests.WithPhone("0421 0660", "USB1&4", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                var labelConnection = new PelravikLabelConnection(selectedConnection);
                labelConnection.Initialize();
                var label = new PelravikLabel(labelConnection, new DataPackage());
                label.Initialize();
                var chiTestConnection = new ChiTestConnection(selectedConnection);
                chiTestConnection.Initialize();
                var chiTest = new ChiTest(chiTestConnection, new DataPackage());
                chiTest.Initialize();
                selectedConnection.Connection = connection;
                var state = new PelravikProductInformationState(ncsd, label, chiTest, new SoftwareStatusSource(), new DisplayPolicy());

                var extended = state.QueryProductInformation("Extended Info", CancellationToken.None);

                Assert.Equal("GM3A12345678", extended.Single(item => item.Key == "Product Serial Number").Value);
                Assert.Equal("2.1.0.7", extended.Single(item => item.Key == "Application Version").Value);

                selectedConnection.Connection = null;
            }, "pelravik.psn = GM3A12345678", "pelravik.labelappversion = 2.1.0.7");
        }

        [Fact]
        public void IdentityReaderSavesThePhonesPsnHardwareIdAndImeiInAFileNamedByTheImei()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "identity-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                selectedConnection.Connection = connection;

                var info = ProductInfoIO.ReadProductInformation(ncsd);
                ProductInfoIO.WriteProductInfo(folder, info);

                string saved = System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "356938035643809.xml"));
                Assert.Contains("<PSN>GM3A12345678</PSN>", saved);
                Assert.Contains("<HWID>1013</HWID>", saved);
                Assert.Equal(0, info.WarningsCount);
                selectedConnection.Connection = null;
            }, "pelravik.psn = GM3A12345678", "pelravik.hwversion = 1013", "pelravik.imei = 356938035643809");
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void CdmaProductInfoReadsTheBasicInformationAndTheMeidOfThePhone()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                selectedConnection.Connection = connection;
                var reader = new PelravikCdmaProductInfoReader(new InlineSystemContext());
                IList<ProductInfoItem> items = null;
                reader.ReadBasicInfoCompleted += (sender, e) => items = e.Information;

                reader.ReadBasicInfoAsync(ncsd, null);

                Assert.Equal("RM-914", items.Single(item => item.Name == "Type Designator").Value);
                Assert.Equal("059R1Q3", items.Single(item => item.Name == "Product Code").Value);
                Assert.NotNull(items.Single(item => item.Name == "MEID").Error);
                selectedConnection.Connection = null;
            });
        }

        [Fact]
        public void CdmaProductInfoModelReadsTheBasicInformationAndAsksForTheTestModeOfAPhoneInNormalMode()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                var labelConnection = new PelravikLabelConnection(selectedConnection);
                labelConnection.Initialize();
                var label = new PelravikLabel(labelConnection, new DataPackage());
                label.Initialize();
                var chiTestConnection = new ChiTestConnection(selectedConnection);
                chiTestConnection.Initialize();
                var chiTest = new ChiTest(chiTestConnection, new DataPackage());
                chiTest.Initialize();
                selectedConnection.Connection = connection;
                var preferencesFile = Path.GetTempFileName();
                File.WriteAllText(preferencesFile, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='PelravikAdaptation.Tests'></Preferences>");
                var preferences = new ApplicationPreferencesInFile(new Preferences(new TestApplicationInfo()), preferencesFile);
                preferences.GetApplicationPreferenceAccessor().Write("AutomaticProductInfoReadingEnabled", true);
                var reports = new Reports();
                var model = new PelravikCdmaProductInfoModel(ncsd, label, chiTest, preferences, reports, new SoftwareStatusSource(), new DisplayPolicy());
                var basic = new BlockingCollection<ProductInfoEventArgs>();
                var testMode = new BlockingCollection<ProductInfoEventArgs>();
                model.BasicInfoReceived += (sender, e) => { if (e.Information.Count > 0) basic.Add(e); };

                model.Activate();
                ProductInfoEventArgs basicInfo;
                Assert.True(basic.TryTake(out basicInfo, 10000));
                model.TestModePhoneInfoReceived += (sender, e) => testMode.Add(e);
                model.OnTestModePhoneProductInfoRequired();
                ProductInfoEventArgs testModeInfo;
                Assert.True(testMode.TryTake(out testModeInfo, 10000));
                model.Deactivate();

                Assert.Equal("059R1Q3", basicInfo.Information.Single(item => item.Name == "Product Code").Value);
                Assert.Equal("Changing Product Information read mode..", testModeInfo.Information.Single().Name);
                selectedConnection.Connection = null;
            });
        }

        [Fact]
        public void TypeLabelFieldsComeFromThePhoneAndIMEI2ThatItCannotTellIsLeftEmpty()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                selectedConnection.Connection = connection;
                var provider = new ProductInformationProvider(ncsd);

                Assert.Equal("356938/03/564380/9", provider.GetProductInformationValue("IMEI"));
                Assert.Equal("3809", provider.GetProductInformationValue("IMEI_LASTFOUR"));
                Assert.Equal("RM-914", provider.ProductType);
                Assert.Null(provider.GetProductInformationValue("IMEI2"));
                provider.Reset();
                selectedConnection.Connection = null;
            }, "pelravik.imei = 356938035643809");
        }

        [Fact]
        public void SoftwareVersionComparerTellsWhichVersionIsNewer()
        {
            ISoftwareVersionComparer comparer = new PelravikSoftwareVersionComparer();

            Assert.Equal(SoftwareVersionComparisonResult.FirstVersionIsGreater, comparer.Compare("3051.40000.1424.0012", "3051.40000.1349.0034"));
            Assert.Equal(SoftwareVersionComparisonResult.VersionsAreEqual, comparer.Compare("3051.40000.1424.0012", "3051.40000.1424.0012"));
        }

        [Fact]
        public void ProductInformationReaderReadsTheConnectedPhoneAndRefusesWhenItIsGone()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                selectedConnection.Connection = connection;
                IProductInformationReader reader = new PelravikProductInformationReader(ncsd);

                Assert.Equal("RM-914", reader.GetProductType());
                Assert.Equal("059R1Q3", reader.GetProductCode());
                Assert.Equal("3051.40000.1424.0012", reader.GetSoftwareVersion());

                selectedConnection.Connection = null;
                Assert.Throws<ProductInformationException>(() => reader.GetProductCode());
            });
        }

        private sealed class DisplayPolicy : IDisplayPolicy
        {
            public bool CanProductInfoShowsWarningColumn()
            {
                return false;
            }
        }

        private sealed class SoftwareStatusSource : IProductSoftwareStatus
        {
            public event System.EventHandler<SoftwareStatusChangedEventArgs> SoftwareStatusChanged
            {
                add { }
                remove { }
            }

            public SoftwareStatus SoftwareStatus
            {
                get { return SoftwareStatus.NotAvailable; }
            }
        }

        private sealed class InlineSystemContext : Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.ISystemContext
        {
            public void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay)
            {
            }

            public bool QueueUserWorkItem(System.EventHandler waitCallback)
            {
                waitCallback(this, System.EventArgs.Empty);
                return true;
            }
        }

        private sealed class Reports : List<ActionReport>, IActionReporting
        {
            public event EventHandler<ActionReportEventArgs> ReportSent
            {
                add { }
                remove { }
            }

            public void Send(ActionReport report)
            {
                this.Add(report);
            }
        }


        private sealed class InlineSystemHelper : ISystemHelper
        {
            public bool QueueUserWorkItem(WaitCallback callback)
            {
                callback(null);
                return true;
            }
        }
    }
}
