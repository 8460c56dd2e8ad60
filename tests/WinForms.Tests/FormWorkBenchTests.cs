using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Views;
using Xunit;

namespace WinForms.Tests
{
    public class FormWorkBenchTests
    {
        [Fact]
        public void ActivatingAnotherPanelReportsItAsTheActiveView()
        {
            using (var bench = new FormWorkBench())
            {
                var first = new UserControlView { Name = "first", Dock = DockStyle.Top };
                first.Controls.Add(new TextBox());
                var second = new UserControlView { Name = "second", Dock = DockStyle.Bottom };
                second.Controls.Add(new TextBox());
                bench.Controls.Add(first);
                bench.Controls.Add(second);
                bench.Show();
                first.ActivateView();
                Application.DoEvents();

                IView reported = null;
                bench.ActiveViewChanged += (sender, e) => reported = e.View;
                second.ActivateView();
                Application.DoEvents();

                Assert.Same(second, reported);
                Assert.Same(second, bench.ActiveView);
            }
        }
    }
}
