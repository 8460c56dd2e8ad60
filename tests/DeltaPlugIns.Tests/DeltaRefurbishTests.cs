using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaRefurbish;
using Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Reporting.ActionReporting;
using TestSupport;
using Xunit;

namespace DeltaPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DeltaRefurbishTests
    {
        [Fact]
        public void RefurbishWithACorruptedPackageIsReportedFailedNotCanceled()
        {
            using (var phone = new DeltaPhoneFixture())
            using (var package = new DeltaPackage("RM-980", "059V1T0", "1.2.5.0"))
            {
                File.WriteAllBytes(Path.Combine(package.Folder, "RM-980", "059V1T0", "boot.img"), new byte[999]);
                var actions = new List<ActionReport>();
                var reporting = new ActionReporting();
                reporting.ReportSent += (sender, e) => actions.Add(e.Report);
                var dataPackage = new DataPackage();
                var view = new DeltaRefurbishView(phone.DeltaIsi, phone.DeltaFlash, dataPackage, ViewDriver.CreateDownload(package.Preferences), reporting,
                    new SoftwareUpdatePolicy(new DeltaProductInformation()), new RefurbishLoggerWrapper(), package.Preferences, new FiReReports(), new DialogHost());
                using (ViewDriver.Show(view))
                {
                    dataPackage.CurrentDataPackage = package.Info;
                    ViewDriver.Find<Button>(view, "&Start").PerformClick();

                    Assert.Equal(ActionStatus.Failed, actions.Single().Status);
                }
            }
        }

        private sealed class DeltaProductInformation : IProductInformation
        {
            public IProductInformationReader GetReader() { return null; }

            public ISoftwareVersionComparer GetSoftwareComparer() { return new DeltaSoftwareVersionComparer(); }

            public ISoftwareVersionNormalizer GetSoftwareNormalizer() { return new DeltaSoftwareVersionNormalizer(); }
        }

        /// <summary>Shows the refurbish dialog as the shell does and answers every other dialog with OK.</summary>
        private sealed class DialogHost : IFormHost
        {
            public void RunApplication(Form mainForm)
            {
            }

            public void Show(IWin32Window owner, Form form)
            {
            }

            public DialogResult ShowDialog(IWin32Window owner, Form form)
            {
                return form is RefurbishDialogView ? form.ShowDialog(owner) : DialogResult.OK;
            }
        }
    }
}
