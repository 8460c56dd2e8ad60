/*
 * A Command subclass whose constructor only passes the string "Edit.SelectAll" to its base.
 */
namespace Nokia.CareSuite.WinForms.Views
{
    public class SelectAllCommand : Command
    {
        public SelectAllCommand()
            : base("Edit.SelectAll")
        {
        }
    }
}
