using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiKeyboardTest;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiKeyboardTestTests
    {
        // The test lists the keys that the phone reports pressed, with their states.
        [Fact]
        public void KeyboardTestListsThePhonesPressedKeys()
        {
            using (var session = new PapiPhoneSession("papi.keys = 1:Send:1;2:End:3"))
            using (var form = new Form())
            using (var view = new PapiKeyboardTestView(session.Papi, session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                var grid = (DataGridView)view.Controls.Find("dataGridViewPressedKeys", true).Single();
                Assert.True(PapiPhoneSession.Until(() => grid.Rows.Count == 2));
                Assert.Equal("Send: Key is pressed", grid.Rows[0].Cells[0].Value + ": " + grid.Rows[0].Cells[1].Value);
                Assert.Equal("End: Key is pressed+Released", grid.Rows[1].Cells[0].Value + ": " + grid.Rows[1].Cells[1].Value);
                Assert.False(((PlugInOverview)view.Controls.Find("plugInOverview", true).Single()).WarningVisible);
                ((IActivatable)view).Deactivate();
            }
        }

        // A phone that is not in Test mode gets the note that the test works only there.
        [Fact]
        public void KeyboardTestWarnsOfAPhoneNotInTestMode()
        {
            using (var session = new PapiPhoneSession("papi.productstate = Normal"))
            using (var form = new Form())
            using (var view = new PapiKeyboardTestView(session.Papi, session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                var overview = (PlugInOverview)view.Controls.Find("plugInOverview", true).Single();
                Assert.True(PapiPhoneSession.Until(() => overview.WarningVisible));
                ((IActivatable)view).Deactivate();
            }
        }
    }
}
