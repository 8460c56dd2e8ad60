using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using WezenProductInformationState = Nokia.CareSuite.PlugIns.WezenProductInfo.WezenProductInformationState;
using WezenCdmaProductInfoModel = Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.WezenCdmaProductInfoModel;
using Nokia.CareSuite.PlugIns.WezenRefurbish;
using CdmaProductInfoEventArgs = Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.ProductInfoEventArgs;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace DracoWezenPlugIns.Tests
{
    [Collection("Simulated phone")]
    public partial class WezenPlugInsTests : IDisposable
    {
        private readonly string phone = Path.GetTempFileName();
        private readonly SelectedConnection selectedConnection = new SelectedConnection();
        private readonly Wezen wezen;

        public WezenPlugInsTests()
        {
            File.WriteAllLines(this.phone, new[]
            {
                "device = Wezen", "connection.id = {3E0C1D77-2B1A-4C5E-9F60-5A7E00000012}", "product.code = 0421 05EF",
                "product.name = Wezen 800", "wezen.productcode = 059K4T1", "software.version = 1.24.0",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, this.phone);
            StandInPhone.Reset();
            WezenPhone.NcsdService.Register();

            // As the shell's RunInternal joins the Wezen adaptation.
            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, new DefaultWp7ConnectivityFilter());
            wp7Connectivity.Initialize();
            var connectionManager = new ConnectionManager();
            connectionManager.Initialize(new List<IConnectivity> { wp7Connectivity });
            var wezenConnection = new WezenConnection(this.selectedConnection);
            wezenConnection.Initialize();
            this.wezen = new Wezen(wezenConnection, new DataPackage());
            this.wezen.Initialize();
            this.selectedConnection.Connection = connectionManager.GetAllConnections().Single();
        }

        public void Dispose()
        {
            this.selectedConnection.Connection = null;
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(this.phone);
        }

        [Fact]
        public void ProductInformationReaderReadsTheConnectedPhoneAndRefusesWhenItIsGone()
        {
            var reader = new WezenProductInformationReader(this.wezen);

            Assert.Equal("059K4T1", reader.GetProductCode());
            Assert.Equal("1.24.0", reader.GetSoftwareVersion());

            this.selectedConnection.Connection = null;
            Assert.Throws<ProductInformationException>(() => reader.GetProductCode());
        }

        [Fact]
        public void RefurbishIsOfferedOnlyForADataPackageWithNewerSoftwareThanThePhones()
        {
            // The external policy compares with the Wezen product information's comparer.
            var policy = new SoftwareUpdatePolicy(new WezenProductInformation());
            var dataPackage = new DataPackage();
            var model = new WezenRefurbishModel(this.wezen, dataPackage, null, policy, new WezenComponentsFactory(), new SystemContext());
            model.Activate();
            Assert.Equal("1.24.0", model.CurrentSoftwareVersion);

            dataPackage.CurrentDataPackage = new DataPackageInfo("RM-800", "059K4T1", "1.25.0", "1", "Wezen 800", "/tmp/rm800.vpl", DataPackageOnlineAvailability.Available);
            Assert.True(model.RefurbishAvailable);

            dataPackage.CurrentDataPackage = new DataPackageInfo("RM-800", "059K4T1", "1.9.0", "1", "Wezen 800", "/tmp/rm800.vpl", DataPackageOnlineAvailability.Available);
            Assert.False(model.RefurbishAvailable);
            model.Deactivate();
        }

        [Fact]
        public void ProductInfoShowsTheBasicInformationOfThePhone()
        {
            var state = new WezenProductInformationState(this.wezen, new DracoPlugInsTests.DisplayPolicy(), new DracoPlugInsTests.SoftwareStatusSource());

            Assert.True(state.QueryProductInformationAvailable());
            var basic = state.QueryProductInformation(state.QuerySectionsNames()[0], CancellationToken.None);

            Assert.Equal("059K4T1", basic.Single(item => item.Key == "Product Code").Value);
            Assert.Equal("1.24.0", basic.Single(item => item.Key == "SW Version").Value);

            this.selectedConnection.Connection = null;
            Assert.False(state.QueryProductInformationAvailable());
        }

        [Fact]
        public void CdmaProductInfoReadsTheBasicInformationAndReportsTheCdmaValuesThePhoneCannotTell()
        {
            var preferences = PreferencesInFile.Create();
            preferences.GetApplicationPreferenceAccessor().Write("AutomaticProductInfoReadingEnabled", true);
            var reports = new DracoPlugInsTests.Reports();
            var model = new WezenCdmaProductInfoModel(this.wezen, preferences, reports, new DracoPlugInsTests.SoftwareStatusSource(), new DracoPlugInsTests.DisplayPolicy());
            var basic = new BlockingCollection<CdmaProductInfoEventArgs>();
            var cdma = new BlockingCollection<CdmaProductInfoEventArgs>();
            model.BasicInfoReceived += (sender, e) => basic.Add(e);
            model.CdmaInfoReceived += (sender, e) => cdma.Add(e);

            model.Activate();
            CdmaProductInfoEventArgs basicInfo;
            Assert.True(basic.TryTake(out basicInfo, 10000));
            model.OnCdmaInfoRequired();

            // A state change of the phone clears the section with an empty event; the read's own event carries its rows.
            CdmaProductInfoEventArgs cdmaInfo;
            do
            {
                Assert.True(cdma.TryTake(out cdmaInfo, 10000));
            }
            while (cdmaInfo.Information.Count == 0);
            model.Deactivate();

            Assert.Equal("059K4T1", basicInfo.Information.Single(item => item.Name == "Product Code").Value);
            Assert.All(cdmaInfo.Information, item => Assert.NotNull(item.Error));
            lock (reports)
            {
                Assert.Contains(reports, report => report.Action == "CDMA info" && report.Status == ActionStatus.Failed);
            }
        }

        private sealed class WezenProductInformation : IProductInformation
        {
            public IProductInformationReader GetReader() { return null; }
            public ISoftwareVersionComparer GetSoftwareComparer() { return new WezenSoftwareVersionComparer(); }
            public ISoftwareVersionNormalizer GetSoftwareNormalizer() { return new WezenSoftwareVersionNormalizer(); }
        }
    }
}

namespace DracoWezenPlugIns.Tests
{
    using Nokia.CareSuite.PlugIns.WezenRecovery;

    public class WezenRecoveryTests
    {
        [Fact]
        public void RecoveryOrdersAnOlderSoftwareBeforeANewerOne()
        {
            // The presenter drops every package that another of the same product code orders after.
            var model = new WezenRecoveryModel(null, null, null, null, null, null, null, null, null, null, null, null);
            var older = new SoftwareVersionItem("059K4T1", "Wezen 800", "1.9.0", "1", null);
            var newer = new SoftwareVersionItem("059K4T1", "Wezen 800", "1.24.0", "1", null);

            Assert.True(model.CompareSoftwareVersions(older, newer) < 0);
            Assert.True(model.CompareSoftwareVersions(newer, older) > 0);
        }
    }
}
