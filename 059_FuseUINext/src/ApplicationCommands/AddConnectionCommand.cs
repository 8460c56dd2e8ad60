/*
 * Opens the connection wizard as a modal dialog through the injected window manager and returns
 * only after the user closes it.
 */
using System.ComponentModel.Composition;
using FuseUINext.Views;

namespace FuseUINext.ApplicationCommands
{
    [Export(typeof(AddConnectionCommand))]
    public class AddConnectionCommand
    {
        private readonly IWindowManager windowManager;

        [ImportingConstructor]
        public AddConnectionCommand(IWindowManager windowManager)
        {
            this.windowManager = windowManager;
        }

        public void Execute()
        {
            // The using block disposes the lifetime context as soon as ShowDialog returns.
            using (var lifetimeContext = windowManager.CreateWindow<ConnectionWizardView>())
            {
                var dialog = lifetimeContext.Value;
                dialog.ShowDialog();
            }
        }
    }
}
