using System.Linq;
using FuseLib;
using Nokia.CareSuite.PlugIns.ChiAccelerometerTest;
using Nokia.CareSuite.PlugIns.ChiBarometerTest;
using Nokia.CareSuite.PlugIns.ChiDisplayTest;
using Nokia.CareSuite.PlugIns.ChiDualSimTest;
using Nokia.CareSuite.PlugIns.ChiIhfCalibration;
using Nokia.CareSuite.PlugIns.ChiKeyboardTest;
using Nokia.CareSuite.PlugIns.ChiLightTest;
using Nokia.CareSuite.PlugIns.ChiMemoryCardTest;
using Nokia.CareSuite.PlugIns.ChiProximitySensorTest;
using Nokia.CareSuite.PlugIns.ChiSelftest;
using Nokia.CareSuite.PlugIns.ChiSimTest;
using Nokia.CareSuite.PlugIns.ChiTouchDisplayTest;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Chi.Product.UserInterface;
using Xunit;

namespace ChiPlugIns.Tests
{
    public class ChiPlugInTests
    {
        [Fact]
        public void MemoryCardTestPassesWhenThePhonesCardTestSucceeds()
        {
            using (var phone = new ChiPhone("chi.memorycard1.status = 0"))
            {
                var model = new ChiMemoryCardTestModel(phone.ChiTest, new ActionReporting());
                model.Activate();

                Assert.Equal("Memory card test successful", model.TestMemoryCard());
                model.Deactivate();
            }
        }

        [Fact]
        public void SimTestReadsSimPresenceFromThePhonesSosTestServer()
        {
            using (var phone = new ChiPhone("chi.sim1.inserted = true"))
            {
                var model = new ChiSimTestModel(phone.ChiTest, new ActionReporting());
                model.Activate();

                Assert.Equal("SIM Present", model.ReadSimPresenceStatus());
                model.Deactivate();
            }
        }

        [Fact]
        public void DualSimTestReadsTheSimStateOfEachSlot()
        {
            using (var phone = new ChiPhone("chi.sim0.state = 0", "chi.sim1.state = 3"))
            {
                var model = new ChiDualSimTestModel(phone.ChiTest, new ActionReporting());
                model.Activate();

                Assert.Equal("SIM check and Dual SIM succeeded.", model.ReadSimTestStatus(0));
                Assert.Equal("SIM check and Dual SIM failed.", model.ReadSimTestStatus(1));
                model.Deactivate();
            }
        }

        [Fact]
        public void TouchDisplayTestReportsTouchesWithinTheTouchArea()
        {
            using (var phone = new ChiPhone("chi.touch.size = 480x800", "chi.touch.events = 500,200,Pressed;0,0,Released"))
            using (var released = new System.Threading.ManualResetEventSlim())
            {
                var watcher = new TouchpadWatcher(phone.ChiTest);
                System.Drawing.Size size = System.Drawing.Size.Empty;
                TouchpadPositionEventArgs touch = null;
                watcher.Starting += (sender, e) => size = e.TouchpadSize;
                watcher.TouchpadTouched += (sender, e) => touch = e;
                watcher.TouchpadReleased += (sender, e) => released.Set();

                watcher.StartPolling();

                Assert.True(released.Wait(System.TimeSpan.FromSeconds(20)));
                watcher.StopPolling();
                Assert.Equal(new System.Drawing.Size(480, 800), size);
                Assert.Equal(new[] { 480, 200 }, new[] { touch.XPosition, touch.YPosition });
            }
        }

        // A stop while the touch test is still starting ends it, so the test can be started again.
        [Fact]
        public void TouchDisplayTestStoppedWhileStartingCanBeStartedAgain()
        {
            using (var phone = new ChiPhone("chi.touch.size = 480x800"))
            using (var starting = new System.Threading.SemaphoreSlim(0))
            using (var stopped = new System.Threading.ManualResetEventSlim())
            {
                var watcher = new TouchpadWatcher(phone.ChiTest);
                watcher.Starting += (sender, e) => { starting.Release(); stopped.Wait(System.TimeSpan.FromSeconds(20)); };

                watcher.StartPolling();
                Assert.True(starting.Wait(System.TimeSpan.FromSeconds(20)));
                watcher.StopPolling();
                stopped.Set();
                watcher.StartPolling();

                Assert.True(starting.Wait(System.TimeSpan.FromSeconds(20)));
                watcher.StopPolling();
            }
        }

        // A stop made right after the start, before the polling thread has run, ends the touch test.
        [Fact]
        public void TouchDisplayTestStoppedRightAfterStartCanBeStartedAgain()
        {
            using (var phone = new ChiPhone("chi.touch.size = 480x800"))
            using (var starting = new System.Threading.SemaphoreSlim(0))
            {
                var watcher = new TouchpadWatcher(phone.ChiTest);
                watcher.Starting += (sender, e) => starting.Release();

                watcher.StartPolling();
                watcher.StopPolling();
                Assert.True(starting.Wait(System.TimeSpan.FromSeconds(20)));
                watcher.StartPolling();

                Assert.True(starting.Wait(System.TimeSpan.FromSeconds(20)));
                watcher.StopPolling();
            }
        }

        [Fact]
        public void KeyboardTestReportsThePhonesKeyEventsWhileThePhoneIsReady()
        {
            using (var phone = new ChiPhone("chi.keypad.events = 3,Pressed;3,Released"))
            using (var released = new System.Threading.ManualResetEventSlim())
            {
                var model = new ChiKeyboardTestModel(phone.ChiTest, new ActionReporting());
                var events = new System.Collections.Concurrent.ConcurrentQueue<string>();
                model.KeyEventReceived += (sender, e) => { events.Enqueue(e.KeyCode + " " + e.State); if (e.State == KeypadState.KeyReleased) { released.Set(); } };
                model.Activate();

                Assert.True(released.Wait(System.TimeSpan.FromSeconds(20)));
                model.Deactivate();
                Assert.Equal(new[] { "3 KeyPressed", "3 KeyReleased" }, events.ToArray());
            }
        }

        [Fact]
        public void AccelerometerTestReadsGravityThroughAnNta2Sequence()
        {
            using (var phone = new ChiPhone("chi.accelerometer = 10, -20, 980"))
            using (var received = new System.Threading.ManualResetEventSlim())
            {
                var model = new ChiAccelerometerTestModel(phone.ChiTest);
                AccelerometerCoordinates coordinates = null;
                model.AccelerometerCoordinatesReceived += (sender, e) => { coordinates = e.AccelerometerCoordinates; received.Set(); };
                model.Activate();

                model.StartTest();

                Assert.True(received.Wait(System.TimeSpan.FromSeconds(20)));
                model.StopTest();
                Assert.Equal(new[] { 10.0, -20.0, 980.0 }, new[] { coordinates.GravityX, coordinates.GravityY, coordinates.GravityZ });
                model.Deactivate();
            }
        }

        [Fact]
        public void AccelerometerTestStartedBeforeThePhoneWasReadyDoesNotThrow()
        {
            using (var phone = new ChiPhone("chi.accelerometer = 10, -20, 980"))
            {
                var model = new ChiAccelerometerTestModel(phone.ChiTest);

                Assert.Null(Record.Exception(() => model.StartTest()));
                model.StopTest();
            }
        }

        [Fact]
        public void ProximitySensorTestReadsCrosstalkAndCoverThroughAnNta2Sequence()
        {
            using (var phone = new ChiPhone("chi.proximity.raw = 300", "chi.proximity.threshold = 200"))
            using (var received = new System.Threading.ManualResetEventSlim())
            {
                var nta2 = Nokia.Chi.Product.Nta2.ChiNta2.CreateInstance(phone.ChiTest.GetConnection());
                var worker = new ChiProximitySensorTestWorker { Execution = new ChiProximitySensorTestExecution(nta2) };
                Nokia.CareSuite.PlugIns.ChiProximitySensorTest.ProximitySensorStatus status = null;
                worker.ChiProximitySensorTestEvent += (sender, e) => { status = e.Status; received.Set(); };
                worker.MethodToRun = worker.Start;

                worker.StartTest(worker);

                Assert.True(received.Wait(System.TimeSpan.FromSeconds(20)));
                worker.StopTest();
                Assert.True(status.IsCovered);
                Assert.Equal(300, status.Crosstalk);
            }
        }

        [Fact]
        public void SelftestRunsThePhonesSelftestsButTheCameraFlashOne()
        {
            using (var phone = new ChiPhone("chi.selftests = 1:ST_LCD_TEST:0, 112:ST_CAMERA_FLASH_TEST:0, 5:ST_BATTERY_TEST:1"))
            using (var threadWrapper = new ThreadWrapper())
            using (var model = new ChiSelftestModel(phone.ChiTest, threadWrapper))
            using (var finished = new System.Threading.ManualResetEventSlim())
            {
                model.ExecutionFinished += (sender, e) => finished.Set();
                model.Activate();

                model.RunAllTests();

                bool done = finished.Wait(System.TimeSpan.FromSeconds(20));
                model.Deactivate();
                Assert.True(done);
                Assert.Equal(new[] { "ST_LCD_TEST", "ST_BATTERY_TEST" }, model.SelftestItems.Select(i => i.SelftestName));
                Assert.Equal(
                    new[] { Nokia.Chi.Product.Selftest.EnumSelfTestResultCode.eSelfTestResultCodeOk, Nokia.Chi.Product.Selftest.EnumSelfTestResultCode.eSelfTestResultCodeFail },
                    model.SelftestItems.Select(i => i.ExtendedResult.SelfTestResult).ToArray());
            }
        }

        [Fact]
        public void SelftestReportIsWrittenUnderTheGivenLogName()
        {
            string logname = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            var selftests = new Nokia.Chi.Product.Selftest.SelftestCollection();
            selftests.Add(selftests.SelftestInit(1, "ST_LCD_TEST", true, "LCD"));
            selftests.UpdateSelftestById(1, Nokia.Chi.Product.Selftest.EnumSelfTestResultCode.eSelfTestResultCodeOk, null, null, 10);

            int result = selftests.SelftestReportDataManager("Chi", "1.0", "HW", logname, true);

            Assert.Equal(0, result);
            Assert.Contains("SUMMARY;ST_LCD_TEST(0X1);PASS;", System.IO.File.ReadAllText(logname + ".txt"));
            System.IO.File.Delete(logname + ".txt");
        }

        [Fact]
        public void SelftestRunTwiceReportsEachRunsEndOnce()
        {
            using (var phone = new ChiPhone("chi.selftests = 1:ST_LCD_TEST:0"))
            using (var threadWrapper = new ThreadWrapper())
            using (var model = new ChiSelftestModel(phone.ChiTest, threadWrapper))
            using (var finished = new System.Threading.SemaphoreSlim(0))
            {
                model.ExecutionFinished += (sender, e) => finished.Release();
                model.Activate();

                model.RunAllTests();
                Assert.True(finished.Wait(System.TimeSpan.FromSeconds(20)));
                model.RunAllTests();
                Assert.True(finished.Wait(System.TimeSpan.FromSeconds(20)));

                bool finishedAgain = finished.Wait(System.TimeSpan.FromSeconds(1));
                model.Deactivate();
                Assert.False(finishedAgain);
            }
        }

        [Fact]
        public void DisplayTestShowsTheSelectedPatternOnThePhone()
        {
            using (var phone = new ChiPhone())
            {
                var model = new ChiDisplayTestModel(phone.ChiTest, new ActionReporting());
                model.Activate();

                model.SelectPattern(DisplayPattern.ChessPattern);

                Assert.Equal("ChessPattern", StandInPhone.Get("chi.display0.pattern"));
                model.Deactivate();
            }
        }

        [Fact]
        public void LightTestListsThePhonesChannelsAndLightsTheChosenOnes()
        {
            using (var phone = new ChiPhone("chi.led.channels = Keyboard:1, Display:2, Flash:3"))
            using (var model = new ChiLightTestModel(phone.ChiTest))
            {
                model.Activate();

                var channels = model.Channels();
                model.ChannelsOn(new System.Collections.ObjectModel.ReadOnlyCollection<LightChannel>(channels.Where(c => c.Name != "Display").ToList()));

                Assert.Equal(new[] { "Keyboard", "Display", "Flash" }, channels.Select(c => c.Name));
                Assert.Equal("5", StandInPhone.Get("chi.led.on"));
                model.Deactivate();
            }
        }

        [Fact]
        public void BarometerTestPassesAPressureWithinTheBoundsOnlyAndReportsUnderTheFeaturesName()
        {
            using (var phone = new ChiPhone("chi.barometer.pressure = 101325"))
            {
                var reporting = new ActionReporting();
                var reports = new System.Collections.Generic.List<ActionReport>();
                reporting.ReportSent += (sender, e) => reports.Add(e.Report);
                var model = new ChiBarometerTestModel(phone.ChiTest, reporting);
                model.Activate();
                Assert.Equal("Test Passed", model.ReadBarometerTestResult());

                StandInPhone.Set("chi.barometer.pressure", "120000");
                Assert.NotEqual("Test Passed", model.ReadBarometerTestResult());
                model.Deactivate();
                Assert.Equal(new[] { ActionStatus.Succeeded, ActionStatus.Succeeded, ActionStatus.Failed }, reports.Select(r => r.Status).ToArray());
                Assert.All(reports, r => Assert.Equal("Barometer Test", r.Feature));
            }
        }

        [Fact]
        public void IhfCalibrationViewCalibratesAReadyPhoneFromItsButton()
        {
            using (var phone = new ChiPhone("chi.ihf.calibration = 0"))
            using (var form = new System.Windows.Forms.Form())
            using (var view = new ChiIhfCalibrationView(phone.ChiTest))
            {
                form.Controls.Add(view);
                form.Show();
                view.Activate();
                var button = (System.Windows.Forms.Button)view.Controls.Find("button1", true).Single();
                var status = view.Controls.Find("labelStatus", true).Single();
                Assert.True(button.Enabled);

                button.PerformClick();
                for (int i = 0; i < 200 && status.Text != "Calibration finished successfully."; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                Assert.Equal("Calibration finished successfully.", status.Text);
                view.Deactivate();
            }
        }

        [Fact]
        public void IhfCalibrationReportsANotReadyPhone()
        {
            using (var phone = new ChiPhone("chi.ihf.calibration = 67"))
            {
                var model = new ChiIhfCalibrationModel(phone.ChiTest);
                string finished = null;
                model.CalibrationFinished += (sender, e) => finished = e.Message;
                model.Activate();

                model.Calibrate();

                Assert.Equal("Calibration not ready. Check that the product is in place and try again.", finished);
                model.Deactivate();
            }
        }

        [Fact]
        public void IhfCalibrationReportsAPhoneThatNoLongerAnswersAsATimeout()
        {
            using (var phone = new ChiPhone("chi.ihf.calibration = 0"))
            {
                var model = new ChiIhfCalibrationModel(phone.ChiTest);
                var errors = new System.Collections.Generic.List<string>();
                model.ErrorOccured += (sender, e) => errors.Add(e.Message);
                model.Activate();
                StandInPhone.Set("device", "None");

                model.Calibrate();

                Assert.Equal(new[] { "Timeout occured." }, errors);
                model.Deactivate();
            }
        }
    }
}
