/*
 * Command whose base is constructed with the identifier "File.PrintPageSetup"; it adds no other
 * behavior.
 */
namespace Nokia.CareSuite.WinForms.Views
{
    public class PrintPageSetupCommand : Command
    {
        public PrintPageSetupCommand()
            : base("File.PrintPageSetup")
        {
        }
    }
}
