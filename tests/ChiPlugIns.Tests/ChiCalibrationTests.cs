using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest;
using Nokia.CareSuite.PlugIns.ChiAntennaTunerCalibration;
using Nokia.CareSuite.PlugIns.ChiChargingTest;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace ChiPlugIns.Tests
{
    /// <summary>
    /// Chi plug-ins whose tests open the phone's R&amp;D test access with the Superdongle.
    /// </summary>
    public class ChiCalibrationTests
    {
        [Fact]
        public void ChargingTestIsRefusedWithoutTheSecurityDongle()
        {
            using (var phone = new ChiPhone("chi.battery.voltage = 3900", "chi.adc.14 = 500"))
            using (var form = new Form())
            using (var view = new ChiChargingTestView(phone.ChiTest, NewPapi(), NewPelravikLabel()))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                Find<Button>(view, "startButton").PerformClick();

                Assert.Contains("requires authentication", Find<PlugInOverview>(view, "plugInOverview").NoteText);
                Assert.True(Find<Button>(view, "startButton").Enabled);
                ((IActivatable)view).Deactivate();
            }
        }

        [Fact]
        public void ChargingTestReadsTheBatteryVoltage()
        {
            using (var phone = new ChiPhone("chi.battery.voltage = 3900"))
            using (var form = new Form())
            using (var view = new ChiChargingTestView(phone.ChiTest, NewPapi(), NewPelravikLabel()))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                Find<Button>(view, "batteryLevelButton").PerformClick();

                Assert.Equal("3900 mV", Find<Label>(view, "voltageLevelLabel").Text);
                ((IActivatable)view).Deactivate();
            }
        }

        [Fact]
        public void ChargingTestReadsTheWirelessChargerVoltageFromTheChargerChannel()
        {
            // Channel 1 is VBAT, channel 2 VCHAR; joined as the charging test model joins them.
            using (var phone = new ChiPhone("chi.adc.1 = 3900", "chi.adc.2 = 5000"))
            {
                var charging = Nokia.Chi.Product.Charging.ChiCharging.CreateInstance(phone.ChiTest.GetConnection());
                charging.Initialize();
                var chiNta2 = Nokia.Chi.Product.Nta2.ChiNta2.CreateInstance(phone.ChiTest.GetConnection());
                chiNta2.Initialize();

                Assert.Equal(5000, new ChiChargingTestExecution(charging, chiNta2).ReadVChar());
                chiNta2.Release();
                charging.Release();
            }
        }

        [Fact]
        public void ChargingTestMeasuresTheBatteryCurrentOfTheUsbChargingPhaseInUsbChargingMode()
        {
            // Channel 14 is IBAT; the phone measures it in the charge mode that the request names.
            using (var phone = new ChiPhone("chi.adc.14 = -300"))
            {
                var charging = Nokia.Chi.Product.Charging.ChiCharging.CreateInstance(phone.ChiTest.GetConnection());
                charging.Initialize();
                var chiNta2 = new ChargeModeRecordingNta2(Nokia.Chi.Product.Nta2.ChiNta2.CreateInstance(phone.ChiTest.GetConnection()));
                chiNta2.Initialize();
                var execution = new ChiChargingTestExecution(charging, chiNta2);

                Assert.Equal(-300, execution.GetIBat(ChiChargingMode.Charging));
                Assert.Equal(Nokia.NtaBlockLibrary.EmChargeMode.UsbCharging, chiNta2.ChargeMode);
                execution.GetIBat(ChiChargingMode.ChargingOff);
                Assert.Equal(Nokia.NtaBlockLibrary.EmChargeMode.NoChargingMode, chiNta2.ChargeMode);
                chiNta2.Release();
                charging.Release();
            }
        }

        [Fact]
        public void AntennaTunerCalibrationFailsWhileThePhoneIsNotInLocalMode()
        {
            using (var phone = new ChiPhone("chi.devicemode = Normal"))
            using (var form = new Form())
            using (var view = new ChiAntennaTunerCalibrationView(phone.ChiTest, NewPapi(), NewPelravikLabel()))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                Find<Button>(view, "buttonCalibrate").PerformClick();

                Assert.Equal("Calibration FAILED - cannot write RFIC.", Find<Label>(view, "labelStatus").Text);
                ((IActivatable)view).Deactivate();
            }
        }

        [Fact]
        public void AmbientLightSensorTestIsRefusedWithoutTheSecurityDongle()
        {
            var threadingWrapper = (Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest.IThreadingWrapper)System.Activator.CreateInstance(typeof(Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest.ThreadingWrapper), true);
            using (var phone = new ChiPhone("chi.als = 350000"))
            using (var model = new ChiAmbientLightSensorTestModel(phone.ChiTest, NewPelravikLabel(), NewPapi(), threadingWrapper, new ActionReporting()))
            using (var reported = new ManualResetEventSlim())
            {
                BrightnessReadReportEventArgs report = null;
                model.BrightnessReadReport += (sender, e) => { report = e; reported.Set(); };
                model.Activate();
                model.Initialize();

                model.StartTest();

                Assert.True(reported.Wait(System.TimeSpan.FromSeconds(20)));
                Assert.False(report.ReadResult);
                Assert.Contains("requires authentication", report.FailureMessage);
                model.Deactivate();
            }
        }

        [Fact]
        public void AmbientLightSensorCalibrationReportsAReferencePhoneThatIsGone()
        {
            using (var phone = new ChiPhone())
            using (var failed = new ManualResetEventSlim())
            {
                var model = new ChiAmbientLightSensorCalibrationModel(phone.ChiTest, NewPelravikLabel(), NewPapi(), new ActionReporting());
                string error = null;
                model.ErrorOccured += (sender, e) => { error = e.Message; failed.Set(); };
                model.Activate();

                model.CalibrateDevice(phone.ChiTest.ConnectionId + "-gone");

                Assert.True(failed.Wait(System.TimeSpan.FromSeconds(20)));
                Assert.StartsWith("You must have a reference device connected", error);
                model.Deactivate();
            }
        }

        [Fact]
        public void AmbientLightSensorCalibrationAgainstTheReferencePhoneIsRefusedWithoutTheSecurityDongle()
        {
            using (var phone = new ChiPhone("chi.als = 200"))
            using (var loaded = new ManualResetEventSlim())
            using (var failed = new ManualResetEventSlim())
            {
                phone.ConnectReferencePhone("port = USB2&5, USB2&4", "chi.als = 300");
                var model = new ChiAmbientLightSensorCalibrationModel(phone.ChiTest, NewPelravikLabel(), NewPapi(), new ActionReporting());
                Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration.ReferenceDevice[] devices = null;
                string error = null;
                model.ReferenceDevicesLoaded += (sender, e) => { devices = e.Devices.ToArray(); loaded.Set(); };
                model.ErrorOccured += (sender, e) => { error = e.Message; failed.Set(); };
                model.CalibrationFinished += (sender, e) => failed.Set();
                model.Activate();

                Assert.True(loaded.Wait(System.TimeSpan.FromSeconds(20)));
                model.CalibrateDevice(devices.Single().ConnectionId);

                Assert.True(failed.Wait(System.TimeSpan.FromSeconds(20)));
                Assert.StartsWith("Superdongle authentication failed", error);
                model.Deactivate();
            }
        }

        /// <summary>
        /// The NTA2 test sequences of the phone, keeping the charge mode of the last energy
        /// management measurement sent.
        /// </summary>
        private sealed class ChargeModeRecordingNta2 : Nokia.Chi.Product.Nta2.IChiNta2
        {
            private readonly Nokia.Chi.Product.Nta2.IChiNta2 nta2;

            public ChargeModeRecordingNta2(Nokia.Chi.Product.Nta2.IChiNta2 nta2)
            {
                this.nta2 = nta2;
            }

            public Nokia.NtaBlockLibrary.EmChargeMode? ChargeMode { get; private set; }

            public void Initialize()
            {
                nta2.Initialize();
            }

            public void Initialize(Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter converter)
            {
                nta2.Initialize(converter);
            }

            public void Release()
            {
                nta2.Release();
            }

            public Nokia.NtaBlockLibrary.BlockResponse SendSequenceRequest(Nokia.NtaBlockLibrary.BlockSequence seq, System.TimeSpan timespan)
            {
                foreach (var request in seq.Items.Select(item => item.SubBlock).OfType<Nokia.NtaBlockLibrary.EmAdcRawMeasureRequest>())
                {
                    ChargeMode = request.ChargeMode;
                }

                return nta2.SendSequenceRequest(seq, timespan);
            }

            public Nokia.NtaBlockLibrary.BlockResponse WaitForResults(System.TimeSpan timespan)
            {
                return nta2.WaitForResults(timespan);
            }
        }

        private static T Find<T>(Control view, string name) where T : Control
        {
            return (T)view.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The Product API adaptation as the shell's RunInternal makes it (no Papi phone on its connection).
        /// </summary>
        private static IPapi NewPapi()
        {
            var papiConnection = new PapiConnection(new SelectedConnection());
            papiConnection.Initialize();
            var papi = new Papi(papiConnection, new DataPackage());
            papi.Initialize(Path.GetTempPath());
            return papi;
        }

        private static IPelravikLabel NewPelravikLabel()
        {
            var labelConnection = new PelravikLabelConnection(new SelectedConnection());
            labelConnection.Initialize();
            var label = new PelravikLabel(labelConnection, new DataPackage());
            label.Initialize();
            return label;
        }
    }
}
