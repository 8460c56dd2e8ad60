using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiPatternTest;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiDisplayTestsTests
    {
        // Choosing a pattern lights the display fully and shows the pattern on it.
        [Fact]
        public void S40PatternTestShowsTheChosenPatternOnTheDisplay()
        {
            using (var session = new PapiPhoneSession("papi.lights = DISPLAY, KEYBOARD"))
            using (var form = new Form())
            using (var view = new PapiS40PatternTestView(session.Papi, new ActionReporting(), session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var patterns = (ListBox)view.Controls.Find("patternTestControl", true).Single();
                Assert.True(PapiPhoneSession.Until(() => patterns.Items.Count > 2));

                patterns.SelectedIndex = 2;
                Assert.True(PapiPhoneSession.Until(() => StandInPhone.Get("papi.display1.pattern") == "3"));
                Assert.Equal("10000", StandInPhone.Get("papi.light.display"));
                ((IActivatable)view).Deactivate();
            }
        }

        // Loading the patterns into the list starts none of them on the phone.
        [Fact]
        public void S40PatternTestStartsNoPatternUntilOneIsChosen()
        {
            using (var session = new PapiPhoneSession("papi.lights = DISPLAY, KEYBOARD"))
            using (var form = new Form())
            using (var view = new PapiS40PatternTestView(session.Papi, new ActionReporting(), session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var patterns = (ListBox)view.Controls.Find("patternTestControl", true).Single();
                Assert.True(PapiPhoneSession.Until(() => patterns.Items.Count > 2));

                Assert.Null(StandInPhone.Get("papi.display1.pattern"));
                ((IActivatable)view).Deactivate();
            }
        }

        // The pattern test shows the chosen pattern on the phone's display, fully lit.
        [Fact]
        public void PatternTestShowsTheChosenPatternOnTheDisplay()
        {
            using (var session = new PapiPhoneSession("papi.lights = DISPLAY, KEYBOARD"))
            using (var form = new Form())
            using (var view = ShowPatternTest(session, form))
            {
                var patterns = (ComboBox)view.Controls.Find("patternComboBox", true).Single();
                Assert.True(PapiPhoneSession.Until(() => patterns.Items.Count > 2));

                patterns.SelectedIndex = 2;
                ((Button)view.Controls.Find("applyButton", true).Single()).PerformClick();

                Assert.Equal("3", StandInPhone.Get("papi.display1.pattern"));
                Assert.Equal("10000", StandInPhone.Get("papi.light.display"));
            }
        }

        // Applying with no pattern chosen asks for one.
        [Fact]
        public void PatternTestAsksForAPatternWhenNoneIsChosen()
        {
            using (var session = new PapiPhoneSession("papi.lights = DISPLAY"))
            using (var form = new Form())
            using (var view = ShowPatternTest(session, form))
            {
                ((ComboBox)view.Controls.Find("patternComboBox", true).Single()).SelectedIndex = -1;

                var warning = PapiPhoneSession.WarningShownBy(() => ((Button)view.Controls.Find("applyButton", true).Single()).PerformClick());

                Assert.Contains("Please select a pattern test and try again", warning);
                Assert.Null(StandInPhone.Get("papi.display1.pattern"));
            }
        }

        // Outside test mode the patterns can't be applied, and without a data package they aren't shown.
        [Fact]
        public void PatternTestNeedsTestModeAndADataPackage()
        {
            using (var session = new PapiPhoneSession("papi.productstate = Local"))
            using (var form = new Form())
            using (var view = ShowPatternTest(session, form))
            {
                var control = view.Controls.Find("patternTestControl", true).Single();
                Assert.True(control.Visible);
                Assert.False(control.Enabled);

                session.DataPackage.CurrentDataPackage = null;
                Assert.True(PapiPhoneSession.Until(() => !control.Visible));
            }
        }

        private static PapiPatternTestView ShowPatternTest(PapiPhoneSession session, Form form)
        {
            var view = new PapiPatternTestView(session.Papi, session.DataPackage, session.ModeManager);
            form.Controls.Add(view);
            form.Show();
            ((IActivatable)view).Activate();
            return view;
        }
    }
}
