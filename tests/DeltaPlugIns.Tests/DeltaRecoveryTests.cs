using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DeltaRecovery;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.Reporting.ActionReporting;
using TestSupport;
using Xunit;

namespace DeltaPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DeltaRecoveryTests
    {
        [Fact]
        public void RecoveryListsTheLocalPackagesOfTheSelectedTypeAndStopsAtACorruptedImageBeforeThePhoneIsTouched()
        {
            // The flashing itself starts fastboot.exe beside the program's exe, which the test host
            // does not have; it was run by hand from a program beside the stand-in.
            using (new PhoneFile("device = Delta", "media = USB", "product.code = 05C6 9008"))
            using (var package = new DeltaPackage("RM-980", "059V1T0", "1.2.4.1"))
            {
                File.WriteAllBytes(Path.Combine(package.Folder, "RM-980", "059V1T0", "boot.img"), new byte[999]);
                var actions = new List<ActionReport>();
                var reporting = new ActionReporting();
                reporting.ReportSent += (sender, e) => actions.Add(e.Report);
                var view = new DeltaRecoveryView(new SelectedConnection(), reporting, new OpenedProduct("RM-980"), package.Preferences, new ApplicationNetworkMode(),
                    ViewDriver.CreateDownload(package.Preferences), new FiReReports(), new DataPackagesPolicy(), ViewDriver.CreateAccess(package.Preferences), new FormHost());
                using (ViewDriver.Show(view))
                {
                    ViewDriver.StartWithFirstPackage(view, 1);
                    ViewDriver.WaitUntil(() => actions.Count == 1);

                    Assert.Equal(ActionStatus.Failed, actions.Single().Status);
                    Assert.Contains("boot.img' from the data package is corrupted", actions.Single().Exception.Message);
                    Assert.Null(StandInPhone.Get("delta.flashed"));
                }
            }
        }
    }
}
