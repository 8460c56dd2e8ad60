using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Forms;
using Xunit;

namespace WinForms.Tests
{
    public class CaptionButtonTests
    {
        private static CaptionButtonCollection CaptionButtonsOf(CareSuiteForm form)
        {
            var field = typeof(CareSuiteForm).GetField("captionButtons", BindingFlags.Instance | BindingFlags.NonPublic);
            return (CaptionButtonCollection)field.GetValue(form);
        }

        [Fact]
        public void CloseCaptionButtonClosesTheSkinnedForm()
        {
            var form = new CareSuiteForm { Text = "Skinned", ShowInTaskbar = false };
            var closing = false;
            form.FormClosing += (s, e) => closing = true;
            form.Show();
            Application.DoEvents();

            CaptionButtonsOf(form).CloseButton.PerformClick();
            Application.DoEvents();

            Assert.True(closing);
            Assert.True(form.IsDisposed);
        }
    }
}
