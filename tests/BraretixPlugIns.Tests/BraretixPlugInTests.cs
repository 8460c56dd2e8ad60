using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FuseLib;
using Nokia.Braretix.Connectivity.MerakAdaptation;
using Nokia.Braretix.Product.UserInterface;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.BraretixAudioInputTest;
using Nokia.CareSuite.PlugIns.BraretixDisplayTest;
using Nokia.Braretix.Product.Selftest;
using Nokia.CareSuite.PlugIns.BraretixKeyboardTest;
using Nokia.CareSuite.PlugIns.BraretixSelftest;
using Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace BraretixPlugIns.Tests
{
    public sealed class BraretixPlugInTests : IDisposable
    {
        private readonly string path = Path.GetTempFileName();
        private readonly MerakConnectivity merakConnectivity;
        private readonly BraretixIsi braretix;

        public BraretixPlugInTests()
        {
            File.WriteAllLines(this.path, new[]
            {
                "device = Braretix", "media = USB", "product.code = 0421 0710", "usb.interface = 00",
                "product.series = RM-0000", "product.name = Braretix Phone",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, this.path);
            StandInPhone.Reset();
            this.merakConnectivity = new MerakConnectivity(new DefaultMerakConnectivityFilter());
            this.merakConnectivity.Initialize();
            var selectedConnection = new SelectedConnection();
            this.braretix = new BraretixIsi(
                selectedConnection,
                devicePath =>
                {
                    var connection = BraretixMerakConnection.CreateInstance(devicePath);
                    connection.Initialize();
                    return connection;
                },
                connection => connection.Release());
            this.braretix.Initialize();
            selectedConnection.Connection = this.merakConnectivity.GetAllConnections().Single();
        }

        public void Dispose()
        {
            this.braretix.Dispose();
            this.merakConnectivity.Dispose();
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(this.path);
        }

        [Fact]
        public void DisplayTestShowsTheSelectedPatternOnThePhoneAndReportsIt()
        {
            var reporting = new ActionReporting();
            var reports = new List<ActionReport>();
            reporting.ReportSent += (sender, e) => reports.Add(e.Report);
            var model = new BraretixDisplayTestModel(this.braretix, reporting);
            model.Activate();

            model.SelectPattern(DisplayPattern.AllRed);

            Assert.Equal(((int)DisplayPattern.AllRed).ToString(), StandInPhone.Get("braretix.display.pattern"));
            Assert.Equal(ActionStatus.Information, reports.Last().Status);
            model.Deactivate();
            Assert.Equal(((int)DisplayPattern.AllOff).ToString(), StandInPhone.Get("braretix.display.pattern"));
        }

        [Fact]
        public void AudioInputTestStartsTheSelectedLoopOnThePhone()
        {
            var view = new AudioView();
            var model = new BraretixAudioInputTestModel(this.braretix, view);
            model.Activate();

            view.Start(BraretixAudioLoop.HeadsetInIhfOut, 7);

            Assert.Equal("2,2,7", StandInPhone.Get("braretix.audio.loopback"));
            Assert.False(view.WarningVisible);
            Assert.True(view.StopEnabled);
        }

        [Fact]
        public void KeyboardTestReportsTheKeysPressedOnThePhone()
        {
            var model = new BraretixKeyboardTestModel(this.braretix, new ActionReporting());
            var started = new ManualResetEventSlim();
            var keys = new List<KeyStatusEventArgs>();
            var received = new ManualResetEventSlim();
            model.PlugInStarted += (sender, e) => started.Set();
            model.KeyEventReceived += (sender, e) => { keys.Add(e); received.Set(); };
            model.Activate();
            Assert.True(started.Wait(5000));

            // The watcher drops what its first read after the start returns, so the user presses
            // the key again until it is seen.
            for (int i = 0; i < 5 && !received.Wait(500); i++)
            {
                StandInPhone.Set("braretix.keypad.events", "37:1,37:2");
            }

            Thread.Sleep(200);
            model.Deactivate();
            Assert.Equal(new[] { 37, 37 }, keys.Take(2).Select(k => k.KeyCode));
            Assert.Equal(KeypadState.KeyReleased, keys[1].State);
            Assert.Equal("off", StandInPhone.Get("braretix.keypad.test"));
        }

        // A stop made while the keyboard watcher is still starting ends it instead of waiting forever.
        [Fact]
        public void KeyboardWatcherStoppedWhileStartingReturns()
        {
            var watcher = new KeyboardWatcher(this.braretix, new Nokia.CareSuite.PlugIns.FornaxCommons.ThreadWrapper());
            watcher.StartPolling();

            var stopped = System.Threading.Tasks.Task.Run(() => watcher.StopPolling());

            Assert.True(stopped.Wait(20000));
            watcher.Release();
        }

        [Fact]
        public void TouchDisplayTestReportsTheTouchedPointWithinTheScreen()
        {
            StandInPhone.Set("braretix.touch.size", "480,800");
            var model = new BraretixTouchDisplayTestModel(this.braretix, new ActionReporting());
            var started = new ManualResetEventSlim();
            var received = new ManualResetEventSlim();
            var points = new List<TouchpadPositionEventArgs>();
            model.TouchpadWatcherStarted += (sender, e) => started.Set();
            model.CoordinatesReceived += (sender, e) => { points.Add(e); received.Set(); };
            model.Activate();
            Assert.True(started.Wait(5000));

            StandInPhone.Set("braretix.touch.events", "120:900:0");

            Assert.True(received.Wait(5000));
            model.Deactivate();
            Assert.Equal(120, points[0].XPosition);
            Assert.Equal(800, points[0].YPosition);
        }

        // Leaving the touch display test while it is still starting stops it instead of waiting forever.
        [Fact]
        public void TouchDisplayTestDeactivatedWhileStartingReturns()
        {
            StandInPhone.Set("braretix.touch.size", "480,800");
            var model = new BraretixTouchDisplayTestModel(this.braretix, new ActionReporting());
            var starting = new ManualResetEventSlim();
            model.TouchpadWatcherStarted += (sender, e) => { starting.Set(); Thread.Sleep(2000); };
            model.Activate();
            Assert.True(starting.Wait(5000));

            var deactivated = System.Threading.Tasks.Task.Run(() => model.Deactivate());

            Assert.True(deactivated.Wait(20000));
        }

        // A stop made right after the start, before the polling thread has run, ends the touch test.
        [Fact]
        public void TouchpadWatcherStoppedRightAfterStartReturns()
        {
            StandInPhone.Set("braretix.touch.size", "480,800");
            var watcher = new TouchpadWatcher(this.braretix, new Nokia.CareSuite.PlugIns.FornaxCommons.ThreadWrapper());

            var stopped = System.Threading.Tasks.Task.Run(() => { watcher.StartPolling(); watcher.StopPolling(); });

            Assert.True(stopped.Wait(20000));
        }

        [Fact]
        public void SelftestListsThePhonesCareTestsWithoutTheFlashTxPowerTestAndRunsOne()
        {
            StandInPhone.Set("braretix.selftests", "104:ST_ACCEL_IF_TEST:0, 112:ST_CAMERA_FLASH_GSM_TX_POWER_TEST:0, 49:ST_VIBRA_TEST:1");
            var execution = new BraretixSelftestExecution { BraretixIsi = this.braretix };

            var tests = execution.ReadTests();
            execution.RunTest(tests[1]);

            Assert.Equal(new[] { "ST_ACCEL_IF_TEST", "ST_VIBRA_TEST" }, tests.Select(t => t.SelftestName));
            Assert.Equal(49, tests[1].SelftestNumber);
            Assert.Equal(EnumSelfTestResultCode.eSelfTestResultCodeFail, tests[1].ExtendedResult.SelfTestResult);
            Assert.Equal("ST_VIBRA_TEST", tests[1].Description.Name);
        }

        [Fact]
        public void SelftestViewBuildsWithItsResultImagesAndListsThePhonesTestsWhenActivated()
        {
            StandInPhone.Set("braretix.selftests", "104:ST_ACCEL_IF_TEST:0, 49:ST_VIBRA_TEST:1");
            using (var view = new BraretixSelftestView(this.braretix))
            {
                view.CreateControl();
                var grid = (System.Windows.Forms.DataGridView)view.Controls.Find("dataGridView", true).Single();

                view.Activate();

                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (grid.Rows.Count < 2 && watch.ElapsedMilliseconds < 10000)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal(new[] { 104, 49 }, grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => ((Nokia.CareSuite.PlugIns.BraretixSelftest.SelftestItem)r.DataBoundItem).SelftestNumber));
                view.Deactivate();
            }
        }

        private sealed class AudioView : IBraretixAudioInputTestView
        {
            public event EventHandler<AudioLoopEventHandlerArgs> StartsAudioLoop;

            public BraretixAudioLoop SelectedAudioLoop { get; set; }

            public bool WarningVisible { get; private set; }

            public bool StopEnabled { get; private set; }

            public void Start(BraretixAudioLoop loop, int volume)
            {
                this.StartsAudioLoop(this, new AudioLoopEventHandlerArgs(loop, volume));
            }

            public void SetAvPresenceStatus(string status)
            {
            }

            public void EnableControls(bool enabled)
            {
            }

            public void EnableStopButton(bool enabled)
            {
                this.StopEnabled = enabled;
            }

            public void SetWarningVisible(bool visible)
            {
                this.WarningVisible = visible;
            }

            public void SetWarningText(string text)
            {
            }
        }
    }
}
