using System;
using System.Threading;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.QuattroAccelerometerTest;
using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration;
using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest;
using Nokia.CareSuite.PlugIns.QuattroChargingTest;
using Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration;
using Nokia.CareSuite.PlugIns.QuattroProximitySensorTest;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace ChiPlugIns.Tests
{
    public class QuattroPlugInTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        [Fact]
        public void AccelerometerTestReportsThePhonesGravity()
        {
            using (var phone = new ChiPhone("chi.accelerometer = 0.1, -0.2, 9.8"))
            using (var model = new QuattroAccelerometerTestModel(phone.ChiTest))
            using (var received = new ManualResetEventSlim())
            {
                AccelerometerCoordinates coordinates = null;
                model.AccelerometerCoordinatesReceived += (sender, e) => { coordinates = e.AccelerometerCoordinates; received.Set(); };
                model.Activate();

                model.StartTest();

                Assert.True(received.Wait(Timeout));
                model.StopTest();
                Assert.Equal(9.8, coordinates.GravityZ);
                model.Deactivate();
            }
        }

        [Fact]
        public void AmbientLightSensorTestReportsThePhonesBrightness()
        {
            using (var phone = new ChiPhone("chi.als = 350"))
            using (var model = new QuattroAmbientLightSensorTestModel(phone.ChiTest, (IThreadingWrapper)Activator.CreateInstance(typeof(Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest.ThreadingWrapper), true), new ActionReporting()))
            using (var received = new ManualResetEventSlim())
            {
                long brightness = 0;
                model.BrightnessReadReport += (sender, e) => { brightness = e.Brightness; received.Set(); };
                model.Activate();
                model.Initialize();

                model.StartTest();

                Assert.True(received.Wait(Timeout));
                model.StopTest();
                Assert.Equal(350, brightness);
                model.Deactivate();
            }
        }

        [Fact]
        public void AmbientLightSensorCalibrationOffersNoReferenceDeviceButThePhoneUnderCalibration()
        {
            using (var phone = new ChiPhone("chi.als = 350000"))
            using (var loaded = new ManualResetEventSlim())
            using (var failed = new ManualResetEventSlim())
            {
                var model = new QuattroAmbientLightSensorCalibrationModel(phone.ChiTest, new ActionReporting());
                ReferenceDevice[] devices = null;
                string error = null;
                model.ReferenceDevicesLoaded += (sender, e) => { devices = e.Devices.ToArray(); loaded.Set(); };
                model.ErrorOccurred += (sender, e) => { error = e.Message; failed.Set(); };
                model.Activate();

                Assert.True(loaded.Wait(Timeout));
                model.CalibrateDevice(phone.ChiTest.ConnectionId + "-gone");

                Assert.True(failed.Wait(Timeout));
                Assert.Empty(devices);
                Assert.StartsWith("You must have a reference device connected", error);
                model.Deactivate();
            }
        }

        [Fact]
        public void AmbientLightSensorCalibrationCalibratesAgainstTheReferencePhone()
        {
            using (var phone = new ChiPhone("chi.als = 200"))
            using (var loaded = new ManualResetEventSlim())
            using (var finished = new ManualResetEventSlim())
            {
                phone.ConnectReferencePhone("port = USB2&5", "chi.als = 300");
                var model = new QuattroAmbientLightSensorCalibrationModel(phone.ChiTest, new ActionReporting());
                ReferenceDevice[] devices = null;
                CalibrationFinishedEventArgs result = null;
                model.ReferenceDevicesLoaded += (sender, e) => { devices = e.Devices.ToArray(); loaded.Set(); };
                model.CalibrationFinished += (sender, e) => { result = e; finished.Set(); };
                model.Activate();

                Assert.True(loaded.Wait(Timeout));
                model.CalibrateDevice(devices.Single().ConnectionId);

                Assert.True(finished.Wait(Timeout));
                Assert.Equal("USB Chi: RM-914", devices.Single().Name);
                Assert.Equal(new[] { 300m, 300m, 15000m }, new[] { result.ReferenceValue, result.CalibratedValue, result.CalibrationCoefficient });
                model.Deactivate();
            }
        }

        [Fact]
        public void ChargingTestFindsNoWirelessChargerOnAPhoneWithoutOne()
        {
            using (var phone = new ChiPhone("chi.battery.voltage = 3900"))
            using (var received = new ManualResetEventSlim())
            {
                var model = new QuattroChargingTestModel(phone.ChiTest);
                var states = new System.Collections.Concurrent.ConcurrentQueue<ChargingState>();
                model.ChargingStatusChanged += (sender, e) => { states.Enqueue(e.ChargingState); received.Set(); };
                model.Activate();

                Assert.Equal(3900, model.ReadBatteryStatus().BatteryVoltage);
                model.StartWirelessTest();

                Assert.True(received.Wait(Timeout));
                Assert.Equal(new[] { ChargingState.ChargerNotRecognized }, states.ToArray());
                model.Deactivate();
            }
        }

        [Fact]
        public void ChargingTestSamplesTheBatteryCurrentInTheUsbTest()
        {
            using (var phone = new ChiPhone("chi.adc.1 = 3900", "chi.adc.14 = 450"))
            using (var completed = new ManualResetEventSlim())
            {
                var model = new QuattroChargingTestModel(phone.ChiTest);
                var samples = new System.Collections.Concurrent.ConcurrentQueue<int>();
                model.ChargingStatusChanged += (sender, e) =>
                {
                    if (e.ChargingState == ChargingState.IncrementProgress) samples.Enqueue(e.Value);
                    if (e.ChargingState == ChargingState.UsbCompleted) completed.Set();
                };
                model.Activate();

                model.StartUsbTest();

                Assert.True(completed.Wait(Timeout));
                Assert.Equal(Enumerable.Repeat(450, 10), samples);
                model.Deactivate();
            }
        }

        [Fact]
        public void ProximityCalibrationSetsTheThresholdsAboveTheCrosstalk()
        {
            using (var phone = new ChiPhone("chi.proximity.raw = 120", "chi.proximity.threshold = 50"))
            using (var received = new ManualResetEventSlim())
            {
                var model = new QuattroProximitySensorCalibrationModel(phone.ChiTest);
                ProximitySensorCalibrationResults results = null;
                model.CalibrationFinished += (sender, e) => { results = e.Results; received.Set(); };
                model.Activate();

                model.Calibrate();

                Assert.True(received.Wait(Timeout));
                Assert.Equal(new[] { "120", "170", "145" }, new[] { results.Crosstalk, results.FarToNear, results.NearToFar });
                model.Deactivate();
            }
        }

        [Fact]
        public void ProximityTestSeesACoveredSensor()
        {
            using (var phone = new ChiPhone("chi.proximity.raw = 900", "chi.proximity.threshold = 500"))
            using (var received = new ManualResetEventSlim())
            {
                var model = new QuattroProximitySensorTestModel(phone.ChiTest);
                ProximitySensorStatus status = null;
                model.QuattroProximitySensorTestEvent += (sender, e) => { status = e.Status; received.Set(); };
                model.Activate();

                model.StartTest();

                Assert.True(received.Wait(Timeout));
                model.StopTest();
                Assert.True(status.IsCovered);
                model.Deactivate();
            }
        }

        [Fact]
        public void ProximityTestStartedWithoutAPhoneReportsTheProductDisconnected()
        {
            using (var chiTestConnection = new ChiTestConnection(new SelectedConnection()))
            {
                chiTestConnection.Initialize();
                using (var chiTest = new ChiTest(chiTestConnection, new DataPackage()))
                {
                    chiTest.Initialize();
                    var model = new QuattroProximitySensorTestModel(chiTest);
                    int errors = 0;
                    model.ErrorOccurred += (sender, e) => errors++;
                    model.Activate();

                    model.StartTest();

                    Assert.Equal(2, errors);
                    model.Deactivate();
                }
            }
        }
    }
}
