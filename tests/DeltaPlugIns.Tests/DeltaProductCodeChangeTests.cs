using System.Collections.Generic;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Reporting.ActionReporting;
using TestSupport;
using Xunit;

namespace DeltaPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DeltaProductCodeChangeTests
    {
        [Fact]
        public void ProductCodeChangeWritesTheChosenPackagesProductCodeAndFlashesItsImagesOverEmergencyDownload()
        {
            using (var phone = new DeltaPhoneFixture())
            using (var package = new DeltaPackage("RM-980", "059V1T2", "1.2.4.1"))
            {
                var actions = new List<ActionReport>();
                var reporting = new ActionReporting();
                reporting.ReportSent += (sender, e) => actions.Add(e.Report);
                var view = new DeltaProductCodeChangeView(phone.DeltaIsi, phone.DeltaFlash, phone.SelectedConnection, reporting, package.Preferences, new ApplicationNetworkMode(), new FiReReports(),
                    ViewDriver.CreateDownload(package.Preferences), new DataPackagesPolicy(), ViewDriver.CreateAccess(package.Preferences), null, new RefurbishLoggerWrapper(), new FormHost());
                using (ViewDriver.Show(view))
                {
                    ViewDriver.StartWithFirstPackage(view, 1);
                    ViewDriver.WaitUntil(() => actions.Count == 1);

                    Assert.True(actions.Single().Status == ActionStatus.Succeeded, actions.Single().Text + " " + actions.Single().Exception);
                    Assert.Equal("059V1T2", StandInPhone.Get("delta.productcode"));
                    Assert.Equal("boot", StandInPhone.Get("delta.flashed"));
                }
            }
        }
    }
}
