using System;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.PlugIns.ChiAudioInputTest;
using Nokia.CareSuite.PlugIns.ChiAudioOutputTest;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace ChiPlugIns.Tests
{
    public class ChiAudioTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        [Fact]
        public void AudioOutputTestPlaysTheTonesOnTheChosenOutput()
        {
            using (var phone = new ChiPhone())
            using (var secondTone = new ManualResetEventSlim())
            {
                var model = new ChiAudioOutputTestModel(phone.ChiTest, new ActionReporting());
                model.PlayedFrequencyChanged += (sender, e) => { if (e.Frequency == Frequency.Second) { secondTone.Set(); } };
                model.Activate();

                model.SendSignal(Channel.Ihf);

                Assert.True(secondTone.Wait(Timeout));
                model.StopSignal();
                Assert.StartsWith("Ihf:", StandInPhone.Get("chi.audio.output"));
                model.Deactivate();
            }
        }

        [Fact]
        public void AudioOutputTestStoppedWithoutAPhoneReportsTheStop()
        {
            using (var chiTestConnection = new Nokia.CareSuite.Connectivity.ChiTestConnection(new Nokia.CareSuite.Connectivity.SelectedConnection()))
            {
                chiTestConnection.Initialize();
                using (var chiTest = new Nokia.CareSuite.ProductAdaptation.ChiTest(chiTestConnection, new Nokia.CareSuite.DataPackages.DataPackage()))
                {
                    chiTest.Initialize();
                    var reporting = new ActionReporting();
                    string report = null;
                    reporting.ReportSent += (sender, e) => report = e.Report.Text;
                    var model = new ChiAudioOutputTestModel(chiTest, reporting);
                    model.Activate();

                    model.StopSignal();

                    Assert.Equal("Stop sending the selected signal succeeded.", report);
                    model.Deactivate();
                }
            }
        }

        [Fact]
        public void AudioInputTestRecordsFromTheChosenMicrophone()
        {
            using (var phone = new ChiPhone())
            using (var finished = new ManualResetEventSlim())
            using (var model = new ChiAudioInputTestModel(phone.ChiTest))
            {
                model.ActionFinished += (sender, e) => finished.Set();
                model.Activate();
                model.ActiveRecorder = AudioRecorder.Headset;

                model.Record();

                Assert.True(finished.Wait(Timeout));
                Assert.Equal("Headset", StandInPhone.Get("chi.audio.input"));
                model.Deactivate();
            }
        }

        [Fact]
        public void AudioInputTestDetectsAHeadsetPlug()
        {
            using (var phone = new ChiPhone("chi.avplug = 1"))
            using (var model = new ChiAudioInputTestModel(phone.ChiTest))
            {
                model.Activate();

                Assert.Equal("Detected", model.HeadsetTest());
                model.Deactivate();
            }
        }
    }
}
