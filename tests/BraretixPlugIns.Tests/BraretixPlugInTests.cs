using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.Braretix.Connectivity.MerakAdaptation;
using Nokia.Braretix.Product.UserInterface;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.BraretixAudioInputTest;
using Nokia.CareSuite.PlugIns.BraretixDisplayTest;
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
