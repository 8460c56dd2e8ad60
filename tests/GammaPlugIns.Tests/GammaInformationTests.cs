using System;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.PlugIns.GammaProductInfo;
using Nokia.CareSuite.PlugIns.GammaRepairDataAgent;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.PlugIns.RepairDataAgent;
using Nokia.CareSuite.Preferences;
using Xunit;

namespace GammaPlugIns.Tests
{
    public class GammaInformationTests
    {
        private static readonly string[] Identity =
        {
            "gamma.productcode = 059W2Z6", "software.version = V 1.1.1.1\\n14-02-14\\nRM-980", "gamma.imei = 356789012345678",
            "gamma.psn = AB12345678", "gamma.hwid = 1001",
        };

        [Fact]
        public void ProductInfoShowsTheGammaPhonesBasicInformation()
        {
            using (var phone = new ConnectedGammaPhone(Identity))
            {
                var state = new GammaIsiProductInformationState(phone.GammaIsi, new DisplayPolicy(), new NoSoftwareStatus());

                Assert.True(state.QueryProductInformationAvailable());
                var items = state.QueryProductInformation(state.QuerySectionsNames()[0], CancellationToken.None);

                Assert.Equal(
                    new[] { "RM-980", "059W2Z6", "356789012345678", "1.1.1.1" },
                    items.Take(4).Select(item => item.Value as string));
            }
        }

        [Fact]
        public void ProductInformationReaderTellsTheGammaPhonesTypeCodeAndVersion()
        {
            using (var phone = new ConnectedGammaPhone(Identity))
            {
                var reader = new GammaProductInformationReader(phone.GammaIsi);

                Assert.Equal("RM-980", reader.GetProductType());
                Assert.Equal("059W2Z6", reader.GetProductCode());
                Assert.Equal("1.1.1.1", reader.GetSoftwareVersion());
            }
        }

        [Fact]
        public void RepairDataAgentReadsTheGammaPhonesRepairData()
        {
            using (var phone = new ConnectedGammaPhone(Identity))
            using (var state = new GammaRepairDataAgent.GammaRepairDataAgentState(new NoPreferences(), phone.GammaIsi))
            {
                var repairData = new RepairData();

                Assert.True(state.QueryRepairDataAvailable());
                state.QueryRepairData(repairData, CancellationToken.None);

                Assert.Equal("AB12345678", repairData.ProductionSerialNumber);
                Assert.Equal("356789012345678", repairData.SerialNumber);
                Assert.Equal("059W2Z6", repairData.ProductCode);
                Assert.Equal("RM-980", repairData.ProductType);
                Assert.Equal("1001", repairData.HardwareVersion);
            }
        }

        /// <summary>The software status, which comes from the data package, not from the phone.</summary>
        private sealed class NoSoftwareStatus : IProductSoftwareStatus
        {
            public event EventHandler<SoftwareStatusChangedEventArgs> SoftwareStatusChanged { add { } remove { } }

            public SoftwareStatus SoftwareStatus { get { return SoftwareStatus.NotAvailable; } }
        }

        /// <summary>Preferences that the repair data read does not consult.</summary>
        private sealed class NoPreferences : IPreferences
        {
            public event EventHandler<PreferenceChangedEventArgs> PreferenceChanged { add { } remove { } }

            public ReadErrorPolicy ReadErrorPolicy { get; set; }

            public WriteErrorPolicy WriteErrorPolicy { get; set; }

            public IPreferencesAccessor GetApplicationPreferenceAccessor() { throw new NotSupportedException(); }

            public IPreferencesAccessor GetPreferenceAccessor(Type type) { throw new NotSupportedException(); }

            public IPreferencesAccessor GetSharedPreferencesAccessor(string preferencesPath) { throw new NotSupportedException(); }
        }
    }
}
