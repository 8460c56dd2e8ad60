using System;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns.PapiProductInfo;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.Preferences;
using TestSupport;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiProductInfoTests
    {
        [Fact]
        public void BasicInformationIsReadFromThePhone()
        {
            var items = Read("ReadBasicInfoCompleted", model => model.ReadBasicInfoAsync(null),
                "papi.serialnumber.imei = 356938035643809", "papi.serialnumber.imei_2 = 356938035643817",
                "papi.version.fw_version = V 07.71").Information;

            Assert.Equal("RM-840", items.Single(i => i.Name == "Product Type").Value);
            Assert.Equal("059N0K3", items.Single(i => i.Name == "Product Code").Value);
            Assert.Equal("356938035643809", items.Single(i => i.Name == "IMEI").Value);
            Assert.Equal("V 07.71", items.Single(i => i.Name == "Firmware Version").Value);
            Assert.True(items.All(i => i.Error == null));
        }

        [Fact]
        public void AValueThePhoneDoesNotGiveFailsAloneAndNamesTheError()
        {
            var completed = Read("ReadBasicInfoCompleted", model => model.ReadBasicInfoAsync(null),
                "papi.serialnumber.imei = 356938035643809");
            var items = completed.Information;

            var imei2 = items.Single(i => i.Name == "IMEI 2");
            Assert.NotNull(imei2.Error);
            Assert.Equal(imei2.Error.Message, completed.ErrorMessage);
            Assert.Equal("356938035643809", items.Single(i => i.Name == "IMEI").Value);
        }

        [Fact]
        public void LifetimeCountersAreShownAsHoursMinutesAndSeconds()
        {
            var items = Read("ReadLifeTimeInfoCompleted", model => model.ReadLifeTimeInfoAsync(null),
                "papi.calltime.duration = 5430", "papi.calltime.mo_attempt = 42", "papi.calltime.mt_success = 17",
                "papi.calltime.duration_total = 9000", "papi.calltime.last_duration = 95").Information;

            Assert.Equal("01:30:30", items[0].Value);
            Assert.Equal("02:30:00", items.Single(i => i.Name == "All Calls").Value);
        }

        [Fact]
        public void TheSimCardsCountryAndOperatorComeFromItsImsi()
        {
            var items = Read("ReadSimInfoCompleted", model => model.ReadSimInfoAsync(null),
                "papi.sim1.status = OK", "papi.imsi = 244911234567890").Information;

            Assert.Equal("Ok", items.Single(i => i.Name == "SIM Card Status").Value);
            Assert.Equal("Finland", items.Single(i => i.Name == "SIM Card Country").Value);
        }

        [Fact]
        public void ASimValueThePhoneDoesNotGiveNamesTheError()
        {
            var completed = Read("ReadSimInfoCompleted", model => model.ReadSimInfoAsync(null), "papi.sim1.status = OK");

            var failed = completed.Information.FirstOrDefault(i => i.Error != null);
            Assert.NotNull(failed);
            Assert.Equal(failed.Error.Message, completed.ErrorMessage);
        }

        // Reads one section through the plug-in's model over the simulated phone, as its view's
        // presenter starts it, and gives what the model reports when the section is read.
        private static ProductInfoEventArgs Read(string completedEvent, Action<PapiProductInfoModel> read, params string[] phoneLines)
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var session = new PapiPhoneSession(phoneLines))
                {
                    string preferencesPath = Path.Combine(folder, "preferences.xml");
                    File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='PapiPlugIns.Tests'></Preferences>");
                    var preferences = new ApplicationPreferencesInFile(
                        new Preferences(ApplicationInfo.FromAssembly(typeof(PapiProductInfoTests).Assembly)), preferencesPath);
                    var model = new PapiProductInfoModel(session.Papi, preferences, null, new NoSoftwareStatus(), new DisplayPolicy());
                    ProductInfoEventArgs result = null;
                    EventHandler<ProductInfoEventArgs> handler = (sender, e) => result = e;
                    typeof(PapiProductInfoModel).GetEvent(completedEvent).AddEventHandler(model, handler);
                    read(model);
                    return result;
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private sealed class NoSoftwareStatus : IProductSoftwareStatus
        {
            public event EventHandler<SoftwareStatusChangedEventArgs> SoftwareStatusChanged { add { } remove { } }

            public SoftwareStatus SoftwareStatus { get { return SoftwareStatus.NotAvailable; } }
        }

        private sealed class DisplayPolicy : IDisplayPolicy
        {
            public bool CanProductInfoShowsWarningColumn()
            {
                return false;
            }
        }
    }
}
