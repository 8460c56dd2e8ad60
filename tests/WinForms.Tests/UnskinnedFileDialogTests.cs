using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Patterns;
using Xunit;

namespace WinForms.Tests
{
    public class UnskinnedFileDialogTests
    {
        [Fact]
        public void TheFileDialogIsOwnedByTheCallersWindow()
        {
            using (var host = new Form { ShowInTaskbar = false })
            using (var timer = new Timer { Interval = 100 })
            {
                host.Show();
                var ownedByHost = false;
                timer.Tick += (s, e) =>
                {
                    var fileDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Pick a file");
                    if (fileDialog == null)
                    {
                        return;
                    }

                    timer.Stop();
                    for (var owner = fileDialog.Owner; owner != null; owner = owner.Owner)
                    {
                        ownedByHost |= owner == host;
                    }
                    fileDialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();

                new UnskinnedFileDialog<OpenFileDialog>(new OpenFileDialog { Title = "Pick a file" }).ShowDialog(host);

                Assert.True(ownedByHost);
            }
        }
    }
}
