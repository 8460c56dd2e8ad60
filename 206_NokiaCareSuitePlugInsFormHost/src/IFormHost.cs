/*
 * The contract for running, showing and modally showing forms that FormHostExtensions builds its
 * overloads on.
 */
namespace Nokia.CareSuite.PlugIns.FormHost
{
    using System.Windows.Forms;

    public interface IFormHost
    {
        void RunApplication(Form mainForm);

        void Show(IWin32Window owner, Form form);

        DialogResult ShowDialog(IWin32Window owner, Form form);
    }
}
