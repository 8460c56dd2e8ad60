using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo;
using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.EventArgs;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.ProductAdaptation;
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
        public void SoftwareVersionComparerTellsWhichVersionIsNewer()
        {
            ISoftwareVersionComparer comparer = new PelravikSoftwareVersionComparer();

            Assert.Equal(SoftwareVersionComparisonResult.FirstVersionIsGreater, comparer.Compare("3051.40000.1424.0012", "3051.40000.1349.0034"));
            Assert.Equal(SoftwareVersionComparisonResult.VersionsAreEqual, comparer.Compare("3051.40000.1424.0012", "3051.40000.1424.0012"));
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
