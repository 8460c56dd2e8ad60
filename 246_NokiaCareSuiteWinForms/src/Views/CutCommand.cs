/*
 * A Command built with the fixed string "Edit.Cut" and nothing else.
 */
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Views
{
    public class CutCommand : Command
    {
        public CutCommand()
            : base("Edit.Cut")
        {
        }
    }
}
