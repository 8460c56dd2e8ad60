/*
 * A Command subclass whose constructor only passes the string "Edit.Copy" to its base.
 */
namespace Nokia.CareSuite.WinForms.Views
{
    public class CopyCommand : Command
    {
        public CopyCommand()
            : base("Edit.Copy")
        {
        }
    }
}
