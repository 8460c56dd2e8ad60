using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Xunit;

namespace PapiPlugIns.Tests
{
    /// <summary>
    /// A simulated Papi phone (RM-840 in Test mode, plus the given phone file lines) joined as the
    /// shell's RunInternal joins it, with a data package for it.
    /// </summary>
    internal sealed class PapiPhoneSession : IDisposable
    {
        private readonly string path = Path.GetTempFileName();
        private readonly NccdConnectivity nccdConnectivity;
        private readonly SelectedConnection selectedConnection = new SelectedConnection();
        private readonly PapiConnection papiConnection;
        private string packageFolder;

        public PapiPhoneSession(params string[] phoneLines)
        {
            File.WriteAllLines(path, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-840", "product.name = Nokia 311",
                "product.code = 0421 0600", "papi.productcode = 059N0K3", "papi.productstate = Test",
            }.Concat(phoneLines));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
            nccdConnectivity.Initialize();
            papiConnection = new PapiConnection(selectedConnection);
            papiConnection.Initialize();
            DataPackage = new DataPackage();
            Papi = new Papi(papiConnection, DataPackage);
            Papi.Initialize(Path.GetTempPath());
            Plug();
            Assert.True(SpinWait.SpinUntil(() => Papi.IsReady, 10000));
            DataPackage.CurrentDataPackage = new DataPackageInfo("RM-840", "059N0K3", "07.71", "1", "Nokia 311", path, DataPackageOnlineAvailability.Available);
            ModeManager = new PapiProductModeManager(Papi);
        }

        public Papi Papi { get; private set; }

        public DataPackage DataPackage { get; private set; }

        public PapiProductModeManager ModeManager { get; private set; }

        /// <summary>Takes the phone's connection away, as unplugging the phone does.</summary>
        public void Unplug()
        {
            selectedConnection.Connection = null;
        }

        /// <summary>Gives the phone's connection back, as plugging the phone in again does.</summary>
        public void Plug()
        {
            selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();
        }

        /// <summary>Pumps the UI messages until the condition holds (work done on other threads invokes the view).</summary>
        public static bool Until(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>
        /// Selects a data package for the phone: a variant packing list whose product configuration
        /// is the given XML.
        /// </summary>
        public void SelectDataPackage(string productConfiguration)
        {
            packageFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(packageFolder, "059N0K3.vpl"), "<VariantPackingList><Variant><FileList><File><Name>product.xml</Name><FileSubType>ProductConfiguration</FileSubType></File></FileList></Variant></VariantPackingList>");
            File.WriteAllText(Path.Combine(packageFolder, "product.xml"), productConfiguration);
            DataPackage.CurrentDataPackage = new DataPackageInfo("RM-840", "059N0K3", "07.71", "1", "Nokia 311", Path.Combine(packageFolder, "059N0K3.vpl"), DataPackageOnlineAvailability.Available);
        }

        /// <summary>Does the action and gives the text of the warning dialogs that it shows, closing them.</summary>
        public static string WarningShownBy(Action action)
        {
            string warning = null;
            EventHandler closeWarning = (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<WarningDialog>().FirstOrDefault();
                if (dialog != null)
                {
                    warning += AllText(dialog);
                    dialog.Close();
                }
            };
            Application.Idle += closeWarning;
            action();
            Application.Idle -= closeWarning;
            return warning;
        }

        private static string AllText(Control control)
        {
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(AllText));
        }

        public void Dispose()
        {
            selectedConnection.Connection = null;
            Papi.Dispose();
            papiConnection.Dispose();
            nccdConnectivity.Dispose();
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(path);
            if (packageFolder != null)
            {
                Directory.Delete(packageFolder, true);
            }
        }
    }
}
