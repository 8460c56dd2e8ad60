using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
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
    }
}
