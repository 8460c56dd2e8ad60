using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.ComponentsFactory;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace GammaPlugIns.Tests
{
    public class GammaIntegrityCheckTests
    {
        [Fact]
        public void IntegrityCheckReportsTheGammaPhonesRootingDetectionResult()
        {
            using (var phone = new ConnectedGammaPhone("gamma.rooting = <CheckResult><result>FAILED</result><summary>su binary found</summary></CheckResult>"))
            {
                var model = new GammaIntegrityCheckModel(phone.GammaIsi, new DataPackage(), new ActionReporting(), new SoftwareUpdatePolicy(new ProductInformation()), new GammaComponentsFactory(), new SystemContext());
                ProcessCompletedEventArgs completed = null;
                model.ProcessCompleted += (sender, e) => completed = e;
                model.Activate();

                Assert.True(model.StartProcessAvailable);
                model.StartOsIntegrityCheck();

                Assert.Null(completed.Exception);
                Assert.False(completed.Status);
            }
        }
    }
}
