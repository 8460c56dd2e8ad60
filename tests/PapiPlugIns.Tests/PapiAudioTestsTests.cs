using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiAudioInputTest;
using Nokia.CareSuite.PlugIns.PapiToneGenerator;
using Nokia.CareSuite.PlugIns.PapiVibraTest;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiAudioTestsTests
    {
        // The tone generator switches the phone's tone on with the chosen frequency, and off again.
        [Fact]
        public void ToneGeneratorPlaysAndStopsTheToneOnThePhone()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiToneGeneratorView(session.Papi, session.DataPackage, session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var button = (Button)view.Controls.Find("StartStopButton", true).Single();

                button.PerformClick();
                Assert.True(PapiPhoneSession.Until(() => StandInPhone.Get("papi.audio.tone") == "On" && button.Enabled));
                Assert.False(string.IsNullOrEmpty(StandInPhone.Get("papi.audio.tonefrequency")));

                button.PerformClick();
                Assert.True(PapiPhoneSession.Until(() => StandInPhone.Get("papi.audio.tone") == "Off" && button.Enabled));
                ((IActivatable)view).Deactivate();
            }
        }

        // A data package chosen while no phone is connected leaves the tone generator asking for a phone.
        [Fact]
        public void ToneGeneratorAsksForAPhoneWhenAPackageIsChosenWithoutOne()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiToneGeneratorView(session.Papi, session.DataPackage, session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                session.Unplug();

                session.SelectDataPackage("<ProductConfiguration />");

                var overview = (PlugInOverview)view.Controls.Find("plugInOverview", true).Single();
                Assert.Equal("No ready product connection", overview.NoteText);
                ((IActivatable)view).Deactivate();
            }
        }

        // The audio input test runs the loop from the chosen microphone until it is stopped.
        [Fact]
        public void AudioInputTestRunsTheLoopOfTheChosenMicrophone()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiAudioInputTestView(session.Papi, session.DataPackage, new ActionReporting(), session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                ((RadioButton)view.Controls.Find("radioButtonExternalInput", true).Single()).Checked = true;

                ((Button)view.Controls.Find("StartButton", true).Single()).PerformClick();
                Assert.True(PapiPhoneSession.Until(() => StandInPhone.Get("papi.audio.test") == "UL1AvHp"));

                ((Button)view.Controls.Find("StopButton", true).Single()).PerformClick();
                Assert.True(PapiPhoneSession.Until(() => StandInPhone.Get("papi.audio.test") == string.Empty));
                ((IActivatable)view).Deactivate();
            }
        }

        // The vibra runs at the chosen intensity and stops when the plug-in is left.
        [Fact]
        public void VibraRunsAtTheChosenIntensityUntilThePlugInIsLeft()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiVibraTestView(session.Papi, new ActionReporting(), session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                ((RadioButton)view.Controls.Find("radioButtonHigh", true).Single()).Checked = true;
                Assert.Equal("100", StandInPhone.Get("papi.vibra"));

                ((IActivatable)view).Deactivate();
                Assert.Equal("0", StandInPhone.Get("papi.vibra"));
                Assert.True(((RadioButton)view.Controls.Find("radioButtonOff", true).Single()).Checked);
            }
        }
    }
}
