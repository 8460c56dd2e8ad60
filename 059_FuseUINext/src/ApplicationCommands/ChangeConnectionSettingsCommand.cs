/*
 * Opens the connection settings dialog for one chosen connection. Execute first records the
 * connection identifier in the injected settings context. It then asks the window manager for a
 * ConnectionSettingView inside a lifetime context and shows that view modally.
 */
using System.ComponentModel.Composition;
using Nokia.Fuse;
using FuseUINext.Views;

namespace FuseUINext.ApplicationCommands
{
    [Export(typeof (ChangeConnectionSettingsCommand))]
    public class ChangeConnectionSettingsCommand
    {
        private readonly IWindowManager windowManager;
        private readonly IChangeConnectionSettingsContext changeConnectionSettingsContext;

        [ImportingConstructor]
        public ChangeConnectionSettingsCommand(IWindowManager windowManager, IChangeConnectionSettingsContext changeConnectionSettingsContext)
        {
            this.windowManager = windowManager;
            this.changeConnectionSettingsContext = changeConnectionSettingsContext;
        }
        
        public void Execute(ConnectionIdentifier connectionToEdit)
        {
            this.changeConnectionSettingsContext.SetActiveConnectionIdentifier(connectionToEdit);

            // ShowDialog blocks until the dialog closes, and the using block then disposes the
            // lifetime context that wraps the window.
            using(var wizard = this.windowManager.CreateWindow<ConnectionSettingView>())
            {
                var dialog = wizard.Value;
                dialog.ShowDialog();
            }
        }
    }
}
