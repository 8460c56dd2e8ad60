/*
 * A Command built with the fixed string "Edit.Paste" and nothing else.
 */
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Views
{
    public class PasteCommand : Command
    {
        public PasteCommand()
            : base("Edit.Paste")
        {
        }
    }
}
