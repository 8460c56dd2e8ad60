/*
 * Wraps a common dialog so it is shown through UnskinnedCommonDialog.ShowUnskinned, and for file
 * dialogs exposes the chosen file name afterwards.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Patterns
{
    /// <summary>
    /// CommonDialog always shows mediaPlayer1 icon in Vista
    /// So we have to trick a little
    /// </summary>
    public class UnskinnedFileDialog<T>
        where T : CommonDialog, new()
    {
        private readonly T _dialog;

        public UnskinnedFileDialog(T dialog)
        {
            _dialog = dialog;
        }

        public DialogResult ShowDialog(IWin32Window host)
        {
            return UnskinnedCommonDialog.ShowUnskinned(_dialog, host);
        }

        public string SelectedFile
        {
            get
            {
                // A dialog that is not a FileDialog has no file name, so an empty string is
                // returned for it.
                if (_dialog is FileDialog)
                    return (_dialog as FileDialog).FileName;

                return string.Empty;
            }
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }
    }
}
