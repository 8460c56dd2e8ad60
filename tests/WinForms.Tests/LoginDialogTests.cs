using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Forms;
using Nokia.Enterprise.Repository;
using Xunit;

namespace WinForms.Tests
{
    public class LoginDialogTests
    {
        private static ServerConfiguration Group(string name, bool authenticationRequired)
        {
            return new ServerConfiguration(name, "http://127.0.0.1/auth", "http://127.0.0.1/repo", authenticationRequired, AuthenticationMethod.None);
        }

        [Fact]
        public void OkStaysEnabledForAGroupWithoutLoginAfterTwoGroupsThatNeedOne()
        {
            var groups = new[] { Group("Store", true), Group("Service", true), Group("Guest", false) };
            using (var dialog = new CareSuiteLoginDialog(groups, "user", "Store", "Product Support Tool for Store", null))
            {
                dialog.SetSelectedConfiguration("Service");
                dialog.SetSelectedConfiguration("Guest");

                var ok = (Control)typeof(CareSuiteLoginDialog).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                Assert.Equal("Guest", dialog.SelectedServerConfiguration.Name);
                Assert.True(ok.Enabled);
            }
        }
    }
}
