using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.CareSuite.MultiTools.Pelravik;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.MultiImeiReader;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Forms;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Model;
using Nokia.CareSuite.Preferences;
using Xunit;

namespace MultiImeiReader.Tests
{
    public class MultiImeiReaderTests
    {
        private static readonly string[] WezenPhone = { "device = Wezen", "connection.id = {7A3C5E10-0000-4000-8000-000000000021}", "port = USB1", "product.code = 0421 05EF", "product.name = Lumia 710", "wezen.imei = 356938035643809" };
        private static readonly string[] PelravikPhone = { "device = Pelravik", "connection.id = {7A3C5E10-0000-4000-8000-000000000022}", "port = USB2&1", "product.code = 0421 0661", "product.series = RM-914", "product.name = Lumia 520", "pelravik.imei = 004402130405065" };

        static MultiImeiReaderTests()
        {
            // Mono loads the printing system's library by name; the stand-in beside the tests is
            // loaded first, so that it is the one found (the programs get it from LD_LIBRARY_PATH).
            dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libcups.so.2"), 0x102);
        }

        // The job: the reader lists the IMEI of the phone that is connected, then of the phone that
        // takes its place, and prints the label of each, the second one automatically.
        [Fact]
        public void TwoPhonesAreReadOneAfterTheOtherAndTheirLabelsPrinted()
        {
            using (var reader = new Reader(WezenPhone))
            {
                var wezen = reader.WaitForDevice("356938035643809");
                Assert.Equal(ConnectedDeviceStatus.Identified, wezen.ConnectedDeviceStatus);
                Assert.Equal("USB1", wezen.CableName);
                reader.Presenter.PrintLabelFor(wezen);
                Assert.Equal(ConnectedDeviceStatus.SentToPrinter, wezen.ConnectedDeviceStatus);

                reader.View.AutomaticMode = true;
                reader.Presenter.HandleAutoPrintChanged();
                reader.Plug(PelravikPhone);
                var pelravik = reader.WaitForDevice("004402130405065");
                Assert.Equal("USB2", pelravik.PortId);
                for (int i = 0; i < 50 && reader.Labels.Length < 2; i++)
                {
                    Thread.Sleep(100);
                }

                Assert.Equal(new[] { "004402130405065" }, reader.Presenter.ConnectedDevices.Select(d => d.Imei));
                Assert.Equal(2, reader.Labels.Length);
                Assert.Equal(ConnectedDeviceStatus.SentToPrinter, pelravik.ConnectedDeviceStatus);
            }
        }

        // A harmless mistake: a phone whose IMEI fails the check digit is listed as a bad IMEI.
        [Fact]
        public void PhoneWithAnImeiThatFailsTheCheckDigitIsListedAsCorrupted()
        {
            using (var reader = new Reader(WezenPhone.Take(5).Concat(new[] { "wezen.imei = 356938035643808" }).ToArray()))
            {
                Assert.Equal(ConnectedDeviceStatus.Corrupted, reader.WaitForDevice("356938035643808").ConnectedDeviceStatus);
            }
        }

        // A scanned label (its IMEI typed by the barcode scanner, then Enter) finds its phone.
        [Fact]
        public void ScannedImeiIsFoundAmongTheConnectedPhones()
        {
            using (var reader = new Reader(WezenPhone))
            {
                reader.WaitForDevice("356938035643809");
                ImeiScannedEventArgs scanned = null;
                reader.Presenter.ImeiScanned += (sender, e) => scanned = e;
                Type("x35693803564380\r");
                Assert.Null(scanned);
                Type("356938035643809\r");
                Assert.Equal("356938035643809", scanned.Imei);
                Assert.True(scanned.Found);
                Type("004402130405065\r");
                Assert.False(scanned.Found);
            }
        }

        // A cable keeps the name the user gives it (in the preferences), and no two cables share a
        // name; a phone's label carries the name of the cable it is on.
        [Fact]
        public void CableNamesAreKeptAndNotShared()
        {
            using (var reader = new Reader(WezenPhone))
            {
                var device = reader.WaitForDevice("356938035643809");
                var names = new CableNameMappingManager();
                names.SetPort(device.Imei, device.PortId);
                names.SetCableName("USB7", "Bench 1");
                Assert.False(names.IsCableNameValid(device.PortId, "bench 1"));
                Assert.False(names.IsCableNameValid(device.PortId, "Bench:2"));
                Assert.True(names.IsCableNameValid("USB7", "Bench 1"));
                names.SetCableName(device.PortId, "Bench 2");
                Assert.Equal("Bench 2", names.GetCableName(device.Imei).CableName);
                Assert.Equal("Bench 1", names.GetCableName("USB7").CableName);
            }
        }

        // The label editor refuses a cable name that another cable already has, also when the
        // IMEI is right.
        [Fact]
        public void LabelEditorRefusesACableNameInUseWithAValidImei()
        {
            using (var reader = new Reader(WezenPhone))
            {
                reader.WaitForDevice("356938035643809");
                new CableNameMappingManager().SetCableName("USB9", "Bench 9");
                var grid = (DataGridView)reader.View.Controls.Find("connectedDevicesVeiw", true).Single();
                grid.Rows[0].Selected = true;
                bool? okEnabled = null;
                EventHandler edit = null;
                edit = (sender, e) =>
                {
                    var editor = Application.OpenForms.OfType<LabelCreatorForm>().FirstOrDefault();
                    if (editor != null)
                    {
                        Application.Idle -= edit;
                        editor.CableName = "Bench 9";
                        okEnabled = ((Button)editor.AcceptButton).Enabled;
                        editor.DialogResult = DialogResult.Cancel;
                    }
                };
                Application.Idle += edit;
                reader.Presenter.EditImeiLabel();

                Assert.False(okEnabled);
            }
        }

        private static void Type(string text)
        {
            foreach (var character in text)
            {
                var message = Message.Create(IntPtr.Zero, 0x0102, (IntPtr)character, IntPtr.Zero);
                Application.FilterMessage(ref message);
            }
        }

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        /// <summary>
        /// The reader as its program joins it, with a simulated phone and the printer stand-in.
        /// </summary>
        private sealed class Reader : IDisposable
        {
            private readonly string folder = Path.Combine(Path.GetTempPath(), "multi-imei-" + Guid.NewGuid().ToString("N"));
            private readonly ConnectionManager connectionManager = new ConnectionManager();

            public Reader(string[] phone)
            {
                Directory.CreateDirectory(Path.Combine(this.folder, "printer", "Label printer"));
                Environment.SetEnvironmentVariable("STANDIN_PRINTER", Path.Combine(this.folder, "printer"));
                this.Plug(phone);
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, Path.Combine(this.folder, "phone.txt"));
                StandInPhone.Reset();

                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, new DefaultWp7ConnectivityFilter());
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp7Connectivity.Initialize();
                wp8Connectivity.Initialize();
                this.connectionManager.Initialize(new IConnectivity[] { wp7Connectivity, wp8Connectivity });
                var fuseConnectionManager = new FuseConnectionManager();
                var preferences = new Preferences(ApplicationInfo.FromAssembly(typeof(Reader).Assembly)) { DirectoryPath = this.folder };
                this.View = new MultiImeiReaderView(
                    this.connectionManager,
                    new MultiWezenImeiReader(new MultiWezen(fuseConnectionManager)),
                    new MultiPelravikImeiReader(new MultiPelravik(fuseConnectionManager)),
                    preferences);
                this.Presenter = Find<ConnectedDevicesView>(this.View).Presenter;
                this.Presenter.PrintingManager.ShowSentToPrinterDialog = false;
                ((IActivatable)this.View).Activate();
            }

            public MultiImeiReaderView View { get; private set; }

            public MultiImeiReaderPresenter Presenter { get; private set; }

            public string[] Labels
            {
                get { return Directory.GetFiles(Path.Combine(this.folder, "printer", "Label printer")); }
            }

            /// <summary>
            /// Describes the phone that is connected; a new description is another phone plugged in.
            /// </summary>
            public void Plug(string[] phone)
            {
                var path = Path.Combine(this.folder, "phone.txt");
                File.WriteAllLines(path, phone);
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
            }

            public ConnectedDevice WaitForDevice(string imei)
            {
                for (int i = 0; i < 100; i++)
                {
                    var device = this.Presenter.ConnectedDevices.FirstOrDefault(d => d.Imei == imei);
                    if (device != null)
                    {
                        return device;
                    }

                    Thread.Sleep(100);
                }

                throw new TimeoutException("No device with IMEI " + imei + " was listed.");
            }

            public void Dispose()
            {
                ((IActivatable)this.View).Deactivate();
                this.View.Dispose();
                this.connectionManager.Dispose();
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                Environment.SetEnvironmentVariable("STANDIN_PRINTER", null);
                StandInPhone.Reset();
                Directory.Delete(this.folder, true);
            }

            private static T Find<T>(Control control) where T : Control
            {
                foreach (Control child in control.Controls)
                {
                    var found = child as T ?? Find<T>(child);
                    if (found != null)
                    {
                        return found;
                    }
                }

                return null;
            }
        }
    }
}
