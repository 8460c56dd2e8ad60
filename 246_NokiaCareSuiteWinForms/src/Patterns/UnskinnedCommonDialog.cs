using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Patterns
{
    /// <summary>
    /// CommonDialog always shows mediaPlayer1 icon in Vista
    /// So we have to trick a little
    /// </summary>
    public static class UnskinnedCommonDialog
    {
        public static DialogResult ShowUnskinned(CommonDialog dialog, IWin32Window host)
        {
            /* we add a dummy form to the host of the dialog*/
            using (var dummy = new DummyForm(dialog))
                return dummy.ShowDialog(host);
        }

        #region DummyForm

        private class DummyForm : Form
        {
            private readonly CommonDialog _dialog;
            public DummyForm(CommonDialog dialog)
            {
                _dialog = dialog;
                Size = new Size(1, 1);
                ShowInTaskbar = false;
                ShowIcon = false;
                Opacity = 0;
                FormBorderStyle = FormBorderStyle.None;
                Location = new Point(int.MaxValue, int.MaxValue);
                Shown += (c, e) =>
                {
                    DialogResult = _dialog.ShowDialog(this);
                    Close();
                };
            }
        }

        #endregion
    }
}
